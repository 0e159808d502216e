using Base;

namespace PlatformBase
{
    /// <summary>A level object that handles the hero's action button when he touches it.</summary>
    public interface IInputHandler
    {
        void HandleAPressed(Hero hero, CollisionStruct collision);
        bool OnlyResolveAButtonIfHasBeenReleased();
    }
}
