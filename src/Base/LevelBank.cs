using System;
using System.Collections.Generic;
using PlatformBase;

namespace Base
{
    /// <summary>
    /// A bank of a level: its objects (LayerObjectsList) join the level's LayerObjectsList when
    /// it is loaded and leave it when it is unloaded. A hero riding one of them is set down first,
    /// so it does not follow an object that leaves.
    /// </summary>
    public class LevelBank : Bank
    {
        List<Drawable> m_layerObjectsList = new List<Drawable>();
        bool m_loaded;

        public LevelBank(LevelBankManager bankManager)
        {
            CurrentBankManager = (DungeonLevelManager)bankManager;
            CurrentLevel = bankManager.CurrentLevel;
        }

        public virtual DungeonLevelManager CurrentBankManager { get; set; }

        public virtual GardenLevel CurrentLevel { get; set; }

        public virtual List<Drawable> LayerObjectsList
        {
            get { return m_layerObjectsList; }
            set { m_layerObjectsList = value; }
        }

        /// <summary>
        /// True when the bank is no longer wanted; a plain level bank stays until its manager
        /// drops it.
        /// </summary>
        public virtual bool IsBankToUnload()
        {
            return false;
        }

        /// <summary>
        /// Runs the action on every object of the bank.
        /// </summary>
        public virtual void TreatValues(Action<Drawable> action)
        {
            foreach (Drawable drawable in m_layerObjectsList)
                action(drawable);
        }

        public override void Load()
        {
            if (m_loaded)
                return;
            CurrentLevel.LayerObjectsList.AddRange(m_layerObjectsList);
            m_loaded = true;
        }

        public override void Load(Collidable collidable)
        {
            m_layerObjectsList.Add(collidable);
        }

        public override void Unload(Drawable unloadObject)
        {
            SetHeroDownFrom(unloadObject);
            m_layerObjectsList.Remove(unloadObject);
        }

        public override void Unload()
        {
            List<Drawable> levelObjects = CurrentLevel.LayerObjectsList;
            foreach (Drawable drawable in m_layerObjectsList)
            {
                SetHeroDownFrom(drawable);
                levelObjects.Remove(drawable);
            }
            m_layerObjectsList.Clear();
            m_loaded = false;
        }

        void SetHeroDownFrom(Drawable drawable)
        {
            Collider hero = CurrentLevel.CurrentHero;
            if (hero != null && hero.Parent == drawable)
                hero.Detach();
        }
    }
}
