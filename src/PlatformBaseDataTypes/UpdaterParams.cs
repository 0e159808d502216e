using Microsoft.Xna.Framework;

namespace PlatformBaseDataTypes
{
    public enum ECircularPlatformType
    {
        clockwise,
        counterClockwise,
    }

    /// <summary>
    /// A circular motion: angular speed (radians per frame), distance to the pivot, start angle
    /// and direction.
    /// </summary>
    public class CircularPositionUpdaterParams
    {
        public double AngularSpeed;
        public float DistanceToParentPivot;
        public float StartAngle;
        public ECircularPlatformType CircularPlatformType;

        public CircularPositionUpdaterParams(double angularSpeed, float distanceToParentPivot, float startAngle, ECircularPlatformType type)
        {
            AngularSpeed = angularSpeed;
            DistanceToParentPivot = distanceToParentPivot;
            StartAngle = startAngle;
            CircularPlatformType = type;
        }

        public CircularPositionUpdaterParams(CircularPositionUpdaterParams other)
            : this(other.AngularSpeed, other.DistanceToParentPivot, other.StartAngle, other.CircularPlatformType)
        {
        }
    }

    /// <summary>
    /// A straight motion: start position, speed (pixels per second), the two limits, and whether
    /// it goes back and forth.
    /// </summary>
    public class LinearPositionUpdaterParams
    {
        public Vector2 Position;
        public float Speed;
        public Vector2 Limit1;
        public Vector2 Limit2;
        public bool Loop;

        public LinearPositionUpdaterParams()
        {
        }

        public LinearPositionUpdaterParams(Vector2 position, float speed, Vector2 limit1, Vector2 limit2, bool loop)
        {
            Position = position;
            Speed = speed;
            Limit1 = limit1;
            Limit2 = limit2;
            Loop = loop;
        }
    }
}
