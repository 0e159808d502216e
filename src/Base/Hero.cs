using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PlatformBase;
using PlatformanceBase;

namespace Base
{
    /// <summary>
    /// The hero of a game: a collider with a game status, a completion and the contacts of the
    /// current frame (CollisionStructList, emptied at each update and filled by the collision
    /// pass). While the death effect (CurrentDieFx) shows, the hero is dead: the status becomes
    /// Dead once per death and NbHits counts the deaths. OnMove is called after each move, and
    /// OnPreReparent / OnReparented around each change of the platform it rides (Parent).
    /// </summary>
    public class Hero : HeroBase
    {
        List<CollisionStruct> m_collisionStructList = new List<CollisionStruct>();
        bool m_dead;

        public Hero(ContentManager contentManager, string pictureName, string collisionName)
            : base(contentManager, pictureName, collisionName)
        {
            GameStatus = EGameStatus.Playing;
            Completion = PlatformanceCompletionEnum.Create();
            // The enemies' jump is PlatformHero's -6.46, Gardener's single jump (-1.7 x JumpSpeed)
            // at 3.8.
            JumpSpeed = 3.8f;
        }

        public virtual List<CollisionStruct> CollisionStructList
        {
            get { return m_collisionStructList; }
            set { m_collisionStructList = value; }
        }

        public virtual PlatformanceCompletionEnum Completion { get; set; }

        public virtual EGameStatus GameStatus { get; set; }

        /// <summary>
        /// The effect shown when the hero dies.
        /// </summary>
        public virtual Movable CurrentDieFx { get; set; }

        /// <summary>
        /// The effect shown when the hero is hit.
        /// </summary>
        public virtual Movable CurrentHitFx { get; set; }

        /// <summary>
        /// The upward speed of a jump, in pixels per frame.
        /// </summary>
        public virtual float JumpSpeed { get; set; }

        /// <summary>
        /// How many times the hero died.
        /// </summary>
        public virtual int NbHits { get; set; }

        /// <summary>
        /// Called after the hero moved.
        /// </summary>
        public virtual void OnMove()
        {
        }

        /// <summary>
        /// Asked before the hero takes or leaves a platform to ride: a hidden hero does not.
        /// </summary>
        public virtual bool OnPreReparent()
        {
            return Visible;
        }

        /// <summary>
        /// Called after the hero took (Parent set) or left (Parent null) a platform to ride.
        /// </summary>
        public virtual void OnReparented()
        {
        }

        /// <summary>
        /// The world changed around the hero: it leaves the platform it rode, which the next
        /// collision pass finds again if it is still there, and its place is taken again.
        /// </summary>
        public virtual void RefreshState()
        {
            if (Parent != null)
            {
                Detach();
                OnReparented();
            }
            OnMove();
        }

        /// <summary>
        /// Stops the hero.
        /// </summary>
        public virtual void ResetSpeed()
        {
            GravityPositionUpdater gravity = PositionUpdater as GravityPositionUpdater;
            if (gravity != null)
                gravity.Speed = Vector2.Zero;
        }

        public override bool Update(GameTime gameTime)
        {
            m_collisionStructList.Clear();
            bool dying = CurrentDieFx != null && CurrentDieFx.Visible;
            if (dying && !m_dead)
            {
                NbHits++;
                GameStatus = EGameStatus.Dead;
            }
            m_dead = dying;
            Point before = WorldPosition;
            base.Update(gameTime);
            if (WorldPosition != before)
                OnMove();
            return true;
        }
    }
}
