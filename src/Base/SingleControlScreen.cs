using Microsoft.Xna.Framework;
using Controls;

namespace Base
{
    /// <summary>
    /// A screen made of one control tree: it updates the root control, hands it the input and
    /// draws it.
    /// </summary>
    public abstract class SingleControlScreen : GameScreen
    {
        public Control RootControl { get; set; }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (RootControl != null)
                RootControl.Update(gameTime);
        }

        public override void HandleInput(InputState input)
        {
            if (RootControl != null)
                RootControl.HandleInput(input, ControllingPlayer ?? PlayerIndex.One);
        }

        public override void Draw(GameTime gameTime)
        {
            if (RootControl != null)
                Control.BatchDraw(RootControl, ScreenManager.GraphicsDevice, ScreenManager.SpriteBatch, Vector2.Zero, gameTime);
        }
    }
}
