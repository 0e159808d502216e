/*
 * Four layout modes; by declaration order Detailed is 0 and Standard is 3.
 */
namespace Base
{
    public enum LayoutMode
    {
        Detailed,
        Scores,
        Shop,
        Standard,
    }
}
