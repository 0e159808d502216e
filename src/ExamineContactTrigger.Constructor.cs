using PlatformBase;

public sealed partial class ExamineContactTrigger
{
    public ExamineContactTrigger(TreasureChestActor chest, Gardener dungeon)
        : base(new IContactABRunItem[] { grabMenuItem }, typeof(TreasureChestActor), chest, dungeon)
    {
    }
}
