namespace PlatformanceBase
{
    /// <summary>
    /// A value of an enumeration that the engine handles without knowing its type.
    /// </summary>
    public interface IEnum
    {
        int GetValue();
    }

    /// <summary>
    /// Makes the game's completion values.
    /// </summary>
    public interface IPlatformanceEnumCreator
    {
        PlatformanceCompletionEnum Create();
    }

    /// <summary>
    /// How far the hero got in the game. The game gives the values (the two endings and the
    /// default) and registers its creator in m_Creator; the engine makes new values through it.
    /// </summary>
    public abstract class PlatformanceCompletionEnum : IEnum
    {
        public static IPlatformanceEnumCreator m_Creator;

        /// <summary>
        /// A new value from the game's creator, at the default.
        /// </summary>
        public static PlatformanceCompletionEnum Create()
        {
            return m_Creator.Create();
        }

        public abstract int GetValue();

        /// <summary>
        /// Takes the other value.
        /// </summary>
        public abstract void Equals(IEnum obj);

        public abstract bool EqualEquals(IEnum obj);

        public abstract IEnum GetDefault();
        public abstract void SetDefault();
        public abstract IEnum GetLeavePrincess();
        public abstract void SetLeavePrincess();
        public abstract IEnum GetPrincess();
        public abstract void SetPrincess();
    }
}
