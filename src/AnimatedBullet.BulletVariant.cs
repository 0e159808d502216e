public sealed partial class AnimatedBullet
{
    public enum BulletVariant
    {
        Primary,
        Secondary
    }
}
