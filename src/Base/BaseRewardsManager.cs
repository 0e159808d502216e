using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The game's rewards (ms_rewardsArray, filled by the derived class before Initialize).
    /// ProcessReward grants one once and shows its title in a message over every screen for a
    /// few seconds (DrawMessage, called after the screens are drawn); DrawInRewardScreen lists the
    /// rewards, granted ones bright, inside a screen's open batch.
    /// </summary>
    public class BaseRewardsManager
    {
        static readonly float MessageSeconds = 3f;
        static readonly Vector2 MessagePosition = new Vector2(40, 40);
        static readonly Vector2 RewardListPosition = new Vector2(100, 120);

        protected BaseRewardItem[] ms_rewardsArray;
        protected Texture2D m_msgBackground;
        protected float m_fontScale = 1f;

        ScreenManager m_screenManager;
        string m_message;
        float m_messageSecondsLeft;

        public virtual void Initialize(ScreenManager screenManager, ContentManager content)
        {
            m_screenManager = screenManager;
            if (ms_rewardsArray == null)
                ms_rewardsArray = new BaseRewardItem[0];
        }

        /// <summary>
        /// Grants the reward of that index; false when there is none or it was granted before.
        /// </summary>
        public virtual bool ProcessReward(int rewardIndex)
        {
            if (rewardIndex < 0 || rewardIndex >= ms_rewardsArray.Length || ms_rewardsArray[rewardIndex].Granted)
                return false;
            ms_rewardsArray[rewardIndex].Granted = true;
            m_message = ms_rewardsArray[rewardIndex].Title;
            m_messageSecondsLeft = MessageSeconds;
            return true;
        }

        /// <summary>
        /// Draws the message of the last reward granted while its time lasts; outside any batch.
        /// </summary>
        public virtual void DrawMessage(GameTime gameTime)
        {
            if (m_message == null)
                return;
            m_messageSecondsLeft -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (m_messageSecondsLeft <= 0)
            {
                m_message = null;
                return;
            }
            SpriteFont font = ScreenManager.Font;
            Vector2 size = font.MeasureString(m_message) * m_fontScale;
            SmartSpriteBatch spriteBatch = m_screenManager.SpriteBatch;
            spriteBatch.Begin();
            if (m_msgBackground != null)
                spriteBatch.ScaledDraw(m_msgBackground, new Rectangle((int)MessagePosition.X - 16, (int)MessagePosition.Y - 8, (int)size.X + 32, (int)size.Y + 16), Color.White);
            spriteBatch.ScaledDrawString(font, m_message, MessagePosition, Color.White, 0, Vector2.Zero, m_fontScale, SpriteEffects.None, 0);
            spriteBatch.End();
        }

        /// <summary>
        /// Lists the rewards inside the caller's open batch, one a line.
        /// </summary>
        public virtual void DrawInRewardScreen()
        {
            SpriteFont font = ScreenManager.Font;
            Vector2 position = RewardListPosition;
            foreach (BaseRewardItem reward in ms_rewardsArray)
            {
                m_screenManager.SpriteBatch.ScaledDrawString(font, reward.Title, position, reward.Granted ? Color.White : Color.Gray, 0, Vector2.Zero, m_fontScale, SpriteEffects.None, 0);
                position.Y += font.LineSpacing * m_fontScale;
            }
        }
    }
}
