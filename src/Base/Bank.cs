using PlatformBase;

namespace Base
{
    /// <summary>
    /// A set of level objects that is loaded into a level and unloaded from it together, such as
    /// one chunk of the map. The bank manager creates banks where the view goes, calls Load once
    /// a bank is built and Unload when the bank is no longer wanted.
    /// </summary>
    public abstract class Bank
    {
        /// <summary>
        /// Puts the bank's objects into the level.
        /// </summary>
        public abstract void Load();

        /// <summary>
        /// Adds one object to the bank while it is loaded.
        /// </summary>
        public abstract void Load(Collidable collidable);

        /// <summary>
        /// Takes one object out of the bank.
        /// </summary>
        public abstract void Unload(Drawable unloadObject);

        /// <summary>
        /// Takes the bank's objects out of the level.
        /// </summary>
        public abstract void Unload();
    }
}
