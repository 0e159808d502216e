using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Numbers that float up from a point for a while and fade, such as the coins or the energy
    /// a hero just gained or lost. Each Add shows one more number; at most maxCount show at once,
    /// the oldest going first.
    /// </summary>
    public class ValueDisplay
    {
        struct Entry
        {
            public int Value;
            public float Age;
        }

        List<Entry> m_entries = new List<Entry>();
        int m_maxCount;
        int m_spread;
        float m_duration;
        float m_riseSpeed;
        int m_offset;
        float m_scale;

        /// <param name="maxCount">how many numbers show at once</param>
        /// <param name="spread">pixels each newer number is moved right, so they do not cover each other</param>
        /// <param name="duration">how long a number shows, in milliseconds</param>
        /// <param name="riseSpeed">how fast a number rises, in pixels per millisecond</param>
        /// <param name="offset">how far above the point a number starts, in pixels</param>
        /// <param name="scale">text size</param>
        public ValueDisplay(int maxCount, int spread, float duration, float riseSpeed, int offset, float scale)
        {
            m_maxCount = maxCount;
            m_spread = spread;
            m_duration = duration;
            m_riseSpeed = riseSpeed;
            m_offset = offset;
            m_scale = scale;
        }

        public virtual void Add(int value)
        {
            if (m_maxCount <= 0)
                return;
            if (m_entries.Count >= m_maxCount)
                m_entries.RemoveAt(0);
            m_entries.Add(new Entry { Value = value });
        }

        public virtual void UpdateTime(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            for (int i = m_entries.Count - 1; i >= 0; i--)
            {
                Entry entry = m_entries[i];
                entry.Age += elapsed;
                if (entry.Age >= m_duration)
                    m_entries.RemoveAt(i);
                else
                    m_entries[i] = entry;
            }
        }

        /// <summary>
        /// Draws the numbers over the world point, each followed by the suffix.
        /// </summary>
        public virtual void Draw(DisplayWindow window, SpriteBatch spriteBatch, SpriteFont font, Color color, Point worldPoint, string suffix)
        {
            for (int i = 0; i < m_entries.Count; i++)
            {
                Entry entry = m_entries[i];
                string text = entry.Value.ToString() + suffix;
                Vector2 size = font.MeasureString(text) * m_scale;
                int rise = m_offset + (int)(entry.Age * m_riseSpeed);
                Rectangle world = new Rectangle(worldPoint.X + i * m_spread - (int)(size.X / 2), worldPoint.Y - rise - (int)size.Y, (int)size.X, (int)size.Y);
                Rectangle screen;
                if (!window.TransformSpriteRectangle(world, out screen, false))
                    continue;
                float fade = 1f - entry.Age / m_duration;
                spriteBatch.DrawString(font, text, new Vector2(screen.X, screen.Y), color * fade, 0f, Vector2.Zero,
                    m_scale * window.ZoomValues[window.ZoomIndex], SpriteEffects.None, 0f);
            }
        }
    }
}
