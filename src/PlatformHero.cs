using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

/// <summary>
/// Walking destructible that follows its owner and drops loot once it stays close to him.
/// </summary>
public class PlatformHero : Destructible
{
    #region Fields

    private HeroBase m_owner = null;

    private AppearanceGenerator m_appearance;

    private AttackController m_goldPick;

    private double m_goldPickThrowTime;

    private bool m_bIsInRange;

    private bool m_bIsScaled;

    #endregion Fields

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the PlatformHero class
    /// </summary>
    public PlatformHero(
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
        : base(content, file, folder, manager)
    {
        this.Init(manager, owner, pos, localpos, speed, actor, viewConeAngle, viewConeAngleDelta, viewConeMaxLeft);
    }

    /// <summary>
    /// Initializes a new instance of the PlatformHero class
    /// </summary>
    public PlatformHero(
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
        : base(content, thumbnailTex, texture, transparancyColorData, manager)
    {
        this.Init(manager, owner, pos, localpos, speed, actor, viewConeAngle, viewConeAngleDelta, viewConeMaxLeft);
    }

    /// <summary>
    /// The init.
    /// </summary>
    private void Init(SpawnManager2 manager, HeroBase owner, Vector2 pos, Vector2 localpos, float speed, Vector2 actor, float viewConeAngle, float viewConeAngleDelta, float viewConeMaxLeft)
    {
        this.SetOwnner(owner);
        // WalkerAi is built after the owner is set and receives this instance, so the position
        // updater can reach the owner from its first update.
        this.PositionUpdater = new WalkerAi(pos, localpos, speed, actor, viewConeAngle, viewConeAngleDelta, viewConeMaxLeft, this);
    }

    #endregion Constructors and Destructors

    #region Public Methods and Operators

    /// <summary>
    /// The set direction.
    /// </summary>
    public void SetDirection(EHor dir)
    {
        this.m_hor = dir;
    }

    /// <summary>
    /// The lock.
    /// </summary>
    public override void Lock(int x, int y)
    {
        // The throw delay is restarted before locking, so a hero locked into a tile waits a full
        // delay before it can drop loot.
        this.UpdatedGoldPickThrowTime();
        base.Lock(x, y);
    }

    #endregion

    /// <summary>
    /// Sets the walking speed from the given level.
    /// </summary>
    public override void Progress(int level)
    {
        // Speed is the scaled primary cost for the level times the minimum spread; Progress()
        // returns this same value.
        this.speed = GameTuning.GetScaledCost(level, StatKind.Primary) * GameTuning.MinSpread;
    }

    /// <summary>
    /// Gets the walking speed.
    /// </summary>
    public override float Progress()
    {
        return this.speed;
    }

    /// <summary>
    /// Gets the current health.
    /// </summary>
    public override float Intensity()
    {
        return (float)this.GetHealth();
    }

    /// <summary>
    /// Builds the loot and the appearance for the given index.
    /// </summary>
    public override void Selection(int index)
    {
        HeroAnimator animator = (HeroAnimator)this.TextureUpdater;
        // The seed mixes the tile position (X + Y * 100) with the game seed, so the same tile
        // always gives the same loot and look; for example tile (3, 2) contributes 203 before the
        // game seed is added.
        int seed = this.GetTilePosition().X + this.GetTilePosition().Y * 100 + GameTuning.ParseSeed();
        bool unique = false;
        this.SetGoldPick(GameUtilities.GenerateObject(index, seed, 40, 91, unique));
        // The appearance is composed from the sequence of the loot just set, so SetGoldPick has to
        // run first.
        this.m_appearance = ServiceLocator.GetSpriteRenderer().BuildLayout(ref animator, this.GetGoldPick().GetSequence(), index, seed);
    }

    /// <summary>
    /// The update current texture.
    /// </summary>
    public void UpdateCurrentTexture()
    {
        // The index passed on is the type of the tile this hero stands on, so a rebuilt texture
        // matches the one chosen at spawn.
        this.Selection((int)DungeonLevelManager.GetTileGrid()[this.GetTilePosition().X][this.GetTilePosition().Y].GetSlot());
    }

    /// <summary>
    /// The get item description object.
    /// </summary>
    public override TexturedUpdatable Selection()
    {
        return null;
    }

    /// <summary>
    /// The set scale.
    /// </summary>
    public override void SetScale(float scale)
    { 
        base.SetScale(scale);
        this.SetScaled(true);
    }

    /// <summary>
    /// Drops the carried item and the appearance item when activated.
    /// </summary>
    public override bool TryActivate(int value)
    {
        if (!base.TryActivate(value))
        {
            return false;
        }

        ((GardenLevel)this.GetCurrentLevel().GetLevelManager().CurrentLevel).GetAiController().SpawnChance(GameTuning.ReserveSlots, (ILookupProvider)this.GetGoldPick().GetSequence(), new Vector2(this.WorldPosition.X, this.WorldPosition.Y));
        ((GardenLevel)this.GetCurrentLevel().GetLevelManager().CurrentLevel).GetAiController().SpawnChance(GameTuning.MaxSlots, new ShopItem3(this.m_appearance), new Vector2(this.WorldPosition.X, this.WorldPosition.Y));
        return true;
    }

    /// <summary>
    /// The get link id.
    /// </summary>
    public override int GetLinkId()
    {
        return GameTuning.StartSlots;
    }

    /// <summary>
    /// The update.
    /// </summary>
    public override bool Update(GameTime gameTime)
    {
        HeroAnimator updater = (HeroAnimator)this.TextureUpdater;
        // Render target content can be lost, for example when the graphics device is reset; the
        // texture is then rebuilt from the tile before drawing.
        if(updater.GetRenderTargets()[0].IsContentLost)
        {
            this.UpdateCurrentTexture();
        }

        base.Update(gameTime);
        // The loot controller is updated before the throw timer is counted down, and the drop
        // check runs last so it sees this frame's timer and range.
        this.GetGoldPick().Update(gameTime);
        this.UpdateGoldPick(gameTime);

        this.DropUpgradeIfNecessary();

        return true;
    }

    /// <summary>
    /// The handle entry.
    /// </summary>
    public override void HandleEntry(float totalElapsedSeconds, float tick, float fTick)
    {
        // A stopped walker is passed zero elapsed time, so neither the base nor the gravity
        // updater moves it.
        if (this.GetMoveSpeed() == MoveSpeed.Stopped)
        {
            totalElapsedSeconds = 0;
        }

        base.HandleEntry(totalElapsedSeconds, tick, fTick);
        GravityPositionUpdater positionUpdater = (GravityPositionUpdater)this.PositionUpdater;

        positionUpdater.HandleEntry(totalElapsedSeconds, tick, fTick);
    }

    /// <summary>
    /// Tests and handle jump.
    /// </summary>
    public override bool TestAndHandleJump()
    {
        GravityPositionUpdater updater = this.PositionUpdater as GravityPositionUpdater;
        // Negative Y speed moves upward; every call starts a jump and always reports it as
        // handled.
        updater.SpeedY = -6.46f;
        return true;
    }

    #region Methods

    /// <summary>
    /// Tests whether the loot may be dropped.
    /// </summary>
    private bool TestAndHandleTimeout()
    {
        bool bIsTimeIn = false;
        if (!this.GetGoldPick().CanFire(bIsTimeIn))
        {
            return false;
        }

        // Loot may drop only while the owner is in range and the delay restarted on entering range
        // has run out; UpdateApproachGole is called here on every check, so the range state stays
        // current.
        return this.UpdateApproachGole() && this.m_goldPickThrowTime < 0;
    }

    /// <summary>
    /// Resets the gold pick throw time.
    /// </summary>
    private void UpdatedGoldPickThrowTime()
    {
        this.m_goldPickThrowTime = GameTuning.ShortDelay;
    }

    /// <summary>
    /// Tests whether the owner is close enough and in front.
    /// </summary>
    private bool TestAndHandlePickUp()
    {
        Point pickPos = this.WorldPosition;
        Point otherPos = this.GetOwner().WorldPosition;
        Vector2 dist = new Vector2(otherPos.X - pickPos.X, otherPos.Y - pickPos.Y);
        // The owner must be within 60 pixels vertically and within the loot sequence range
        // horizontally.
        if (System.Math.Abs(dist.Y) > 60)
        {
            return false;
        }

        if (System.Math.Abs(dist.X) > this.GetGoldPick().GetSequence().GetRange())
        {
            return false;
        }

        // A negative dot product means the owner is behind the facing direction.
        if (Vector2.Dot(dist, this.Direction) < 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The update gold pick.
    /// </summary>
    private void UpdateGoldPick(GameTime gameTime)
    {
        // The timer counts down in milliseconds and stops at the first value at or below zero,
        // which is what TestAndHandleTimeout waits for.
        if (this.m_goldPickThrowTime > 0)
        {
            double elapsed = gameTime.ElapsedGameTime.TotalMilliseconds;
            this.m_goldPickThrowTime -= elapsed;
        }
    }

    /// <summary>
    /// Drops the upgrade if necessary.
    /// </summary>
    public void DropUpgradeIfNecessary()
    {
        if (this.TestAndHandleTimeout())
        {
            float speed = 2;
            bool bIsTimeIn = false;
            bool bGravity = true;
            this.GetGoldPick().Apply(this.GetCurrentLevel(), bIsTimeIn, this, this.Direction, speed, bGravity);
        }
    }

    /// <summary>
    /// Gets the owner.
    /// </summary>
    public HeroBase GetOwner()
    {
        return this.m_owner;
    }

    /// <summary>
    /// Sets the ownner.
    /// </summary>
    public void SetOwnner(HeroBase owner)
    {
        this.m_owner = owner;
    }

    /// <summary>
    /// Gets the move speed.
    /// </summary>
    public MoveSpeed GetMoveSpeed()
    {
        return ((WalkerAi)this.PositionUpdater).GetMode();
    }

    /// <summary>
    /// Sets the move speed.
    /// </summary>
    public void SetMoveSpeed(MoveSpeed moveSpeed)
    {
        ((WalkerAi)this.PositionUpdater).SetMode(moveSpeed);
    }

    /// <summary>
    /// Gets the gold pick.
    /// </summary>
    public AttackController GetGoldPick()
    {
        return this.m_goldPick;
    }

    /// <summary>
    /// Sets the gold pick.
    /// </summary>
    public void SetGoldPick(AttackController value)
    {
        this.m_goldPick = value;

        // Once value has been assigned to the field, both sides refer to the same controller, so
        // the reloads and charges are written back onto themselves.
        if (this.m_goldPick != null && this.m_goldPick.GetSequence() != null && value != null && value.GetSequence() != null)
        {
            this.m_goldPick.GetSequence().SetValue(value.GetSequence().GetValue());
            this.m_goldPick.GetSequence().SetLevel(value.GetSequence().GetLevel());
        }
    }

    /// <summary>
    /// Gets a value indicating whether the scale was set.
    /// </summary>
    public bool IsScaled()
    {
        return this.m_bIsScaled;
    }

    /// <summary>
    /// Sets a value indicating whether the scale was set.
    /// </summary>
    public void SetScaled(bool value)
    {
        this.m_bIsScaled = value;
    }

    /// <summary>
    /// Updates whether the owner is in range and restarts the throw time when he comes in range.
    /// </summary>
    public bool UpdateApproachGole()
    {
        bool inRange = this.TestAndHandlePickUp();
        // The delay restarts only when the owner moves from out of range into range, not on every
        // frame he stays close.
        if (inRange && !this.m_bIsInRange)
        {
            this.UpdatedGoldPickThrowTime();
        }

        this.m_bIsInRange = inRange;
        return this.m_bIsInRange;
    }

    #endregion
}
