/*
 * Wraps a GameSequence value behind the PlatformanceCompletionEnum interface, mapping the default
 * state to Tomb, leave-princess to Demo and princess to TheEnd. The Get methods return new
 * instances, while the Set methods overwrite this instance's value. Values cross the interface as
 * ints, so comparison and copying go through GetValue. CompletionEnumCreator hands out a fresh
 * state that starts at Tomb.
 */
using Base;
using PlatformanceBase;

public sealed class CompletionState : PlatformanceCompletionEnum
{
    private GameSequence _internalValue;

    public CompletionState(GameSequence val)
    {
        _internalValue = val;
    }

    /// <summary>
    /// Despite its name, this copies obj's int value into this instance by casting it back to
    /// GameSequence; EqualEquals does the comparing.
    /// </summary>
    public override void Equals(IEnum obj)
    {
        _internalValue = (GameSequence)obj.GetValue();
    }
    public override bool EqualEquals(IEnum obj)
    {
        // Compares raw ints, so any IEnum whose GetValue matches the underlying number counts as
        // equal.
        return (int)_internalValue == obj.GetValue();
    }
    public override int GetValue()
    {
        return (int)_internalValue;
    }
    public override IEnum GetDefault()
    {
        return new CompletionState(GameSequence.Tomb);
    }
    public override void SetDefault()
    {
        _internalValue = GameSequence.Tomb;
    }
    public override IEnum GetLeavePrincess()
    {
        return new CompletionState(GameSequence.Demo);
    }
    public override void SetLeavePrincess()
    {
        _internalValue = GameSequence.Demo;
    }
    public override IEnum GetPrincess()
    {
        return new CompletionState(GameSequence.TheEnd);
    }
    public override void SetPrincess()
    {
        _internalValue = GameSequence.TheEnd;
    }
    
}

public sealed class CompletionEnumCreator : IPlatformanceEnumCreator
{
    public CompletionEnumCreator()
    {
    }
    public PlatformanceCompletionEnum Create()
    {
        return new CompletionState(GameSequence.Tomb);
    }
}
