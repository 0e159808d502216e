/*
 * Holds three game objects. RandomStrip lays out a seeded strip room whose width depends on its
 * position, tiled in two-column slices with a marker pattern on every third slice. Destructible is
 * a collider with health: SetScale deals damage, shows floating damage numbers and a health bar
 * for one second, and at near-zero health the object disables itself, is removed from its spawn
 * manager and may drop gold. It also removes itself when its own tile and its four neighbours have
 * low tile values. AnimatedBullet is a bullet whose separately held sprite is drawn through a
 * helper around the base drawing, and it exposes a damage factor taken from the scaled cost table.
 */
using Base;
using PlatformBase;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

internal sealed class RandomStrip : RoomPlacer
{
    /// <summary>
    /// Eight entries, matching the two-by-four slice size given to the base and to FindStartAnchor.
    /// The marker pattern differs only in a few positions.
    /// </summary>
    private TileKind[] _stripTiles = new TileKind[] { NoTile, NoTile, StartTile, NoTile, TechnoTile, TechnoTile, EmptyTile, UndefinedTile };
    private TileKind[] _markerTiles = new TileKind[] { NoTile, NoTile, NoTile, NoTile, TechnoTile, NoTile, EmptyTile, NoTile };

    /// <summary>
    /// The footprint starts two wide and four high. TryPlace replaces the width before each
    /// placement.
    /// </summary>
    public RandomStrip()
        : base(new Rectangle(0, 0, 2, 4), false)
    {
    }

    public override bool TryPlace(Point worldPosition)
    {
        int step = 2;
        // The seed adds X and Y, so the same position always gives the same width. Mirrored
        // positions such as (3,5) and (5,3) also share a seed.
        Random random = new Random(GameTuning.ParseSeed() + worldPosition.X + worldPosition.Y);
        // Width is 10 to 29, since the upper bound is excluded.
        footprint.Width = random.Next(10, 30);
        FindStartAnchor(2, 4, _stripTiles);
        // If the base placement fails, the method returns before any slice is applied here.
        if (!base.TryPlace(worldPosition))
            return false;

        // Slices are two tiles wide. The last partial slice is left unfilled, so a width of 11
        // fills columns 0 to 9.
        for (int i = 0; i <= footprint.Width - step; i += step)
        {
            // Slices start at 0, 2, 4, 6 and so on, so i % 6 is 0 on every third slice. With width
            // 14, slices start at 0 through 12 and markers fall at 0, 6 and 12.
            if (i % 6 == 0)
            {
                ApplyTiles(new Point(worldPosition.X + i, worldPosition.Y), step, footprint.Height, _markerTiles);
            }
            else
            {
                ApplyTiles(new Point(worldPosition.X + i, worldPosition.Y), step, footprint.Height, _stripTiles);
            }
        }
        return true;
    }
}

/// <summary>
/// The interface members map as follows: SetScale deals damage, Intensity(int) sets both maximum
/// and current health, Selection(int) tints the sprite, and both Progress members do nothing here.
/// </summary>
public class Destructible : Collider, IScaleSetter, IIntensityControl, ISelectionProvider, IProgressControl
{
    private Point _tilePosition = Point.Zero;
    private Point _previousPosition = Point.Zero;
    private byte _direction;
    private SpawnManager2 _spawnManager;
    private TexturedUpdatable _sprite;
    private SpriteFont _fontHitpoints;
    protected double health;
    /// <summary>
    /// Milliseconds for which the health bar stays visible. Each hit resets it to 1000, and
    /// _UpdateTimers counts it down.
    /// </summary>
    private double disappearTime;
    private Texture2D _hpTextureSlider;
    private Texture2D _hpCapThumbnail;
    protected float speed;
    private bool _disabled;
    /// <summary>
    /// Stays 100 until Intensity or SetMaxHealth changes it. It is the divisor for the bar width.
    /// </summary>
    private double _maxHitpoints = 100;
    private ValueDisplay _hitpointsDisplay = new ValueDisplay(GameTuning.StepCount, 0, GameTuning.BaseCost, 0f, GameTuning.BaseOffset, 1f);

    public Destructible(ContentManager content, string fileName, string animationsKey, SpawnManager2 spawnManager)
        : base(content, fileName, animationsKey, string.Empty)
    {
        _Init(content, spawnManager);
    }

    public Destructible(ContentManager content, Texture2D texture, Texture2D shadowTexture, Color[] colors, SpawnManager2 spawnManager)
        : base(content, texture, shadowTexture, colors, string.Empty)
    {
        _Init(content, spawnManager);
    }

