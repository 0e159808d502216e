/*
 * Cell info that holds one set of circular position updater parameters.
 */
using PlatformBaseDataTypes;

public sealed class CircularMotionData : CellInfo
{
    public CircularPositionUpdaterParams MotionParams;

    public CircularMotionData()
    {
    }
}
