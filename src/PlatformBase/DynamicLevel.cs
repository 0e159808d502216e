using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A level loaded in banks around the view. Update lets the bank manager unload the banks that
    /// left the view and load new ones, then updates every object of the level. The collidables
    /// among them make the cluster set that HandleCollision tests movers against (see
    /// SimpleCollisionUpdater). Draw draws the objects by ascending Layer, then the hero.
    /// </summary>
    public class DynamicLevel : LevelBase
    {
        List<Drawable> m_updated = new List<Drawable>();
        bool m_clusterSetStale = true;

        /// <param name="commonContentFolder">the content folder shared by the levels</param>
        /// <param name="contentFolder">the level's own content folder</param>
        /// <param name="tileWidth">the tile size, in pixels</param>
        /// <param name="tileHeight">the tile size, in pixels</param>
        /// <param name="mapWidth">the map size, in tiles</param>
        /// <param name="mapHeight">the map size, in tiles</param>
        /// <param name="loadsInBanks">whether the level is loaded in banks</param>
        public DynamicLevel(ContentManager contentManager, string commonContentFolder, string contentFolder, Hero hero,
            int tileWidth, int tileHeight, int mapWidth, int mapHeight, bool loadsInBanks, LevelBankManager bankManager)
            : base(contentManager)
        {
            CurrentContentManager = contentManager;
            CurrentHero = hero;
            CurrentBankManager = (DungeonLevelManager)bankManager;
            GlobalClusterSet = new ClusterSet();
        }

        public virtual DungeonLevelManager CurrentBankManager { get; set; }

        public virtual ContentManager CurrentContentManager { get; set; }

        public virtual ClusterSet GlobalClusterSet { get; set; }

        public override bool Update(GameTime gameTime)
        {
            if (CurrentBankManager != null)
                CurrentBankManager.UpdateBanks();
            m_updated.Clear();
            m_updated.AddRange(LayerObjectsList);
            foreach (Drawable drawable in m_updated)
                drawable.Update(gameTime);
            m_clusterSetStale = true;
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch, DisplayWindow window)
        {
            foreach (Drawable drawable in LayerObjectsList.OrderBy(d => d.Layer).ToList())
                drawable.Draw(spriteBatch, window);
            if (CurrentHero != null)
                CurrentHero.Draw(spriteBatch, window);
        }

        /// <summary>
        /// The hook for a tile grid behind the objects: true when the collider hit it. The plain
        /// level has no such grid.
        /// </summary>
        public virtual bool HandleBackgroundCollision(Collider collider, ref CollisionStruct collision)
        {
            return false;
        }

        /// <summary>
        /// Runs the collision pass of the mover against the level and the others: through the
        /// level's own collision updater when it is the mover's, else through the mover's (a plain
        /// one when it has none).
        /// </summary>
        public virtual void HandleCollision(Collider mover, List<Collider> others)
        {
            if (m_clusterSetStale)
            {
                GlobalClusterSet.Clear();
                foreach (Drawable drawable in LayerObjectsList)
                    GlobalClusterSet.Add(drawable);
                m_clusterSetStale = false;
            }
            RefinedCollisionUpdater refined = CollisionUpdater as RefinedCollisionUpdater;
            SimpleCollisionUpdater updater = refined != null && refined.Subject == mover && refined.World == this ? refined : mover.CollisionUpdater;
            if (updater == null)
            {
                updater = new SimpleCollisionUpdater(mover, mover);
                mover.CollisionUpdater = updater;
            }
            updater.Update(this, others);
        }
    }
}
