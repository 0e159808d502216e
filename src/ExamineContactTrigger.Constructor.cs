/*
 * Pairs a treasure chest with the hero in a trigger whose only menu entry is grabMenuItem.
 */
using PlatformBase;

public sealed partial class ExamineContactTrigger
{
    public ExamineContactTrigger(TreasureChestActor chest, Gardener hero)
        : base(new IContactABRunItem[] { grabMenuItem }, typeof(TreasureChestActor), chest, hero)
    {
    }
}
