/*
 * Locks a PlatformHero into MoveSpeed.Fast. Both constructors forward every argument to the
 * matching PlatformHero constructor, and only afterwards call InitMoveSpeed. The base Init has by
 * then set a WalkerAi as PositionUpdater, which is what SetMoveSpeed casts to, so the order cannot
 * be reversed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

/// <summary>
/// Platform hero walking at fast speed.
/// </summary>
public sealed class PlatformHeroKindThree : PlatformHero
{
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the PlatformHeroKindThree class
    /// </summary>
    public PlatformHeroKindThree(
        ContentManager content, 
        string file, 
        string folder, 
        SpawnManager2 manager,
        float layer, 
        HeroBase owner, 
        Vector2 pos, 
        Vector2 localpos, 
        float speed, 
        Vector2 actor, 
        float viewConeAngle, 
        float viewConeAngleDelta, 
        float viewConeMaxLeft)
        : base(content, file, folder, manager, layer, owner, pos, localpos, speed, actor, viewConeAngle, viewConeAngleDelta, viewConeMaxLeft)
    {
        this.InitMoveSpeed();
    }

    /// <summary>
    /// Initializes a new instance of the PlatformHeroKindThree class
    /// </summary>
    public PlatformHeroKindThree(
        ContentManager content,
        Texture2D thumbnailTex,
        Texture2D texture, 
        Color[] transparancyColorData, 
        SpawnManager2 manager, 
        float layer, 
        HeroBase owner, 
        Vector2 pos, 
        Vector2 localpos, 
        float speed, 
        Vector2 actor, 
        float viewConeAngle, 
        float viewConeAngleDelta, 
        float viewConeMaxLeft)
        : base(content, thumbnailTex, texture, transparancyColorData, manager, layer, owner, pos, localpos, speed, actor, viewConeAngle, viewConeAngleDelta, viewConeMaxLeft)
    {
        // Texture-based twin of the constructor above; it ends with the same mode setup.
        this.InitMoveSpeed();
    }

    #endregion Constructors and Destructors

    private void InitMoveSpeed()
    {
        // Because the mode is not Stopped, PlatformHero.HandleEntry passes the real elapsed time
        // on to the position updater.
        this.SetMoveSpeed(MoveSpeed.Fast);
    }
}
