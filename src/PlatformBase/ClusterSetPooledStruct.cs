namespace PlatformBase
{
    /// <summary>
    /// A set of level objects that come from a memory pool: it knows the pool.
    /// </summary>
    public class ClusterSetPooledStruct
    {
        public virtual MemoryPool Pool { get; set; }
    }
}
