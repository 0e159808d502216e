using System;

namespace Highscores2
{
    /// <summary>
    /// Creates the game's own kind of storage for Storage.AttachInternal.
    /// </summary>
    public class FactoryFunction
    {
        readonly Func<Storage> create;

        public FactoryFunction(Func<Storage> create)
        {
            this.create = create;
        }

        internal Storage Create()
        {
            return create();
        }
    }
}
