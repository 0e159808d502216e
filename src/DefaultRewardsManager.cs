/*
 * Starts a rewards manager with no rewards, a loaded message background and half-scale text before
 * base initialization, then saves game data whenever the base reports a processed reward.
 */
using Base;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public sealed class DefaultRewardsManager : BaseRewardsManager
{
	public override void Initialize(ScreenManager screenManager, ContentManager content)
	{
		ms_rewardsArray = new BaseRewardItem[0];
		m_msgBackground = content.Load<Texture2D>(StringTable.dsy(2071840406));
		m_fontScale = 0.5f;
		base.Initialize(screenManager, content);
	}

	protected void OnRewardProcessed(int rewardIndex)
	{
		if (base.ProcessReward(rewardIndex))
		{
			GameDataStorage.SaveGameData();
		}
	}
}