    /// <summary>
    /// Static, so changing it resizes the health bar of every destructible at once.
    /// </summary>
    public static int BarWidth = 60;

    private void _Init(ContentManager content, SpawnManager2 spawnManager)
    {
        _spawnManager = spawnManager;
        CollisionUpdater = new SimpleCollisionUpdater(this, this);
        _hpTextureSlider = content.Load<Texture2D>("Sprites/MonsterHPSlider");
        _hpCapThumbnail = content.Load<Texture2D>("Sprites/MonsterHPSliderRed");
        _fontHitpoints = content.Load<SpriteFont>("GUI/Fonts/SFPindI");
    }

    /// <summary>
    /// Re-enables the object before the base lock, so one disabled by an earlier death can be
    /// activated again.
    /// </summary>
    public override void Lock(int x, int y)
    {
        SetDisabled(false);
        base.Lock(x, y);
    }

    public virtual void PersistState()
    {
        // Stores the direction byte through SetMargin on the tile entry at this object's tile
        // position, so that position must index inside the tiles array.
        GameDataStorage.BinaryState.tiles[GetTilePosition().X][GetTilePosition().Y].SetMargin(GetDirection());
    }

    public virtual void Intensity(int value)
    {
        // Current health is reset to the new maximum, so this also fully heals.
        SetMaxHealth(GameTuning.GetScaledCost(value, StatKind.Average));
        health = GetMaxHealth();
    }

    public virtual void Progress(int value)
    {
    }

    public virtual float Progress()
    {
        return 0f;
    }

    public virtual float Intensity()
    {
        return 0f;
    }

    public virtual void Selection(int value)
    {
        GetSprite().SetTint(SharedUtilities.GetPaletteColor(value));
    }

    public virtual TexturedUpdatable Selection()
    {
        return GetSprite();
    }

    public override bool HandleContact(Collider other, ref CollisionStruct contactParameters)
    {
        // The base handler runs first. Only hazards whose mode is 0 get OnHazardHit. The result is
        // always true whatever the other collider is.
        base.HandleContact(other, ref contactParameters);
        if (other is HazardCollider && ((HazardCollider)other).GetMode() == 0)
            ((HazardCollider)other).OnHazardHit(this);
        else if (other is Gardener)
            OnHeroContact((Gardener)other);

        return true;
    }

    public virtual void OnHeroContact(Gardener gardener) { }

    /// <summary>
    /// The delta is subtracted as damage. A negative delta heals, and SetHealth shows no number for
    /// it.
    /// </summary>
    public virtual void SetScale(float delta)
    {
        disappearTime = 1000.0;
        SetHealth(GetHealth() - delta);
    }

    public virtual bool TryActivate(int reward)
    {
        // The disabled flag prevents a second activation. Later hits on a dead object still lower
        // health but return here without counting a kill again.
        if (IsDisabled())
            return false;

        Gardener gardener = (Gardener)GetCurrentLevel().GetLevel().CurrentHero;
        gardener.SetCounterL(gardener.GetCounterL() + 1);
        GetCurrentLevel().RemoveWithSound(this);
        SetDisabled(true);
        if (reward > 0)
        {
            // Gold is the maximum health times two tuning factors, truncated. No drop is spawned
            // unless the reward passed in is positive, and the default link id of -1 gives none.
            int addGold = (int)(GetMaxHealth() * GameTuning.ScoreRate * GameTuning.Friction);

            ((GardenLevel)GetCurrentLevel().GetLevelManager().CurrentLevel).GetAiController().SpawnChance(reward, new LockSlot(addGold), new Vector2(WorldPosition.X, WorldPosition.Y));
        }
        return true;
    }

    public virtual int GetLinkId()
    {
        return -1;
    }

    public override bool Update(GameTime gameTime)
    {
        base.Update(gameTime);
        // Runs the surrounded-tile check before the sprite and timers update, so the removal is
        // queued in the same frame.
        UpdateQuick();
        if (GetSprite() != null)
            GetSprite().Update(gameTime);
        _UpdateTimers(gameTime);
        return true;
    }

