using PlatformBase;

public sealed partial class InfoContactTrigger
{
    public InfoContactTrigger(GuardActor guard, Gardener dungeon)
        : base(new IContactABRunItem[] { infoMenuItem }, typeof(GuardActor), guard, dungeon)
    {
    }
}
