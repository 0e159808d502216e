using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// Runs the collision pass of one collider (the subject) in a level. The subject's box is
    /// tested against the collidables of the level's cluster set, the level's background and the
    /// colliders given. A solid overlap is resolved along one axis: the side the subject came from
    /// when its box before its last update tells it, else the axis of least penetration, pushing
    /// toward the side its middle is on. The subject's position updater is told first
    /// (Right/Left/UpRepulse, and DownRepulse when it accepts to land) and the subject is then
    /// moved out. Every thing touched gets HandleContact(owner); when the owner is a hero, the
    /// touched thing's contact trigger runs and the contact joins the hero's CollisionStructList.
    /// </summary>
    public class SimpleCollisionUpdater
    {
        const float Epsilon = 0.01f;
        Collider m_subject;
        Collider m_owner;

        /// <param name="subject">the collider whose box is tested and moved</param>
        /// <param name="owner">the collider that the touched things are told about</param>
        public SimpleCollisionUpdater(Collider subject, Collider owner)
        {
            m_subject = subject;
            m_owner = owner;
        }

        public Collider Subject
        {
            get { return m_subject; }
        }

        public virtual void Update(DynamicLevel level, List<Collider> others)
        {
            if (!m_subject.Visible)
                return;
            Collidable landedOn = null;
            float landedWidth = 0;
            foreach (Collidable collidable in level.GlobalClusterSet.Collidables)
            {
                if (collidable == m_subject || !collidable.Visible)
                    continue;
                Vector2 push = Vector2.Zero;
                if (!Overlaps(collidable))
                    continue;
                if (collidable.IsSolid)
                {
                    float width;
                    push = Resolve(collidable, out width);
                    if (width > landedWidth)
                    {
                        landedOn = collidable;
                        landedWidth = width;
                    }
                }
                Touch(collidable, new CollisionStruct { Object = collidable, Push = push });
            }
            CollisionStruct background = new CollisionStruct { Object = level };
            if (level.HandleBackgroundCollision(m_subject, ref background))
                m_owner.HandleContact(level, ref background);
            if (others != null)
            {
                for (int i = 0; i < others.Count; i++)
                {
                    Collider other = others[i];
                    if (other != m_subject && other.Visible && Overlaps(other))
                        Touch(other, new CollisionStruct { Object = other as Collidable });
                }
            }
            if (landedOn != null)
                m_subject.LandedOn(landedOn);
            Landed(landedOn);
        }

        /// <summary>
        /// Called at the end of the pass with the solid the subject stands on, or null.
        /// </summary>
        protected virtual void Landed(Collidable platform)
        {
        }

        bool Overlaps(Collider other)
        {
            Vector2 p, s, q, t;
            m_subject.GetBox(out p, out s);
            other.GetBox(out q, out t);
            return p.X < q.X + t.X && q.X < p.X + s.X && p.Y < q.Y + t.Y && q.Y < p.Y + s.Y;
        }

        void Touch(Collider other, CollisionStruct contact)
        {
            other.HandleContact(m_owner, ref contact);
            Hero hero = m_owner as Hero;
            if (hero == null)
                return;
            if (other.CurrentContactTrigger != null)
                other.CurrentContactTrigger.OnContact(hero);
            if (contact.Object != null)
                hero.CollisionStructList.Add(contact);
        }

        /// <summary>
        /// Moves the subject out of the solid; gives the push, and the width the subject stands on
        /// when it landed on the solid (0 otherwise).
        /// </summary>
        Vector2 Resolve(Collidable solid, out float landedWidth)
        {
            landedWidth = 0;
            Vector2 p, s, q, t;
            m_subject.GetBox(out p, out s);
            solid.GetBox(out q, out t);
            float overlapX = Math.Min(p.X + s.X, q.X + t.X) - Math.Max(p.X, q.X);
            float overlapY = Math.Min(p.Y + s.Y, q.Y + t.Y) - Math.Max(p.Y, q.Y);

            Vector2 previous;
            bool above = false, below = false, left = false, right = false;
            if (m_subject.GetPreviousWorld(out previous))
            {
                previous += p - m_subject.WorldVector;
                above = previous.Y + s.Y <= q.Y + Epsilon;
                below = previous.Y >= q.Y + t.Y - Epsilon;
                left = previous.X + s.X <= q.X + Epsilon;
                right = previous.X >= q.X + t.X - Epsilon;
            }
            bool vertical = (above || below) != (left || right) ? above || below : overlapY <= overlapX;

            IPositionUpdater updater = m_subject.PositionUpdater;
            Vector2 start = m_subject.WorldVector;
            int side;
            if (vertical)
            {
                bool fromAbove = above || (!below && p.Y + s.Y / 2 < q.Y + t.Y / 2);
                if (fromAbove)
                {
                    if (updater != null && !updater.AcceptDownCollision(true))
                        return Vector2.Zero;
                    if (updater != null)
                        updater.DownRepulse(solid, false);
                    landedWidth = overlapX;
                    side = 0;
                }
                else
                {
                    if (updater != null)
                        updater.UpRepulse(solid);
                    side = 1;
                }
            }
            else if (left || (!right && p.X + s.X / 2 < q.X + t.X / 2))
            {
                if (updater != null)
                    updater.RightRepulse(solid);
                side = 2;
            }
            else
            {
                if (updater != null)
                    updater.LeftRepulse(solid);
                side = 3;
            }
            if (updater != null)
                m_subject.LocalPosition = updater.GetPosition();

            // The repulse may have moved the subject already: push out only what still overlaps.
            m_subject.GetBox(out p, out s);
            Vector2 delta = Vector2.Zero;
            switch (side)
            {
                case 0: delta.Y = -Math.Max(p.Y + s.Y - q.Y, 0); break;
                case 1: delta.Y = Math.Max(q.Y + t.Y - p.Y, 0); break;
                case 2: delta.X = -Math.Max(p.X + s.X - q.X, 0); break;
                default: delta.X = Math.Max(q.X + t.X - p.X, 0); break;
            }
            if (delta != Vector2.Zero)
                m_subject.LocalPosition += delta;
            return m_subject.WorldVector - start;
        }
    }
}
