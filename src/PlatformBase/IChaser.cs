using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A file of members that follow one path, one after the other. The group's position updater
    /// is the path (in the members' parent's frame); member k is where the path was k * period /
    /// count milliseconds before. Every period the path starts over, so a shot is fired again.
    /// Initialize takes the members through AllocateItem. The group draws and updates its members,
    /// whose picture is the group's texture when it has a texture updater; the level collides with
    /// the members.
    /// </summary>
    public abstract class IChaser : Movable
    {
        /// <summary>
        /// One member of the file, allocated through AllocateItem.
        /// </summary>
        public struct ChaserInfo
        {
            public Movable CurrentMovable;
        }

        protected ChaserInfo[] m_chaserInfoArray = new ChaserInfo[0];
        int m_period;
        int m_count;
        Vector2 m_start;
        double m_clock;
        List<KeyValuePair<double, Vector2>> m_trail = new List<KeyValuePair<double, Vector2>>();

        /// <param name="path">the path of the first member</param>
        /// <param name="period">milliseconds before the path starts over</param>
        /// <param name="count">how many members follow the path</param>
        /// <param name="textureUpdater">the members' animation, or null to keep their pictures</param>
        protected IChaser(ContentManager contentManager, IPositionUpdater path, int period, int count, ITextureUpdater textureUpdater)
            : base(contentManager, (string)null)
        {
            PositionUpdater = path;
            TextureUpdater = textureUpdater;
            m_period = period;
            m_count = count;
            m_start = path.GetPosition();
        }

        /// <summary>
        /// Gives a new member.
        /// </summary>
        public abstract Movable AllocateItem();

        public virtual void Initialize()
        {
            m_chaserInfoArray = new ChaserInfo[m_count];
            for (int i = 0; i < m_count; i++)
            {
                m_chaserInfoArray[i].CurrentMovable = AllocateItem();
                m_chaserInfoArray[i].CurrentMovable.LocalPosition = m_start;
            }
        }

        /// <summary>
        /// The members, for the level's collision pass.
        /// </summary>
        public IEnumerable<Movable> Members
        {
            get
            {
                foreach (ChaserInfo info in m_chaserInfoArray)
                    yield return info.CurrentMovable;
            }
        }

        public override bool Update(GameTime gameTime)
        {
            m_clock += gameTime.ElapsedGameTime.TotalMilliseconds;
            if (m_clock >= m_period)
            {
                m_clock = 0;
                m_trail.Clear();
                PositionUpdater.SetPosition(m_start);
            }
            base.Update(gameTime);
            Vector2 lead = LocalPosition;
            if (m_count > 1)
            {
                m_trail.Add(new KeyValuePair<double, Vector2>(m_clock, lead));
            }
            for (int i = 0; i < m_chaserInfoArray.Length; i++)
            {
                Movable member = m_chaserInfoArray[i].CurrentMovable;
                member.Update(gameTime);
                member.LocalPosition = i == 0 ? lead : PositionAt(m_clock - (double)i * m_period / m_count);
                if (TextureUpdater != null)
                    member.PictureTex = PictureTex;
            }
            return true;
        }

        /// <summary>
        /// Where the path was at that time of the period; the start before it began.
        /// </summary>
        Vector2 PositionAt(double time)
        {
            for (int i = m_trail.Count - 1; i >= 0; i--)
            {
                if (m_trail[i].Key <= time)
                    return m_trail[i].Value;
            }
            return m_start;
        }

        public override void Draw(SpriteBatch spriteBatch, DisplayWindow window)
        {
            if (!Visible)
                return;
            foreach (ChaserInfo info in m_chaserInfoArray)
                info.CurrentMovable.Draw(spriteBatch, window);
        }
    }
}