    private void UpdateQuick()
    {
        // A tile value above 1 at the object's own position keeps it in play.
        byte tileValue = DungeonLevelManager.GetTileValueAt(WorldPosition);
        if (tileValue > 1)
            return;

        Point tilePosition = DungeonLevelManager.ToTileCoordinates(WorldPosition.X, WorldPosition.Y);
        bool flag = true;
        // Checks the tiles above, right, below and left. Any neighbour above 1 also keeps the
        // object, so removal is queued only when all five tiles are 1 or lower.
        if (DungeonLevelManager.GetTileValueAt(DungeonLevelManager.ToWorldPosition(new Point(tilePosition.X, tilePosition.Y - 1))) > 1 ||
            DungeonLevelManager.GetTileValueAt(DungeonLevelManager.ToWorldPosition(new Point(tilePosition.X + 1, tilePosition.Y))) > 1 ||
            DungeonLevelManager.GetTileValueAt(DungeonLevelManager.ToWorldPosition(new Point(tilePosition.X, tilePosition.Y + 1))) > 1 ||
            DungeonLevelManager.GetTileValueAt(DungeonLevelManager.ToWorldPosition(new Point(tilePosition.X - 1, tilePosition.Y))) > 1)
            flag = false;
        if (!flag)
            return;
        GetCurrentLevel().QueueRemoval(this);
    }

    private void _UpdateTimers(GameTime time)
    {
        double milliseconds = time.ElapsedGameTime.TotalMilliseconds;
        // The countdown stops once it drops below zero instead of running on. Draw shows the bar
        // only while the value is positive.
        if (disappearTime >= 0.0)
            disappearTime -= milliseconds;
        _hitpointsDisplay.UpdateTime(time);
    }

    public override void Draw(SpriteBatch spriteBatch, DisplayWindow displayWindow)
    {
        if (GetSprite() != null)
            SharedUtilities.DrawWithTemporaryAnimation(this, GetSprite(), new DrawWindowHandler(DrawCollider), spriteBatch, displayWindow);
        base.Draw(spriteBatch, displayWindow);
        if (disappearTime > 0.0 && GetHealth() > 0.0)
        {
            // Width scales with the health ratio. For example, 25 of 100 health with BarWidth 60
            // gives 15. The bar sits 16 units above the position and is 2 high.
            Rectangle rectangle1 = new Rectangle(WorldPosition.X, WorldPosition.Y - 16, (int)(BarWidth * GetHealth() / GetMaxHealth()), 2);
            displayWindow.TransformSpriteRectangle(rectangle1, out rectangle1, false);
            Rectangle rectangle2 = rectangle1;
            // The full width is set after the transform, so it is not scaled by it. Inflate(0, 1)
            // grows the background by one on top and bottom, making it 4 high around the 2-high
            // bar.
            rectangle2.Width = BarWidth;
            rectangle2.Inflate(0, 1);
            // The background is drawn first so that the health slider lies on top of it.
            spriteBatch.Draw(_hpCapThumbnail, rectangle2, Color.White);
            spriteBatch.Draw(_hpTextureSlider, rectangle1, Color.White);
        }
        _hitpointsDisplay.Draw(displayWindow, spriteBatch, _fontHitpoints, Color.HotPink, OffsetedSpriteRectangle.Center, string.Empty);
    }

    /// <summary>
    /// Callback for DrawWithTemporaryAnimation. base.Draw calls Collider's Draw directly, so it
    /// never re-enters this class's Draw override.
    /// </summary>
    public void DrawCollider(SpriteBatch spriteBatch, DisplayWindow displayWindow)
    {
        base.Draw(spriteBatch, displayWindow);
    }

    public Point GetTilePosition()
    {
        return _tilePosition;
    }

    public void SetTilePosition(Point value)
    {
        _tilePosition = value;
    }

    public Point GetPreviousPosition()
    {
        return _previousPosition;
    }

    public void SetPreviousPosition(Point position)
    {
        _previousPosition = position;
    }

    public byte GetDirection()
    {
        return _direction;
    }

    public void SetDirection(byte direction)
    {
        _direction = direction;
    }

    public SpawnManager2 GetCurrentLevel()
    {
        return _spawnManager;
    }

    public double GetMaxHealth()
    {
        return _maxHitpoints;
    }

    public void SetMaxHealth(double maxHp)
    {
        _maxHitpoints = maxHp;
    }

    public double GetHealth()
    {
        return health;
    }

    public void SetHealth(double hitpoints)
    {
        // The change is truncated toward zero, so a drop from 50 to 47.5 is shown as -2. Only
        // losses are shown.
        int delta = (int)(hitpoints - health);
        if (delta < 0)
            _hitpointsDisplay.Add(delta);

        health = hitpoints;
        // Any health below 0.1 triggers activation with this object's link id. Repeated calls
        // after that are stopped by the disabled flag.
        if (health < 0.1f)
            TryActivate(GetLinkId());
    }

    public TexturedUpdatable GetSprite()
    {
        return _sprite;
    }

