using System;
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    /// <summary>
    /// Speeds are in pixels per frame at 60 frames per second; a longer frame moves further.
    /// </summary>
    static class FrameTime
    {
        public static float Scale(GameTime gameTime)
        {
            return (float)gameTime.ElapsedGameTime.TotalSeconds * 60f;
        }
    }

    /// <summary>
    /// Walks and falls: the input sets the horizontal speed (reached at the acceleration times
    /// NervesRatio), gravity pulls down to a top falling speed, and the repulses stop the motion
    /// into whatever was hit. A downward repulse means the movable stands on something.
    /// Speeds are in pixels per frame; the gravity (CollisionStruct.DefaultGravity, (0, 14)) is the
    /// speed it adds each second, a quarter of a pixel per frame at 60 frames a second. So the
    /// enemies' jump of 6.46 (PlatformHero) rises one and a half tiles, and only a fall of more
    /// than four tiles lands faster than the 11 that GravityJetUpdater.DownRepulse lets pass.
    /// </summary>
    public class GravityPositionUpdater : IPositionUpdater
    {
        /// <summary>
        /// The factor that every gravity mover's acceleration is multiplied by.
        /// </summary>
        public static float NervesRatio = 1f;

        protected Vector2 m_position;
        protected Vector2 m_speed;
        float m_walkSpeed;
        protected Vector2 m_gravity;
        float m_acceleration;
        float m_friction;
        float m_maxFallSpeed;
        float m_inputX;

        public bool IsActive { get; set; }

        /// <param name="walkSpeed">horizontal speed at full input</param>
        /// <param name="gravity">the speed the pull adds each second</param>
        /// <param name="acceleration">horizontal speed gained per frame towards the input's speed,
        /// times NervesRatio</param>
        /// <param name="friction">horizontal slowing per frame without input, in percent</param>
        /// <param name="maxFallSpeed">top falling speed</param>
        public GravityPositionUpdater(Vector2 position, Vector2 speed, float walkSpeed, Vector2 gravity, float acceleration, float friction, float maxFallSpeed)
        {
            m_position = position;
            m_speed = speed;
            m_walkSpeed = walkSpeed;
            m_gravity = gravity;
            m_acceleration = acceleration;
            m_friction = MathHelper.Clamp(friction / 100f, 0, 1);
            m_maxFallSpeed = maxFallSpeed;
            IsActive = true;
        }

        public Vector2 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public float PositionX
        {
            get { return m_position.X; }
            set { m_position.X = value; }
        }

        public float PositionY
        {
            get { return m_position.Y; }
            set { m_position.Y = value; }
        }

        public Vector2 Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        public float SpeedX
        {
            get { return m_speed.X; }
            set { m_speed.X = value; }
        }

        public float SpeedY
        {
            get { return m_speed.Y; }
            set { m_speed.Y = value; }
        }

        /// <summary>
        /// The input: horizontal from -1 (left) to 1 (right), vertical unused here.
        /// </summary>
        public virtual void HandleEntry(float horizontal, float vertical, float factor)
        {
            m_inputX = MathHelper.Clamp(horizontal, -1, 1);
        }

        public Vector2 GetPosition()
        {
            return m_position;
        }

        public void SetPosition(Vector2 position)
        {
            m_position = position;
        }

        public virtual bool Update(GameTime gameTime)
        {
            if (!IsActive)
                return false;
            float dt = FrameTime.Scale(gameTime);

            float target = m_inputX * m_walkSpeed;
            float step = m_acceleration * NervesRatio * dt;
            if (m_inputX == 0)
                m_speed.X *= (float)Math.Pow(1 - Math.Max(m_friction, 0.2f), dt);
            else if (m_speed.X < target)
                m_speed.X = Math.Min(m_speed.X + step, target);
            else if (m_speed.X > target)
                m_speed.X = Math.Max(m_speed.X - step, target);
            if (Math.Abs(m_speed.X) < 0.01f)
                m_speed.X = 0;

            m_speed += m_gravity * (float)gameTime.ElapsedGameTime.TotalSeconds;
            m_speed.Y = Math.Min(m_speed.Y, m_maxFallSpeed);

            m_position += m_speed * dt;
            return true;
        }

        public virtual void RightRepulse(Collidable collidable)
        {
            if (m_speed.X > 0)
                m_speed.X = 0;
        }

        public virtual void LeftRepulse(Collidable collidable)
        {
            if (m_speed.X < 0)
                m_speed.X = 0;
        }

        public virtual void UpRepulse(Collidable collidable)
        {
            if (m_speed.Y < 0)
                m_speed.Y = 0;
        }

        public virtual void DownRepulse(Collidable collidable, bool crush)
        {
            if (m_speed.Y > 0)
                m_speed.Y = 0;
        }

        /// <summary>
        /// Only a movable that is not rising lands on what is under it.
        /// </summary>
        public virtual bool AcceptDownCollision(bool down)
        {
            return m_speed.Y >= 0;
        }
    }

    /// <summary>
    /// Gravity movement that may also fly up while the jet pack is allowed and up is held: the jet
    /// pushes up twice as hard as the pull, so the movable rises as fast as it would fall.
    /// </summary>
    public class GravityJetPositionUpdater : GravityPositionUpdater
    {
        float m_inputY;

        public bool IsJetPackAllowed { get; set; }

        public GravityJetPositionUpdater(Vector2 position, Vector2 speed, float walkSpeed, Vector2 gravity, float acceleration, float friction, float maxFallSpeed)
            : base(position, speed, walkSpeed, gravity, acceleration, friction, maxFallSpeed)
        {
        }

        public override void HandleEntry(float horizontal, float vertical, float factor)
        {
            base.HandleEntry(horizontal, vertical, factor);
            m_inputY = vertical;
        }

        public override bool Update(GameTime gameTime)
        {
            if (IsJetPackAllowed && m_inputY > 0 && IsActive)
                m_speed -= 2 * m_gravity * (float)gameTime.ElapsedGameTime.TotalSeconds;
            return base.Update(gameTime);
        }
    }

    /// <summary>
    /// Goes from one limit to the other at a fixed speed, in pixels per second; at the end it
    /// turns back, or stays when it does not loop. Without parameters it stays idle until Set.
    /// Placing it (SetPosition) starts a stopped mover again.
    /// </summary>
    public class LinearPositionUpdater : IPositionUpdater
    {
        Vector2 m_position;
        float m_speed;
        Vector2 m_from;
        Vector2 m_to;
        bool m_loop;
        bool m_stopped;

        public LinearPositionUpdater(Vector2 position, float speed, Vector2 limit1, Vector2 limit2, bool loop)
        {
            m_position = position;
            m_speed = speed;
            m_from = limit1;
            m_to = limit2;
            m_loop = loop;
        }

        public LinearPositionUpdater(LinearPositionUpdaterParams parameters, bool loop)
        {
            m_loop = loop;
            m_stopped = true;
            if (parameters != null)
            {
                Set(parameters);
                m_loop = loop;
            }
        }

        public void Set(LinearPositionUpdaterParams parameters)
        {
            m_position = parameters.Position;
            m_speed = parameters.Speed;
            m_from = parameters.Limit1;
            m_to = parameters.Limit2;
            m_loop = parameters.Loop;
            m_stopped = false;
        }

        public Vector2 Position
        {
            get { return m_position; }
        }

        public float PositionX
        {
            get { return m_position.X; }
            set { m_position.X = value; }
        }

        public float PositionY
        {
            get { return m_position.Y; }
            set { m_position.Y = value; }
        }

        public Vector2 GetPosition()
        {
            return m_position;
        }

        public void SetPosition(Vector2 position)
        {
            m_position = position;
            m_stopped = false;
        }

        public virtual bool Update(GameTime gt)
        {
            if (m_stopped)
                return false;
            Vector2 toEnd = m_to - m_position;
            float distance = toEnd.Length();
            float step = m_speed * (float)gt.ElapsedGameTime.TotalSeconds;
            if (distance <= step || distance == 0)
            {
                m_position = m_to;
                OnReachEnd();
            }
            else
            {
                m_position += toEnd / distance * step;
            }
            return true;
        }

        /// <summary>
        /// At the end a looping mover heads back to where it came from; another one stops.
        /// </summary>
        public virtual void OnReachEnd()
        {
            if (!m_loop)
            {
                m_stopped = true;
                return;
            }
            Vector2 swap = m_from;
            m_from = m_to;
            m_to = swap;
        }

        public void RightRepulse(Collidable other) { }
        public void LeftRepulse(Collidable other) { }
        public void UpRepulse(Collidable other) { }
        public void DownRepulse(Collidable other, bool crush) { }

        public bool AcceptDownCollision(bool down)
        {
            return false;
        }
    }

    /// <summary>
    /// Flies straight and bounces off what it hits.
    /// </summary>
    public class BouncingPositionUpdater : IPositionUpdater
    {
        Vector2 m_position;
        Vector2 m_speed;
        Vector2 m_startSpeed;

        public BouncingPositionUpdater(Vector2 position, Vector2 speed)
        {
            m_position = position;
            m_speed = speed;
            m_startSpeed = speed;
        }

        public Vector2 Speed
        {
            get { return m_speed; }
            set { m_speed = value; m_startSpeed = value; }
        }

        public decimal SpeedX
        {
            get { return (decimal)m_speed.X; }
            set { m_speed.X = (float)value; }
        }

        public decimal SpeedY
        {
            get { return (decimal)m_speed.Y; }
            set { m_speed.Y = (float)value; }
        }

        /// <summary>
        /// Back to the speed it was given.
        /// </summary>
        public void ResetSpeed()
        {
            m_speed = m_startSpeed;
        }

        public Vector2 GetPosition()
        {
            return m_position;
        }

        public void SetPosition(Vector2 position)
        {
            m_position = position;
        }

        public bool Update(GameTime gameTime)
        {
            m_position += m_speed * FrameTime.Scale(gameTime);
            return true;
        }

        public void RightRepulse(Collidable other)
        {
            m_speed.X = -Math.Abs(m_speed.X);
        }

        public void LeftRepulse(Collidable other)
        {
            m_speed.X = Math.Abs(m_speed.X);
        }

        public void UpRepulse(Collidable other)
        {
            m_speed.Y = Math.Abs(m_speed.Y);
        }

        public void DownRepulse(Collidable other, bool crush)
        {
            m_speed.Y = -Math.Abs(m_speed.Y);
        }

        public bool AcceptDownCollision(bool down)
        {
            return true;
        }
    }

    /// <summary>
    /// Turns around a pivot (the position it is given) at a fixed distance.
    /// </summary>
    public class CircularPositionUpdater : IPositionUpdater
    {
        Vector2 m_pivot;
        Vector2 m_position;
        double m_angularSpeed;
        float m_distance;
        float m_angle;
        int m_direction;

        /// <summary>
        /// Without parameters it stays at its pivot until Set.
        /// </summary>
        public CircularPositionUpdater(CircularPositionUpdaterParams parameters)
        {
            if (parameters != null)
                Set(parameters);
        }

        public void Set(CircularPositionUpdaterParams parameters)
        {
            m_angularSpeed = parameters.AngularSpeed;
            m_distance = parameters.DistanceToParentPivot;
            m_angle = parameters.StartAngle;
            m_direction = parameters.CircularPlatformType == ECircularPlatformType.clockwise ? 1 : -1;
            Place();
        }

        void Place()
        {
            m_position = m_pivot + m_distance * new Vector2((float)Math.Cos(m_angle), (float)Math.Sin(m_angle));
        }

        /// <summary>
        /// The position on the circle.
        /// </summary>
        public Vector2 GetPosition()
        {
            return m_position;
        }

        /// <summary>
        /// Moves the pivot.
        /// </summary>
        public void SetPosition(Vector2 pivot)
        {
            m_pivot = pivot;
            Place();
        }

        public bool Update(GameTime gameTime)
        {
            m_angle += (float)(m_direction * m_angularSpeed * FrameTime.Scale(gameTime));
            Place();
            return true;
        }

        public void RightRepulse(Collidable other) { }
        public void LeftRepulse(Collidable other) { }
        public void UpRepulse(Collidable other) { }
        public void DownRepulse(Collidable other, bool crush) { }

        public bool AcceptDownCollision(bool down)
        {
            return false;
        }
    }
}
