namespace PlatformBase
{
    public enum ActorSettings
    {
        None,
        Pickup,
        Primary,
        Secondary,
    }
}
