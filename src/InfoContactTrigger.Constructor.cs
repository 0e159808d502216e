/*
 * Pairs a guard with the hero in a trigger whose only menu entry is infoMenuItem.
 */
using PlatformBase;

public sealed partial class InfoContactTrigger
{
    public InfoContactTrigger(GuardActor guard, Gardener hero)
        : base(new IContactABRunItem[] { infoMenuItem }, typeof(GuardActor), guard, hero)
    {
    }
}
