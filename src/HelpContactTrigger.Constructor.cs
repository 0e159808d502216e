/*
 * Pairs a help sign with the hero in a trigger whose only menu entry is validateMenuItem.
 */
using PlatformBase;

public sealed partial class HelpContactTrigger
{
    public HelpContactTrigger(HelpSignActor sign, Gardener hero)
        : base(new IContactABRunItem[] { validateMenuItem }, typeof(HelpSignActor), sign, hero)
    {
    }
}
