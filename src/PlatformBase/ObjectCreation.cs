/*
 * A delegate taking no arguments whose result is typed only as object, so callers must cast it.
 */
namespace PlatformBase
{
    public delegate object ObjectCreation();
}
