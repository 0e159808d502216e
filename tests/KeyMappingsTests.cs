using Microsoft.Xna.Framework.Input;
using Xunit;

public class KeyMappingsTests
{
    [Fact]
    public void KeyBoundToAnotherActionIsTakenButItsOwnKeyIsNot()
    {
        KeyMappings.RestoreDefaultKeys();
        Assert.True(KeyMappings.IsKeyTaken(Keys.Space, 0));
        Assert.False(KeyMappings.IsKeyTaken(Keys.Up, 0));
        Assert.False(KeyMappings.IsKeyTaken(Keys.Q, 0));
        // The reserved slots at the end are left out of the check.
        Assert.False(KeyMappings.IsKeyTaken(Keys.Escape, 0));
    }

    [Fact]
    public void ResetRestoresTheDefaults()
    {
        KeyMappings.PrimaryKeys[4] = Keys.Q;
        KeyMappings.Reset();
        Assert.Equal(Keys.Space, KeyMappings.PrimaryKeys[4]);
        Assert.NotSame(KeyMappings.DefaultKeys, KeyMappings.PrimaryKeys);
    }

    [Fact]
    public void ReadPressedKeyReportsANewPressOnceAndLettersFirst()
    {
        int index = 0;
        var now = new KeyboardState(Keys.D5, Keys.B);
        Assert.Equal(Keys.B, KeyMappings.ReadPressedKey(now, new KeyboardState(), ref index));
        Assert.Equal(1, index);
        Assert.Equal(Keys.D5, KeyMappings.ReadPressedKey(now, new KeyboardState(Keys.B), ref index));
        Assert.Equal(Keys.Escape, KeyMappings.ReadPressedKey(now, now, ref index));
    }
}
