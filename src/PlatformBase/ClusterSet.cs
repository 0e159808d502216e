using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// The collidables of a level that the collision pass tests movers against: the collidables
    /// among the level's objects, and the members of its chaser files. The level fills it again
    /// at each update.
    /// </summary>
    public class ClusterSet : ClusterSetPooledStruct
    {
        List<Collidable> m_collidables = new List<Collidable>();

        public List<Collidable> Collidables
        {
            get { return m_collidables; }
        }

        public void Clear()
        {
            m_collidables.Clear();
        }

        /// <summary>
        /// Adds the collidables the drawable is or holds.
        /// </summary>
        public void Add(Drawable drawable)
        {
            Collidable collidable = drawable as Collidable;
            if (collidable != null)
            {
                m_collidables.Add(collidable);
                return;
            }
            IChaser chaser = drawable as IChaser;
            if (chaser != null)
            {
                foreach (Movable member in chaser.Members)
                    Add(member);
            }
        }
    }
}
