/*
 * A completion is made through the static creator, which must be set before Create; it starts
 * equal to its default and not to the princess value.
 */
using PlatformanceBase;
using Xunit;

/// <summary>
/// The completion value the engine makes through the game's creator.
/// </summary>
public class CompletionTests
{
    [Fact]
    public void ANewCompletionIsTheDefaultAndTakesAnotherValueByEquals()
    {
        PlatformanceCompletionEnum.m_Creator = new CompletionEnumCreator();
        PlatformanceCompletionEnum completion = PlatformanceCompletionEnum.Create();

        Assert.True(completion.EqualEquals(completion.GetDefault()));
        Assert.False(completion.EqualEquals(completion.GetPrincess()));

        // Here Equals sets the value and its result goes unused; EqualEquals is the comparison.
        completion.Equals(completion.GetLeavePrincess());
        Assert.True(completion.EqualEquals(completion.GetLeavePrincess()));
        Assert.Equal((int)GameSequence.Demo, completion.GetValue());
    }
}
