using System;
using System.Collections.Generic;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// Pools of objects built in advance, by index. Pool i is m_objectArray[i], an array of slots
    /// whose length is m_objectPoolSizeArray[i]; m_objectPoolIndexArray[i] is the slot last handed
    /// out (-1 before the first). GetLockObject hands out the next free object of a pool and marks
    /// it used; UnlockObject gives it back. The subclass fills the pools.
    /// </summary>
    public class MemoryPool
    {
        List<MemoryPoolStruct[]> m_pools;
        List<int> m_indices;
        List<int> m_sizes;

        /// <param name="poolCount">how many pool indices there are</param>
        public MemoryPool(int poolCount)
        {
            m_pools = new List<MemoryPoolStruct[]>(poolCount);
            m_indices = new List<int>(poolCount);
            m_sizes = new List<int>(poolCount);
            for (int i = 0; i < poolCount; i++)
            {
                m_pools.Add(new MemoryPoolStruct[0]);
                m_indices.Add(-1);
                m_sizes.Add(0);
            }
        }

        public virtual List<MemoryPoolStruct[]> m_objectArray
        {
            get { return m_pools; }
            set { m_pools = value; }
        }

        public virtual List<int> m_objectPoolIndexArray
        {
            get { return m_indices; }
            set { m_indices = value; }
        }

        public virtual List<int> m_objectPoolSizeArray
        {
            get { return m_sizes; }
            set { m_sizes = value; }
        }

        /// <summary>
        /// Hands out a free object of the pool and marks it used. A pool with no free object left
        /// is a fault of the pool sizes and throws.
        /// </summary>
        public virtual Pooled GetLockObject(int poolIndex)
        {
            MemoryPoolStruct[] pool = m_pools[poolIndex];
            int size = m_sizes[poolIndex];
            for (int step = 1; step <= size; step++)
            {
                int slot = (m_indices[poolIndex] + step) % size;
                if (!pool[slot].IsLocked)
                {
                    pool[slot].IsLocked = true;
                    m_indices[poolIndex] = slot;
                    Pooled pooled = (Pooled)pool[slot].CurrentPooled;
                    pooled.m_poolIndex = poolIndex;
                    pooled.m_poolSlot = slot;
                    Collider collider = pooled as Collider;
                    if (collider != null)
                        collider.Lock(poolIndex, slot);
                    return pooled;
                }
            }
            throw new InvalidOperationException("Memory pool " + poolIndex + " has no free object left (" + size + " objects).");
        }

        /// <summary>
        /// Gives an object back to its pool; an object that is not handed out is left alone.
        /// </summary>
        public virtual void UnlockObject(Pooled pooled)
        {
            if (pooled == null || pooled.m_poolIndex < 0)
                return;
            m_pools[pooled.m_poolIndex][pooled.m_poolSlot].IsLocked = false;
            pooled.m_poolIndex = -1;
            pooled.m_poolSlot = -1;
        }
    }
}
