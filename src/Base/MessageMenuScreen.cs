/*
 * Shows a centred message with a footer beneath it on a gradient panel, over a darkened screen. It
 * replaces the menu's input handling, so arrows do nothing and no entry is ever chosen; only
 * accept and cancel are read, and each raises its event before the screen exits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// A popup with a message and a footer line: accept raises Accepted, cancel raises Cancelled
    /// (unless NoCancelButton), and either closes it.
    /// </summary>
    public class MessageMenuScreen : MenuScreen
    {
        string message;
        string footer;
        SpriteFont font;
        Texture2D gradientTexture;

        public bool NoCancelButton { get; set; }

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        public MessageMenuScreen(string message, string footer)
            : base(new NeutralMenuLayouter())
        {
            this.message = message;
            this.footer = footer;
            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void LoadContent()
        {
            font = ScreenManager.Font;
            gradientTexture = Content.Load<Texture2D>("gradient");
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                ExitScreen();
            }
            else if (!NoCancelButton && input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // At a full TransitionAlpha of 255 this passes 170, darkening the screen to two
            // thirds.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Vector2 center = new Vector2(SmartSpriteBatch.VirtualWidth, SmartSpriteBatch.VirtualHeight) / 2;
            Vector2 messageSize = font.MeasureString(message);
            Vector2 footerSize = font.MeasureString(footer);
            Vector2 messagePosition = center - messageSize / 2;
            // The footer sits 16 below the message and is centred on its own width.
            Vector2 footerPosition = new Vector2(center.X - footerSize.X / 2, messagePosition.Y + messageSize.Y + 16);
            // Example: a 200 by 40 message over a 100 by 20 footer gives a 264 by 108 panel
            // starting 32 left of and 16 above the message, leaving 32 on each side and 16 below
            // the footer (footer bottom at message top plus 76, panel bottom at plus 92).
            Rectangle background = new Rectangle((int)Math.Min(messagePosition.X, footerPosition.X) - 32, (int)messagePosition.Y - 16,
                (int)Math.Max(messageSize.X, footerSize.X) + 64, (int)(messageSize.Y + footerSize.Y) + 48);
            Color color = Color.White * (TransitionAlpha / 255f);

            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.ScaledDraw(gradientTexture, background, color);
            spriteBatch.ScaledDrawString(font, message, messagePosition, color);
            spriteBatch.ScaledDrawString(font, footer, footerPosition, Color.Gray * (TransitionAlpha / 255f));
            spriteBatch.End();
        }
    }
}
