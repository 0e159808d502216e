public sealed partial class SpawnerActor
{
    /// <summary>
    /// Horse is zero and the default value; Doctor is one.
    /// </summary>
    public enum ActorKind
    {
        Horse,
        Doctor
    }
}
