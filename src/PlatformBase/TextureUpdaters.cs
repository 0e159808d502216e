using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// Plays the frames of an animation, loaded by name, one after the other with a fixed delay
    /// in milliseconds, over and over; OnLoop is called each time it wraps.
    /// </summary>
    public class LinearTextureUpdater : ITextureUpdater
    {
        protected Texture2D[] m_frames;
        int m_frameDelay;
        int m_clock;
        int m_lastFrame;

        public LinearTextureUpdater(ContentManager content, string[] names, int frameDelay, uint frameCount)
        {
            int count = (int)System.Math.Min(frameCount, (uint)names.Length);
            m_frames = new Texture2D[System.Math.Max(count, 1)];
            for (int i = 0; i < count; i++)
                m_frames[i] = content.Load<Texture2D>(names[i]);
            m_frameDelay = System.Math.Max(frameDelay, 1);
        }

        /// <summary>
        /// Milliseconds since the animation started; setting 0 restarts it.
        /// </summary>
        public int Clock
        {
            get { return m_clock; }
            set { m_clock = value; m_lastFrame = CurrentFrame; }
        }

        protected int CurrentFrame
        {
            get { return (m_clock / m_frameDelay) % m_frames.Length; }
        }

        public virtual Texture2D GetTexture()
        {
            return m_frames[CurrentFrame];
        }

        public virtual bool Update(GameTime gameTime)
        {
            m_clock += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            int frame = CurrentFrame;
            bool wrapped = frame < m_lastFrame;
            m_lastFrame = frame;
            if (wrapped)
                OnLoop();
            return true;
        }

        /// <summary>
        /// Called when the last frame has been shown and the first comes again.
        /// </summary>
        public virtual void OnLoop()
        {
        }
    }

    /// <summary>
    /// An effect of the hero (a jump or a hit): its frames play once from Clock = 0, then the
    /// effect's movable is hidden.
    /// </summary>
    public class HeroFxTextureUpdater : LinearTextureUpdater
    {
        Movable m_effect;
        Hero m_hero;

        public HeroFxTextureUpdater(ContentManager content, string[] names, int frameDelay, int frameCount, Movable effect, Hero hero)
            : base(content, names, frameDelay, (uint)frameCount)
        {
            m_effect = effect;
            m_hero = hero;
        }

        public override void OnLoop()
        {
            m_effect.Visible = false;
        }
    }
}
