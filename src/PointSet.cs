/*
 * Groups eight points with a validity flag; only the constructor sets isValid, so
 * default(PointSet) stays invalid with all eight points at (0, 0).
 */
using Microsoft.Xna.Framework;

/// <summary>
/// Eight points marked as valid.
/// </summary>
public struct PointSet
{
    /// <summary>
    /// Lets callers tell a filled set from a default one.
    /// </summary>
    public bool isValid;

    public Point Point1;

    public Point Point2;

    public Point Point3;

    public Point Point4;

    public Point Point5;

    public Point Point6;

    public Point Point7;

    public Point Point8;

    public PointSet(Point point1, Point point2, Point point3, Point point4, Point point5, Point point6, Point point7, Point point8)
    {
        this.isValid = true;
        this.Point1 = point1;
        this.Point2 = point2;
        this.Point3 = point3;
        this.Point4 = point4;
        this.Point5 = point5;
        this.Point6 = point6;
        this.Point7 = point7;
        this.Point8 = point8;
    }
}
