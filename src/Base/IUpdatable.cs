using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Something that moves on by one frame at each Update; true when it did something.
    /// </summary>
    public interface IUpdatable
    {
        bool Update(GameTime gameTime);
    }
}
