namespace PlatformBase
{
    /// <summary>
    /// What a hazard does on contact. Only a hazard of value 0 hurts an enemy (the hero's shots,
    /// from the primary pools), and only a Pickup hurts the hero (the enemies' shots, from the
    /// secondary pools), so each pool setting shares its value with what its hazards do.
    /// </summary>
    public enum ActorSettings
    {
        Primary = 0,
        None,
        Pickup,
        Secondary = Pickup,
    }
}
