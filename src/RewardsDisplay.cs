/*
 * A rewards manager with an empty reward list, a highscore-selector message background and
 * half-size text, all set before base.Initialize runs. ClaimReward saves game data only when
 * ProcessReward reports success.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

public sealed class RewardsDisplay : BaseRewardsManager
{
    public RewardsDisplay()
    {
    }

    public override void Initialize(ScreenManager screenManager, ContentManager content)
    {
        ms_rewardsArray = new BaseRewardItem[0];
        m_msgBackground = content.Load<Texture2D>(@"Menu\HighscoreSelector");
        m_fontScale = 0.5f;

        base.Initialize(screenManager, content);
    }

    protected void ClaimReward(int rewardIndex)
    {
        if (base.ProcessReward(rewardIndex))
        {
            GameDataStorage.SaveGameData();
        }
    }
}
