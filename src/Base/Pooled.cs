namespace Base
{
    /// <summary>
    /// The base of everything a memory pool hands out. The pool records here which of its slots
    /// holds the object, so that it can take the object back.
    /// </summary>
    public class Pooled
    {
        /// <summary>
        /// The pool index and slot of this object, or -1 when no pool holds it.
        /// </summary>
        internal int m_poolIndex = -1;
        internal int m_poolSlot = -1;
    }
}
