/*
 * Declares no members, so every value is an unnamed integer, default zero.
 */
namespace PlatformBase
{
    public enum TileSymbol
    {

    }
}
