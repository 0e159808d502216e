using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// A small description window for an object (Object) that the hero (Hero) touches or selects:
    /// the description drawn by DrawDescription, then a row of up to four entries X, Y, A and B.
    /// Each entry is a label, a button picture and an action bound to a key and to the gamepad
    /// button of its name; the action runs with the menu's object and hero when its key is newly
    /// pressed. The objects the hero touches Offer their menus to the DynamicMenuManager, which
    /// shows one of them; screens may also drive a menu themselves (HandleInput, Draw with no
    /// window).
    /// </summary>
    public abstract class DynamicMenu : IContactABRunItem
    {
        /// <summary>
        /// The size a menu is given when it is placed beside its object.
        /// </summary>
        public const int PanelWidth = 400;
        public const int PanelHeight = 200;

        const int EntrySpacing = 24;

        protected DynamicMenuManager m_dynamicMenuManager;

        protected string m_xString;
        protected string m_yString;
        protected string m_aString;
        protected string m_bString;

        protected MenuAction m_xMenuAction;
        protected MenuAction m_yMenuAction;
        protected MenuAction m_aMenuAction;
        protected MenuAction m_bMenuAction;

        protected Keys m_xMenuKeyboard;
        protected Keys m_yMenuKeyboard;
        protected Keys m_aMenuKeyboard;
        protected Keys m_bMenuKeyboard;

        /// <summary>
        /// The labels and actions come in the order Y, X, A, B.
        /// </summary>
        public DynamicMenu(DynamicMenuManager dynamicMenuManager,
                           string yString, string xString, string aString, string bString,
                           MenuAction yAction, MenuAction xAction, MenuAction aAction, MenuAction bAction)
        {
            m_dynamicMenuManager = dynamicMenuManager;
            m_yString = yString;
            m_xString = xString;
            m_aString = aString;
            m_bString = bString;
            m_yMenuAction = yAction;
            m_xMenuAction = xAction;
            m_aMenuAction = aAction;
            m_bMenuAction = bAction;
        }

        /// <summary>
        /// The object described; the actions act on it.
        /// </summary>
        public IDescriptible Object { get; set; }

        /// <summary>
        /// The hero who acts; null outside the gameplay.
        /// </summary>
        public HeroBase Hero { get; set; }

        /// <summary>
        /// Top left of the menu on screen when it is drawn with no window.
        /// </summary>
        public Vector2 Position { get; set; }

        public SpriteFont TitleSpriteFont { get; set; }
        public SpriteFont TextSpriteFont { get; set; }

        public Texture2D ButtonX_tex { get; set; }
        public Texture2D ButtonY_tex { get; set; }
        public Texture2D ButtonA_tex { get; set; }
        public Texture2D ButtonB_tex { get; set; }

        /// <summary>
        /// True when at least one entry has an action.
        /// </summary>
        public bool HasAction
        {
            get { return m_xMenuAction != null || m_yMenuAction != null || m_aMenuAction != null || m_bMenuAction != null; }
        }

        /// <summary>
        /// Offers this menu for the current frame, on the target and for the hero (called every
        /// frame the hero touches the target).
        /// </summary>
        public virtual void Offer(IDescriptible target, HeroBase hero)
        {
            m_dynamicMenuManager.Offer(this, target, hero);
        }

        /// <summary>
        /// Runs the action of the first entry whose key or button was newly pressed, with the
        /// menu's object and hero. Returns whether an action ran.
        /// </summary>
        public virtual bool HandleInput(PlayerIndex? playerIndex, InputState inputState)
        {
            return TryRun(m_xMenuAction, m_xMenuKeyboard, Buttons.X, playerIndex, inputState)
                || TryRun(m_yMenuAction, m_yMenuKeyboard, Buttons.Y, playerIndex, inputState)
                || TryRun(m_aMenuAction, m_aMenuKeyboard, Buttons.A, playerIndex, inputState)
                || TryRun(m_bMenuAction, m_bMenuKeyboard, Buttons.B, playerIndex, inputState);
        }

        bool TryRun(MenuAction action, Keys key, Buttons button, PlayerIndex? playerIndex, InputState inputState)
        {
            if (action == null)
                return false;
            PlayerIndex pressedBy;
            bool pressed = (key != Keys.None && inputState.IsNewKeyPress(key, playerIndex, out pressedBy))
                || inputState.IsNewButtonPress(button, playerIndex, out pressedBy);
            if (!pressed)
                return false;
            action(pressedBy, Object, Hero);
            return true;
        }

        /// <summary>
        /// Draws the menu: beside its object through the window when one is given and the object
        /// is in it, else at Position.
        /// </summary>
        public virtual void Draw(GameTime gameTime, DisplayWindow displayWindow)
        {
            if (Object == null)
                return;
            SpriteBatch spriteBatch = m_dynamicMenuManager.ScreenManager.SpriteBatch;
            Vector2 drawPoint = Position;
            if (displayWindow != null)
                PlaceNearObject(displayWindow, ref drawPoint);

            spriteBatch.Begin();
            DrawDescription(ref drawPoint, displayWindow, spriteBatch);
            DrawEntry(spriteBatch, ref drawPoint, ButtonX_tex, m_xString, m_xMenuAction);
            DrawEntry(spriteBatch, ref drawPoint, ButtonY_tex, m_yString, m_yMenuAction);
            DrawEntry(spriteBatch, ref drawPoint, ButtonA_tex, m_aString, m_aMenuAction);
            DrawEntry(spriteBatch, ref drawPoint, ButtonB_tex, m_bString, m_bMenuAction);
            spriteBatch.End();
        }

        /// <summary>
        /// Draws what describes the object from the draw point, and leaves the draw point where
        /// the entries start.
        /// </summary>
        public abstract void DrawDescription(ref Vector2 my_drawPoint, DisplayWindow displayWindow, SpriteBatch spriteBatch);

        /// <summary>
        /// Above the object on screen (below it when there is no room), kept inside the viewport.
        /// </summary>
        void PlaceNearObject(DisplayWindow displayWindow, ref Vector2 drawPoint)
        {
            Movable movable = Object as Movable;
            if (movable == null)
                return;
            Texture2D picture = movable.PictureTex;
            Rectangle world = new Rectangle(movable.WorldPosition.X, movable.WorldPosition.Y,
                picture != null ? picture.Width : 32, picture != null ? picture.Height : 32);
            Rectangle screen;
            if (!displayWindow.TransformSpriteRectangle(world, out screen, false))
                return;
            Viewport viewport = m_dynamicMenuManager.GraphicsDevice.Viewport;
            float y = screen.Top - PanelHeight;
            if (y < 0)
                y = screen.Bottom;
            drawPoint = new Vector2(
                MathHelper.Clamp(screen.Center.X - PanelWidth / 2, 0, Math.Max(0, viewport.Width - PanelWidth)),
                MathHelper.Clamp(y, 0, Math.Max(0, viewport.Height - PanelHeight)));
        }

        /// <summary>
        /// An entry with an action: its button picture and its label, left to right.
        /// </summary>
        void DrawEntry(SpriteBatch spriteBatch, ref Vector2 drawPoint, Texture2D button, string label, MenuAction action)
        {
            if (action == null)
                return;
            SpriteFont font = TextSpriteFont ?? ScreenManager.Font;
            int size = font.LineSpacing;
            if (button != null)
            {
                spriteBatch.Draw(button, new Rectangle((int)drawPoint.X, (int)drawPoint.Y, size, size), Color.White);
            }
            drawPoint.X += size + 4;
            if (!string.IsNullOrEmpty(label))
            {
                spriteBatch.DrawString(font, label, drawPoint, Color.White);
                drawPoint.X += font.MeasureString(label).X;
            }
            drawPoint.X += EntrySpacing;
        }
    }
}
