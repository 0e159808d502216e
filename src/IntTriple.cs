/*
 * Holds a caller-supplied integer array. The constructor replaces the initializer's three-element
 * array with the passed one, whatever its length.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Three integer values.
/// </summary>
public sealed class IntTriple
{
    public IntTriple(int[] Stats)
    {
        this.Values = Stats;
    }
    public int[] Values = new int[3];
}
