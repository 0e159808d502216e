namespace PlatformBase
{
    /// <summary>
    /// One slot of a memory pool: the object it holds, and whether it is handed out.
    /// </summary>
    public class MemoryPoolStruct
    {
        public MemoryPoolStruct()
        {
        }

        public virtual object CurrentPooled { get; set; }

        public virtual bool IsLocked { get; set; }
    }
}
