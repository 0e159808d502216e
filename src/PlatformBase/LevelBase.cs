using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A level: a collidable holding the objects shown in it (LayerObjectsList) and its hero.
    /// </summary>
    public class LevelBase : Collidable
    {
        List<Drawable> m_layerObjectsList = new List<Drawable>();

        public LevelBase(ContentManager contentManager)
            : base(contentManager, null, null, null)
        {
        }

        public virtual Collider CurrentHero { get; set; }

        public virtual List<Drawable> LayerObjectsList
        {
            get { return m_layerObjectsList; }
            set { m_layerObjectsList = value; }
        }
    }
}
