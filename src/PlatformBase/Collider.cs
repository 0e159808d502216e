using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A movable with a collision box. The box, OffsetedSpriteRectangle, lies at WorldPosition +
    /// Offset and is as big as the collision texture (CollisionTex, or PictureTex when there is
    /// none); the picture is drawn at the same place. The level's collision pass moves colliders
    /// out of the solid things they run into and tells both sides of every contact: HandleContact
    /// on what was touched, and the touched thing's CurrentContactTrigger when a hero touches it.
    /// HandleEntry is the input (or an AI's): it turns the collider, walks it through its gravity
    /// updater and makes it jump when up is held while it stands (it stands from a landing found
    /// by the collision pass to its next update).
    /// </summary>
    public class Collider : Movable
    {
        protected EHor m_hor = EHor.Right;
        EVert m_vert = EVert.None;
        Vector2 m_previousWorld;
        bool m_hasPrevious;
        Collidable m_platform;
        bool m_standing;
        bool m_turnRequested;
        int m_turns;

        /// <param name="name">a name of the collider; the engine does not use it</param>
        public Collider(ContentManager contentManager, Texture2D picture, Texture2D collision, Color[] collisionColors, string name)
            : base(contentManager, picture)
        {
            CollisionTex = collision;
            CollisionColorArray = collisionColors;
        }

        /// <param name="name">a name of the collider; the engine does not use it</param>
        public Collider(ContentManager contentManager, string pictureName, string collisionName, string name)
            : base(contentManager, pictureName)
        {
            if (collisionName != null)
            {
                CollisionTex = contentManager.Load<Texture2D>(collisionName);
                Color[] colors = new Color[CollisionTex.Width * CollisionTex.Height];
                CollisionTex.GetData(colors);
                CollisionColorArray = colors;
            }
        }

        public virtual Texture2D CollisionTex { get; set; }

        /// <summary>
        /// The pixels of the collision texture.
        /// </summary>
        public virtual Color[] CollisionColorArray { get; set; }

        /// <summary>
        /// What runs this collider's collision pass; the level gives a plain pass to a collider
        /// that has none.
        /// </summary>
        public virtual SimpleCollisionUpdater CollisionUpdater { get; set; }

        /// <summary>
        /// What happens when a hero touches this collider, every frame of the touch.
        /// </summary>
        public virtual ContactTrigger CurrentContactTrigger { get; set; }

        /// <summary>
        /// From the position to the top left of the picture and of the collision box.
        /// </summary>
        public virtual Point Offset { get; set; }

        /// <summary>
        /// The collision box in the world.
        /// </summary>
        public virtual Rectangle OffsetedSpriteRectangle
        {
            get
            {
                Point world = WorldPosition;
                Point size = BoxSize;
                return new Rectangle(world.X + Offset.X, world.Y + Offset.Y, size.X, size.Y);
            }
        }

        /// <summary>
        /// The collision box, unrounded: top left and size.
        /// </summary>
        internal void GetBox(out Vector2 topLeft, out Vector2 size)
        {
            Point box = BoxSize;
            topLeft = WorldVector + new Vector2(Offset.X, Offset.Y);
            size = new Vector2(box.X, box.Y);
        }

        Point BoxSize
        {
            get
            {
                Texture2D texture = CollisionTex ?? PictureTex;
                return texture == null ? Point.Zero : new Point(texture.Width, texture.Height);
            }
        }

        protected override Rectangle DrawRectangle
        {
            get
            {
                Rectangle rectangle = base.DrawRectangle;
                rectangle.Offset(Offset);
                return rectangle;
            }
        }

        public virtual EHor Hor
        {
            get { return m_hor; }
            set { m_hor = value; }
        }

        public virtual EVert Vert
        {
            get { return m_vert; }
            set { m_vert = value; }
        }

        /// <summary>
        /// Where the collider looks: up or down when the input says so, else the way it faces.
        /// </summary>
        public virtual Vector2 Direction
        {
            get
            {
                if (m_vert == EVert.Up)
                    return new Vector2(0, -1);
                if (m_vert == EVert.Down)
                    return new Vector2(0, 1);
                return new Vector2(m_hor == EHor.Right ? 1 : -1, 0);
            }
        }

        /// <summary>
        /// The last horizontal input, from -1 (left) to 1 (right).
        /// </summary>
        public virtual float InputX { get; set; }

        /// <summary>
        /// The input: horizontal and vertical from -1 to 1 (up is positive) and the frame's length
        /// factor.
        /// </summary>
        public virtual void HandleEntry(float horizontal, float vertical, float factor)
        {
            InputX = horizontal;
            if (horizontal < 0)
                m_hor = EHor.Left;
            else if (horizontal > 0)
                m_hor = EHor.Right;
            m_vert = vertical > 0 ? EVert.Up : vertical < 0 ? EVert.Down : EVert.None;
            GravityPositionUpdater gravity = PositionUpdater as GravityPositionUpdater;
            if (gravity == null)
                return;
            gravity.HandleEntry(horizontal, vertical, factor);
            if (vertical > 0 && m_standing)
                TestAndHandleJump();
        }

        /// <summary>
        /// Starts a jump when the collider may jump; a plain collider does not jump.
        /// </summary>
        public virtual bool TestAndHandleJump()
        {
            return false;
        }

        /// <summary>
        /// Called when something touches this collider; true when it did something about it. A plain
        /// collider does nothing.
        /// </summary>
        public virtual bool HandleContact(Collider other, ref CollisionStruct contactParameters)
        {
            return false;
        }

        /// <summary>
        /// Called when a harmful thing touches this collider; true when it was hurt. A plain collider
        /// is not hurt.
        /// </summary>
        public virtual bool HandleHit(Collidable other)
        {
            return false;
        }

        /// <summary>
        /// Whether the hero may take or use this collider now.
        /// </summary>
        public virtual bool CanPlayerContact(Gardener gardener)
        {
            return true;
        }

        /// <summary>
        /// Whether this collider rides what it lands on (takes it as its parent).
        /// </summary>
        public virtual bool ParentOnDownCollision()
        {
            return true;
        }

        /// <summary>
        /// What the collider last landed on.
        /// </summary>
        public virtual Movable GetPlatform()
        {
            return m_platform;
        }

        /// <summary>
        /// True once the collider has landed on another platform, until SetTurn(false): time for
        /// a walker to look where it goes.
        /// </summary>
        public virtual bool IsTurnRequested()
        {
            return m_turnRequested;
        }

        public virtual void SetTurn(bool requested)
        {
            m_turnRequested = requested;
        }

        /// <summary>
        /// Turns the collider to face that way.
        /// </summary>
        public virtual void SetTurn(EHor direction)
        {
            m_hor = direction;
            m_turns++;
        }

        /// <summary>
        /// How many times the collider turned since it last landed on another platform.
        /// </summary>
        public virtual int GetTurn()
        {
            return m_turns;
        }

        /// <summary>
        /// Called by the pool when it hands this collider out: it starts afresh, with no memory of
        /// where it was or what it stood on.
        /// </summary>
        public virtual void Lock(int poolIndex, int slot)
        {
            m_hasPrevious = false;
            m_platform = null;
            m_turnRequested = false;
            m_turns = 0;
        }

        /// <summary>
        /// Leaves the parent, keeping the place in the world.
        /// </summary>
        public void Detach()
        {
            if (Parent == null)
                return;
            Vector2 world = WorldVector;
            Parent = null;
            LocalPosition = world;
        }

        /// <summary>
        /// Takes a new parent, keeping the place in the world.
        /// </summary>
        internal void AttachToPlatform(Movable parent)
        {
            Vector2 world = WorldVector;
            Parent = parent;
            LocalPosition = world - parent.WorldVector;
        }

        /// <summary>
        /// Where the collider was before its last update, when known.
        /// </summary>
        internal bool GetPreviousWorld(out Vector2 previous)
        {
            previous = m_previousWorld;
            return m_hasPrevious;
        }

        /// <summary>
        /// Records that the collider landed on the platform: it stands until its next update.
        /// </summary>
        internal void LandedOn(Collidable platform)
        {
            m_standing = true;
            if (platform != m_platform)
            {
                m_platform = platform;
                m_turnRequested = true;
                m_turns = 0;
            }
        }

        public override bool Update(GameTime gameTime)
        {
            m_previousWorld = WorldVector;
            m_hasPrevious = true;
            m_standing = false;
            return base.Update(gameTime);
        }
    }
}
