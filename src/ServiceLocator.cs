/*
 * Holds one shared instance of each game-wide helper in static fields, all created together by
 * Initialize, and hands them out through static getters. Every getter returns null until
 * Initialize has run, and a second call replaces every instance.
 */
using Microsoft.Xna.Framework.Graphics;
using Highscores2;

using PlatformBase;
using TreasureHunt;
using Microsoft.Xna.Framework.Content;

using Base;
using PlatformanceBase;

public static class ServiceLocator
{
    private static ContentManager m_contentManager;
    private static DefaultRewardsManager m_rewardsManager;
    private static RewardsDisplay m_rewardsDisplay;
    private static AvatarTextureBuilder m_avatarTextureBuilder;
    private static SpriteSheetBuilder m_spriteSheetBuilder;
    private static DynamicMenuManager m_dynamicMenuManager;
    private static ControlHints m_controlHints;

    /// <summary>
    /// Only the GameScreen should call this anywhere else we use the ServiceLocator to access these Services
    /// </summary>
    public static void Initialize(ScreenManager screenManager, GraphicsDevice graphicsDevice, ContentManager contentManager)
    {
        m_contentManager = contentManager;
        // The rewards manager and the rewards display receive the screen manager and content
        // through their own Initialize calls after construction. The other helpers take what they
        // need in their constructors.
        m_rewardsManager = new DefaultRewardsManager();
        m_rewardsManager.Initialize(screenManager, contentManager);
        m_rewardsDisplay = new RewardsDisplay();
        m_rewardsDisplay.Initialize(screenManager, contentManager);
        m_avatarTextureBuilder = new AvatarTextureBuilder(graphicsDevice, contentManager);
        m_spriteSheetBuilder = new SpriteSheetBuilder(graphicsDevice, contentManager);
        m_dynamicMenuManager = new DynamicMenuManager(graphicsDevice, screenManager, contentManager);
        m_controlHints = new ControlHints();
    }

    public static ContentManager GetContentManager()
    {
        return m_contentManager;
    }

    /// <summary>
    /// Each getter returns the field it reads, here the rewards manager; no getter creates an
    /// instance.
    /// </summary>
    public static DefaultRewardsManager GetScreenHelper()
    {
        return m_rewardsManager;
    }

    public static RewardsDisplay GetCameraController()
    {
        return m_rewardsDisplay;
    }

    public static AvatarTextureBuilder GetSpriteRenderer()
    {
        return m_avatarTextureBuilder;
    }

    public static SpriteSheetBuilder GetEffectRenderer()
    {
        return m_spriteSheetBuilder;
    }

    public static DynamicMenuManager GetDynamicMenuManager()
    {
        return m_dynamicMenuManager;
    }

    public static ControlHints GetSessionState()
    {
        return m_controlHints;
    }
}
