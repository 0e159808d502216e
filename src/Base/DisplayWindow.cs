using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The camera: which part of the world shows on screen, and how big. Scroll is the top left
    /// of the view in zoomed pixels (world pixels times the zoom), so a world point p shows at
    /// p * zoom - Scroll inside the window. AutoCenter moves the view toward a point, easing by the
    /// inertia given per axis (0 jumps at once), and raises ScrollProcessed each time the view has
    /// reached the point it was asked to centre.
    /// </summary>
    public class DisplayWindow
    {
        float[] m_zoomValues;
        int m_zoomIndex;
        Vector2 m_scroll;
        Rectangle m_windowRectangle;
        Vector2 m_viewSize;
        Vector2 m_inertia;
        bool m_scrollReady;

        public event EventHandler ScrollProcessed;

        /// <param name="viewport">the screen area; the window starts at its top left</param>
        /// <param name="zoomValues">the zoom steps ZoomIn cycles through</param>
        /// <param name="zoomIndex">the zoom step at start</param>
        /// <param name="windowSize">the window's size on screen</param>
        /// <param name="scroll">the scroll at start</param>
        /// <param name="scrollReady">false when the scroll at start is not in place yet: the first
        /// AutoCenter then jumps to its point instead of easing toward it</param>
        /// <param name="viewWidth">width of the view that AutoCenter centres</param>
        /// <param name="viewHeight">height of the view that AutoCenter centres</param>
        /// <param name="inertiaX">share of the horizontal distance kept at each AutoCenter, 0 to 1</param>
        /// <param name="inertiaY">share of the vertical distance kept at each AutoCenter, 0 to 1</param>
        public DisplayWindow(Viewport viewport, float[] zoomValues, int zoomIndex, Point windowSize, Point scroll, bool scrollReady,
            int viewWidth, int viewHeight, float inertiaX, float inertiaY)
        {
            m_zoomValues = zoomValues;
            m_zoomIndex = zoomIndex;
            m_windowRectangle = new Rectangle(viewport.X, viewport.Y, windowSize.X, windowSize.Y);
            m_scroll = new Vector2(scroll.X, scroll.Y);
            m_scrollReady = scrollReady;
            m_viewSize = new Vector2(viewWidth, viewHeight);
            m_inertia = new Vector2(MathHelper.Clamp(inertiaX, 0, 1), MathHelper.Clamp(inertiaY, 0, 1));
        }

        public virtual Vector2 Scroll
        {
            get { return m_scroll; }
            set { m_scroll = value; }
        }

        /// <summary>
        /// The window on screen.
        /// </summary>
        public virtual Rectangle WindowRectangle
        {
            get { return m_windowRectangle; }
            set { m_windowRectangle = value; }
        }

        public virtual float[] ZoomValues
        {
            get { return m_zoomValues; }
            set { m_zoomValues = value; }
        }

        public virtual int ZoomIndex
        {
            get { return m_zoomIndex; }
            set { m_zoomIndex = value; }
        }

        float Zoom
        {
            get { return m_zoomValues[m_zoomIndex]; }
        }

        /// <summary>
        /// Goes to the next zoom step (after the last, back to the first), keeping the same world
        /// point in the middle of the view.
        /// </summary>
        public virtual void ZoomIn()
        {
            Vector2 centre = (m_scroll + m_viewSize / 2) / Zoom;
            m_zoomIndex = (m_zoomIndex + 1) % m_zoomValues.Length;
            m_scroll = centre * Zoom - m_viewSize / 2;
        }

        /// <summary>
        /// Moves the view toward having the world point (x, y) in its middle.
        /// </summary>
        public virtual void AutoCenter(float x, float y)
        {
            Vector2 target = new Vector2(x, y) * Zoom - m_viewSize / 2;
            if (!m_scrollReady)
            {
                m_scroll = target;
                m_scrollReady = true;
            }
            else
            {
                m_scroll = m_scroll * m_inertia + target * (Vector2.One - m_inertia);
            }
            if (Math.Abs(m_scroll.X - target.X) < 1 && Math.Abs(m_scroll.Y - target.Y) < 1)
            {
                m_scroll = target;
                if (ScrollProcessed != null)
                    ScrollProcessed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The world point at the top left of the view.
        /// </summary>
        public virtual Point GetLeftUpPointInMainFrame()
        {
            return new Point((int)Math.Floor(m_scroll.X / Zoom), (int)Math.Floor(m_scroll.Y / Zoom));
        }

        /// <summary>
        /// Gives where a world rectangle shows on screen; true when it shows in the window at all
        /// (or, when whollyInside is true, only when it shows whole).
        /// </summary>
        public virtual bool TransformSpriteRectangle(Rectangle world, out Rectangle screen, bool whollyInside)
        {
            float zoom = Zoom;
            screen = new Rectangle(
                (int)Math.Round(world.X * zoom - m_scroll.X) + m_windowRectangle.X,
                (int)Math.Round(world.Y * zoom - m_scroll.Y) + m_windowRectangle.Y,
                (int)Math.Round(world.Width * zoom),
                (int)Math.Round(world.Height * zoom));
            return whollyInside ? m_windowRectangle.Contains(screen) : m_windowRectangle.Intersects(screen);
        }
    }
}