    public void SetSprite(TexturedUpdatable value)
    {
        _sprite = value;
    }

    public bool IsDisabled()
    {
        return _disabled;
    }

    public void SetDisabled(bool value)
    {
        _disabled = value;
    }
}

public sealed partial class AnimatedBullet : PlatformBase.Bullet, ISelectionProvider, IProgressControl
{
    private float _damageFactor;
    private TexturedUpdatable _animation;
    /// <summary>
    /// PrimaryFrames also serves as the path table that GetFramePaths returns. Both tables have two
    /// variants with one path each.
    /// </summary>
    public static string[][] PrimaryFrames;
    public static string[][] SecondaryFrames;

    /// <summary>
    /// The variant indexes the path table, so with the tables set below the type must be 0 or 1, or
    /// an IndexOutOfRangeException follows.
    /// </summary>
    public AnimatedBullet(ContentManager content, ClusterSet collectionSet, Collider creator, BulletVariant type)
        : base(content, GetFramePaths()[(int)type][0], GetFramePaths()[(int)type][0], collectionSet, creator)
    {
        _Init(content, type);
    }

    public AnimatedBullet(ContentManager content, Texture2D texture, Texture2D shadowTexture, Color[] colors, ClusterSet collectionSet, Collider creator, BulletVariant type)
        : base(content, texture, shadowTexture, colors, collectionSet, creator)
    {
        _Init(content, type);
    }

    static AnimatedBullet()
    {
        string[][] clustersRows = new string[2][];
        clustersRows[0] = new string[] { "Animations/Boomarang" };
        clustersRows[1] = new string[] { "Animations/Boomarang" };
        PrimaryFrames = clustersRows;

        string[][] texturesShadowRows = new string[2][];
        texturesShadowRows[0] = new string[] { "Sprites/Bullet0" };
        texturesShadowRows[1] = new string[] { "Sprites/Bullet0" };
        SecondaryFrames = texturesShadowRows;
    }

    private void _Init(ContentManager content, BulletVariant type)
    {
        // A hidden Movable, built from the first variant's path whatever the type, becomes the
        // parent.
        Movable innerLogicalArea = new Movable(content, GetFramePaths()[0][0]);
        innerLogicalArea.Visible = false;
        Parent = innerLogicalArea;
        // With the one-path tables from the static constructor, the length is 1, so the
        // single-frame branch runs and loads the SecondaryFrames texture. The branch with 500 ms
        // linear updaters applies only to variants with more paths.
        if (GetFramePaths()[(int)type].Length > 1)
        {
            TextureUpdater = new LinearTextureUpdater(content, PrimaryFrames[(int)type], 500, (uint)PrimaryFrames[(int)type].Length);
            LinearTextureUpdater textureUpdater = new LinearTextureUpdater(content, SecondaryFrames[(int)type], 500, (uint)SecondaryFrames[(int)type].Length);
            SetSprite(new TextureUpdaterSprite(textureUpdater));
        }
        else
            SetSprite(new SingleFrameAnimation(content.Load<Texture2D>(SecondaryFrames[(int)type][0])));
    }

    public override bool Update(GameTime gameTime)
    {
        base.Update(gameTime);
        // _Init always sets a sprite, so GetSprite is not null here.
        GetSprite().Update(gameTime);
        return true;
    }

    public override void Draw(SpriteBatch spriteBatch, DisplayWindow displayWindow)
    {
        SharedUtilities.DrawWithTemporaryAnimation(this, GetSprite(), new DrawWindowHandler(DrawBullet), spriteBatch, displayWindow);
        base.Draw(spriteBatch, displayWindow);
    }

    public void DrawBullet(SpriteBatch spriteBatch, DisplayWindow displayWindow)
    {
        base.Draw(spriteBatch, displayWindow);
    }

    public void Progress(int angle)
    {
        // The argument is used as the cost input. The factor is the scaled Average cost multiplied
        // by TurnRate.
        _damageFactor = GameTuning.GetScaledCost(angle, StatKind.Average) * GameTuning.TurnRate;
    }

    public float Progress()
    {
        return _damageFactor;
    }

    public void Selection(int motionStage)
    {
        GetSprite().SetTint(SharedUtilities.GetPaletteColor(motionStage));
    }

    public TexturedUpdatable Selection()
    {
        return GetSprite();
    }

    public TexturedUpdatable GetSprite()
    {
        return _animation;
    }

    public void SetSprite(TexturedUpdatable value)
    {
        _animation = value;
    }

    public static string[][] GetFramePaths()
    {
        return PrimaryFrames;
    }
}
