/*
 * Keeps a player character's energy, coins and equipment, drives its jumps and its hit and death
 * effects, and switches it between dungeon and garden play as it walks over tiles. Movement
 * reaches OnMove, which turns the sprite center into a tile. When the tile changes, MoveToTile
 * records the tile state, toggles the play mode on entering or leaving state 1, and measures the
 * distance to the first unset marker. Energy always passes through SetEnergy, which clamps it,
 * feeds the gain and loss popups, raises help prompts and calls Die below zero. Items and tools
 * sit in two four-slot arrays, and the active one is drawn onto the hero using the static
 * SaveSession's attributes. BinaryWrite and BinaryRead walk the same fields in the same order and
 * must change together.
 */
using System;
using System.IO;
using PlatformanceBase;
using PlatformBase;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TreasureHunt;

/// <summary>
/// Classe de héro représentant un player
/// </summary>
public sealed class Gardener : Hero, IBinaryWritable, IScaleSetter
{
	/// <summary>
	/// Static, so every Gardener instance shares it. Update, SetActiveItemSlot and
	/// SetActiveToolSlot read its attributes when re-rendering the hero, so it must be set before
	/// any of them runs.
	/// </summary>
	public static ObjectData SaveSession;

	/// <summary>
	/// Offset dû au placement de la box de collision sur la figurine
	/// </summary>
	public static Vector2 leftBagOffset = new Vector2(-60f, 540f);
	/// <summary>
	/// AttachTo adds this only when the help mode is not zero and its face argument is true. In
	/// help mode zero, leftBagOffset is used instead, whatever face is.
	/// </summary>
	public static Vector2 rightBagOffset = new Vector2(360f, 0f);
	/// <summary>
	/// BinaryWrite writes this value first. BinaryRead reads that integer and discards it.
	/// </summary>
	private static int s_saveFormatVersion = 0;
	/// <summary>
	/// Draw passes this text as the suffix of the coin and loss popups only. The energy popups get
	/// an empty string.
	/// </summary>
	public static string displayText = StringTable.dsy(2071815314);
	/// <summary>
	/// Static, so one total is shared by all instances. BinaryRead_Traits overwrites the shared
	/// value on every load.
	/// </summary>
	public static int totalDeaths = 0;

	private GardenLevel m_currentScene;
	private int m_coins;
	private int m_collisionWidth;
	private int m_collisionHeight;
	/// <summary>
	/// SetEnergy keeps this value between 0 and GetMaxEnergy(). Update turns an exact 0 into a
	/// death by pushing it below zero.
	/// </summary>
	private double m_energy;
	private SpriteFont m_font;
	private int m_stageLevel;
	private int m_hitCount;
	private int m_deathCount;
	private int m_tileFlipCount;
	private int m_counterL;
	private int m_moveCount;
	private int m_counterR;
	private PlayMode m_playMode;
	private bool m_doJump;
	private bool m_canDoSecondJump;
	private int m_secondJumpDelay;
	private bool m_isDying;
	private ItemContainer m_inventory;
	private ItemContainer m_tileInventory;
	/// <summary>
	/// The index is (int)AttackKind, and only four slots exist, so a kind of 4 or more throws
	/// IndexOutOfRangeException here. GetActiveItem returns null while the active slot is empty.
	/// </summary>
	private AttackController[] m_items;
	private AttackKind m_activeItemSlot;
	/// <summary>
	/// The index is (int)AttackCategory, with the same four-slot limit as m_items.
	/// </summary>
	private AttackController[] m_tools;
	private AttackCategory m_activeToolSlot;
	/// <summary>
	/// SetActiveItemSlot and SetActiveToolSlot raise this with a null sender. It is separate from
	/// the display window's ScrollProcessed event that AttachTo hooks.
	/// </summary>
	private event EventHandler m_scrollProcessed;
	private Movable m_jumpFx;
	private Point m_tilePosition;
	private Point m_previousTilePosition;
	private EHor m_horizontalDirection;
	private EVert m_verticalDirection;
	private EHelpMode m_helpMode;
	/// <summary>
	/// Holds 29 entries. The constructor and both ModeUnlocks save loops depend on that fixed
	/// count.
	/// </summary>
	private HelpFlag[] m_helpFlags;
	/// <summary>
	/// Each popup is fed by signed deltas from SetCoins or SetEnergy, advanced in Update and drawn
	/// in Draw.
	/// </summary>
	private ValueDisplay m_coinDisplay = new ValueDisplay(3, 2, GameTuning.BaseCost, GameTuning.CostStep, GameTuning.BaseOffset, 1f);
	private ValueDisplay m_lossDisplay = new ValueDisplay(1, 0, 3f * GameTuning.BaseCost, GameTuning.CostStep, 0, 1f);
	/// <summary>
	/// The constructor's SetStageLevel(0) replaces this starting value with
	/// GameTuning.GetChainReward(0).
	/// </summary>
	private double m_maxEnergy = 450d;
	/// <summary>
	/// Only its getter and setter touch this field in this class.
	/// </summary>
	private double m_energyDecayInterval = 300000d;
	private ValueDisplay m_energyLostDisplay = new ValueDisplay(GameTuning.StepCount, 0, GameTuning.BaseCost, GameTuning.CostStep, GameTuning.BaseOffset, 1f);
	private ValueDisplay m_energyGainedDisplay = new ValueDisplay(GameTuning.StepCount, 0, GameTuning.BaseCost, GameTuning.CostStep, GameTuning.BaseOffset, 1f);
	/// <summary>
	/// A one-shot flag. SetEnergy clears it after it shows the quarter-energy help, and AttachTo
	/// sets it again for nodes without verbose art.
	/// </summary>
	private bool m_quarterEnergyHelpPending = true;
	private bool m_helpEnabled = true;
	private bool m_canUseBag = true;
	private bool m_quarterEnergyWarned = true;
	private bool m_firstRun = true;
	private int m_baseSpeedLevel = 4;
	private int m_minCoinsForBonus = 1;
	/// <summary>
	/// The value is -1 before the first jump. TestAndHandleJump sets it to 1, OnReparented resets
	/// it to 0 on landing, and TickJump counts it up toward m_maxJumpTicks.
	/// </summary>
	private int m_jumpTicks = -1;
	private int m_maxJumpTicks = 5;
	private float m_speedScale = 1f;
	private float m_jumpScale = 1f;
	private bool m_doubleJumpAllowed = true;
	/// <summary>
	/// Negative because upward speed is negative Y. Both factors are multiplied by JumpSpeed and
	/// the jump scale.
	/// </summary>
	private float m_firstJumpSpeedScale = -1.25f;
	private float m_secondJumpSpeedScale = -0.7f;
	/// <summary>
	/// TickJump applies the second boost once the delay counter exceeds this value, which is on the
	/// 7th tick after the first jump.
	/// </summary>
	private int m_doubleJumpPeriod = 6;
	/// <summary>
	/// A countdown in milliseconds. Update drops the tile inventory each time it falls below zero,
	/// then resets it to 500.
	/// </summary>
	private double m_requestedDisplayCounter = 500d;
	/// <summary>
	/// A value of -1 means no tile has been entered yet. MoveToTile shifts the current state into
	/// the previous one before storing the new state.
	/// </summary>
	private int m_previousTileState = -1;
	private int m_tileState = -1;
	/// <summary>
	/// Stays -1 until MoveToTile measures a distance to an unset marker. The unit is half a tile.
	/// </summary>
	private float m_distance = -1f;
	private float m_previousDistance = -1f;

	/// <summary>
	/// Initialise une nouvelle instance de la classe <see cref="Gardener"/>.
	/// </summary>
	/// <param name="cm">Le content manager de l'application</param>
	/// <param name="name">Le nom du joueur</param>
	/// <param name="bodyAssetName">Le nom du fichier de texture contenant son animation</param>
	public Gardener(ContentManager cm, string name, string bodyAssetName)
		: base(cm, name, bodyAssetName)
	{
		// Cached for MoveToTile, which measures from the bottom-right corner of the collision box.
		m_collisionWidth = base.CollisionTex.Width;
		m_collisionHeight = base.CollisionTex.Height;
		m_font = cm.Load<SpriteFont>(StringTable.dsy(2071794161));
		// Each effect is a hidden Movable whose TextureUpdater cycles the listed frames. Code
		// replays an effect by moving it, resetting its Clock and making it visible.
		string[] frontalJumpNames = { StringTable.dsy(2071842394), StringTable.dsy(2071842417), StringTable.dsy(2071841172), StringTable.dsy(2071841195), StringTable.dsy(2071841230) };
		Movable movableFrontalJump = new Movable(cm, StringTable.dsy(2071841253));
		HeroFxTextureUpdater framesFxUpdater = new HeroFxTextureUpdater(cm, frontalJumpNames, 80, 5, movableFrontalJump, this);
		movableFrontalJump.TextureUpdater = framesFxUpdater;
		movableFrontalJump.Visible = false;
		m_jumpFx = movableFrontalJump;
		string[] frontalHitNames = { StringTable.dsy(2071841253), StringTable.dsy(2071841081), StringTable.dsy(2071841117), StringTable.dsy(2071841137), StringTable.dsy(2071840917) };
		Movable movableFrontalHit = new Movable(cm, StringTable.dsy(2071841253));
		HeroFxTextureUpdater framesFxUpdaterHit = new HeroFxTextureUpdater(cm, frontalHitNames, 45, 5, movableFrontalHit, this);
		movableFrontalHit.TextureUpdater = framesFxUpdaterHit;
		movableFrontalHit.Visible = false;
		CurrentHitFx = movableFrontalHit;
		// The last name is repeated to fill twenty frames, which matches the frame count of 20
		// passed to DeathHelpUpdater.
		string[] frontalDieNames = { StringTable.dsy(2071840937), StringTable.dsy(2071840973), StringTable.dsy(2071840993), StringTable.dsy(2071840773), StringTable.dsy(2071840857), StringTable.dsy(2071840893), StringTable.dsy(2071841681), StringTable.dsy(2071841717), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737), StringTable.dsy(2071841737) };
		Movable movableFrontalDie = new Movable(cm, StringTable.dsy(2071840937));
		DeathHelpUpdater framesFxUpdaterDie = new DeathHelpUpdater(cm, frontalDieNames, 100, 20, movableFrontalDie, this);
		movableFrontalDie.TextureUpdater = framesFxUpdaterDie;
		movableFrontalDie.Visible = false;
		CurrentDieFx = movableFrontalDie;
		// m_inventory is assigned directly here, not through SetInventory, so later SetInventory
		// calls always have an old container to notify.
		m_inventory = new ItemContainer(GameTuning.Reserve);
		SetTileInventory(new ItemContainer(100));
		// SetStageLevel also sets the maximum energy. Current energy stays 0 until ResetEnergy or
		// RespawnAt.
		SetStageLevel(0);
		// Both slot arrays start empty. Update and TryUseItem dereference the active entry, so
		// SetupStartingItems or a load must run before them.
		m_items = new AttackController[4];
		m_activeItemSlot = default(AttackKind);
		m_tools = new AttackController[4];
		m_activeToolSlot = AttackCategory.Sword;
		m_tilePosition = default(Point);
		m_previousTilePosition = default(Point);
		m_helpFlags = new HelpFlag[29];
		HelpPagesScreen.ResetFlags(ref m_helpFlags);
	}

	#region Util Methods

	/// <summary>
	/// Steps to the next EHelpMode by numeric value, for example 0 becomes 1. No wrap or clamp is
	/// applied.
	/// </summary>
	public void AdvanceHelpMode()
	{
		int mode = (int)GetHelpMode();
		SetHelpMode((EHelpMode)(++mode));
	}

	public void RefreshGardenSlots()
	{
		HelpPagesScreen.ResetFlags(ref m_helpFlags);
	}

	public void ClearGardenSlots()
	{
		HelpPagesScreen.MarkSeenFlags(ref m_helpFlags);
	}

	/// <summary>
	/// fullEnergy is also passed as AttachTo's face argument, so a full-energy respawn also uses
	/// rightBagOffset outside help mode zero. With a maximum of 450, a partial respawn leaves 45.
	/// </summary>
	public void RespawnAt(bool fullEnergy)
	{
		bool unused = true;
		AttachTo(GetCurrentScene().GetLeftGate(), unused, fullEnergy);
		if (!fullEnergy)
		{
			ResetEnergyToTenth();
			return;
		}
		ResetEnergy();
	}

	/// <summary>
	/// m_isDying is cleared first so that the next drop below zero can run Die again.
	/// </summary>
	public void ResetEnergy()
	{
		m_isDying = false;
		SetEnergy(GetMaxEnergy());
	}

	public void ResetEnergyToTenth()
	{
		m_isDying = false;
		SetEnergy(GetMaxEnergy() / 10d);
	}

	/// <summary>
	/// The new container takes the old contents and reserved count. SetInventory then notifies the
	/// old container that its source was replaced.
	/// </summary>
	public void ReplaceInventory(int capacity)
	{
		ItemContainer inventory = new ItemContainer(capacity);
		inventory.MergeFrom(GetInventory());
		inventory.SetReservedCount(GetInventory().GetReservedCount());
		SetInventory(inventory);
	}

	/// <summary>
	/// Returns true if any of the four corners of the collision box maps to tile p. A hero
	/// straddling a tile border therefore counts as on several tiles.
	/// </summary>
	public bool IsOnTile(Point p)
	{
		Point worldPosition = base.WorldPosition;
		if (DungeonLevelManager.ToTileCoordinate(worldPosition) == p)
		{
			return true;
		}
		if (DungeonLevelManager.ToTileCoordinate(new Point(worldPosition.X + CollisionTex.Width, worldPosition.Y)) == p)
		{
			return true;
		}
		if (DungeonLevelManager.ToTileCoordinate(new Point(worldPosition.X + CollisionTex.Width, worldPosition.Y + CollisionTex.Height)) == p)
		{
			return true;
		}
		if (DungeonLevelManager.ToTileCoordinate(new Point(worldPosition.X, worldPosition.Y + CollisionTex.Height)) == p)
		{
			return true;
		}
		return false;
	}

	#endregion

	#region Gameplay Realtime Event Methods

	/// <summary>
	/// Places the hit effect 15 pixels left of and 25 above the hero and restarts it. It then
	/// subtracts damage through SetEnergy, which may call Die. The sound is 48 plus the current
	/// millisecond mod 4, so at 537 ms it plays 49.
	/// </summary>
	public void SetScale(float damage)
	{
		Vector2 position = new Vector2((float)(WorldPosition.X - 15), (float)(WorldPosition.Y - 25));
		CurrentHitFx.LocalPosition = position;
		HeroFxTextureUpdater updater = CurrentHitFx.TextureUpdater as HeroFxTextureUpdater;
		updater.Clock = 0;
		CurrentHitFx.Visible = true;
		SetEnergy(GetEnergy() - damage);
		MusicPlayer.Audio.PlaySoundEffect(48 + DateTime.Now.Millisecond % 4);
	}

	/// <summary>
	/// The m_isDying guard makes repeated below-zero SetEnergy calls run this only once, until
	/// ResetEnergy or ResetEnergyToTenth clears it. It increments m_hitCount, spills the inventory
	/// at the hero's position, hides the hero behind the death effect, and stops gravity.
	/// </summary>
	private void Die()
	{
		if (m_isDying)
		{
			return;
		}
		m_isDying = true;
		m_hitCount++;
		MusicPlayer.Audio.PlaySoundEffect(53);
		int magicArgument = 0;
		GetInventory().RenderAll(GetCurrentScene().GetAiController(), new Vector2(WorldPosition.X, WorldPosition.Y), magicArgument);
		Vector2 vec = new Vector2((float)(WorldPosition.X - 15), (float)(WorldPosition.Y - 25));
		CurrentDieFx.LocalPosition = vec;
		DeathHelpUpdater updater = (DeathHelpUpdater)CurrentDieFx.TextureUpdater;
		updater.Clock = 0;
		CurrentDieFx.Visible = true;
		Visible = false;
		GravityPositionUpdater gpu = PositionUpdater as GravityPositionUpdater;
		if (gpu.IsActive)
		{
			gpu.IsActive = false;
		}
		HelpPagesScreen.CheckBeltDamage(this);
	}

	#endregion

	#region Gameplay Request methods

	/// <summary>
	/// With a node at (1000, 200) in help mode zero, the target becomes (940, 740) plus
	/// LabelOffset. The hero is detached, hidden and frozen until the display window finishes
	/// scrolling, and OnScrollProcessed then shows it again. For nodes without verbose art, all
	/// five help flags are set back to true.
	/// </summary>
	public void AttachTo(TreasureChestActor node, bool unused, bool face)
	{
		Vector2 targetNodePosition = node.LocalPosition;
		if (GetHelpMode() == 0)
		{
			targetNodePosition += leftBagOffset;
		}
		else if (face)
		{
			targetNodePosition += rightBagOffset;
		}
		MusicPlayer.Audio.PlaySoundEffect(56);
		if (Parent != null)
		{
			Parent = null;
		}
		LocalPosition = (targetNodePosition + TreasureChestActor.LabelOffset);
		ResetSpeed();
		if (node.UseVerboseArt())
		{
			TreasureChestActor.MarkOpened();
		}
		else
		{
			m_quarterEnergyHelpPending = true;
			m_helpEnabled = true;
			m_canUseBag = true;
			m_quarterEnergyWarned = true;
			m_firstRun = true;
		}
		Visible = false;
		GravityPositionUpdater gpu = PositionUpdater as GravityPositionUpdater;
		if (gpu != null)
		{
			gpu.IsActive = false;
		}
		GetCurrentScene().GetDisplayWindow().ScrollProcessed += OnScrollProcessed;
	}

	/// <summary>
	/// It unsubscribes itself, so each AttachTo shows the hero exactly once after one scroll.
	/// </summary>
	public void OnScrollProcessed(object sender, EventArgs e)
	{
		ResetSpeed();
		Visible = true;
		GravityPositionUpdater gpu = PositionUpdater as GravityPositionUpdater;
		if (gpu != null)
		{
			gpu.IsActive = true;
		}
		GetCurrentScene().GetDisplayWindow().ScrollProcessed -= OnScrollProcessed;
	}

	/// <summary>
	/// Dungeon mode uses the active item and any other mode uses the active tool. The move count
	/// grows only when CanFire allows the attack.
	/// </summary>
	public void TryUseItem(bool slowDown, bool throwSlowerDown)
	{
		if (m_isDying)
		{
			return;
		}
		AttackController attack = GetPlayMode() == PlayMode.Dungeon ? GetActiveItem() : GetActiveTool();
		if (attack.CanFire(throwSlowerDown))
		{
			float speedDivider = 1f;
			bool horizontalDirection = true;
			attack.Apply((ObjectManager)GetCurrentScene().GetBehaviorUpdater(), horizontalDirection, this, Direction, speedDivider, slowDown);
			SetMoveCount(GetMoveCount() + 1);
		}
	}

	/// <summary>
	/// The full-bag help is shown only once per CanUseBag arming. AttachTo arms it again.
	/// </summary>
	public bool CheckBagFull()
	{
		bool full = GetInventory().IsFull();
		if (full && CanUseBag())
		{
			GameplayScreen.ms_displayGardenHelp = EHelpMode.FullBag;
			SetCanUseBag(false);
		}
		return full;
	}

	#endregion

	#region Inherits Class Methods

	/// <summary>
	/// The damage is the other collidable's Progress(). The cast throws InvalidCastException if the
	/// other object does not implement IProgressControl.
	/// </summary>
	public override bool HandleHit(Collidable other)
	{
		SetScale(((IProgressControl)other).Progress());
		return true;
	}

	/// <summary>
	/// Reparenting is refused while gravity is inactive, that is while the hero is hidden after
	/// AttachTo or Die.
	/// </summary>
	public override bool OnPreReparent()
	{
		return base.OnPreReparent() && ((GravityPositionUpdater)base.PositionUpdater).IsActive;
	}

	/// <summary>
	/// Landing on a parent resets the tick count to 0 so EndJumpHold can queue jumps again.
	/// </summary>
	public override void OnReparented()
	{
		base.OnReparented();
		if (Parent != null)
		{
			m_jumpTicks = 0;
		}
	}

	public override void HandleEntry(float horizontal, float vertical, float inactive)
	{
		horizontal *= GetSpeedScale();
		base.HandleEntry(horizontal, vertical, inactive);
	}

	/// <summary>
	/// Acts only when the hero is not rising (SpeedY &gt;= 0). With JumpSpeed 10 and scale 1, a
	/// single-jump setup adds -17. With double jump, it adds -12.5 now and TickJump adds -7 later,
	/// for -19.5 unless the boost is cancelled.
	/// </summary>
	public override bool TestAndHandleJump()
	{
		GravityPositionUpdater gpu = (GravityPositionUpdater)PositionUpdater;
		if (gpu.Speed.Y >= 0)
		{
			if (!m_doubleJumpAllowed)
			{
				gpu.SpeedY += -1.7f * JumpSpeed * GetJumpScale();
			}
			else
			{
				m_canDoSecondJump = true;
				gpu.SpeedY += m_firstJumpSpeedScale * JumpSpeed * GetJumpScale();
			}
			m_doJump = false;
			m_jumpTicks = 1;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Called per tick. A jump queued by EndJumpHold assigns SpeedY instead of adding to it, and
	/// cancels the pending second boost. With a maximum of 5, queued jumps at ticks 2 to 4 play
	/// sound 46 and tick 5 plays 47, after which EndJumpHold stops queuing.
	/// </summary>
	public void TickJump()
	{
		if (m_doubleJumpAllowed && m_canDoSecondJump)
		{
			m_secondJumpDelay++;
			if (m_secondJumpDelay > m_doubleJumpPeriod)
			{
				GravityPositionUpdater gpu = (GravityPositionUpdater)PositionUpdater;
				gpu.SpeedY += m_secondJumpSpeedScale * JumpSpeed * GetJumpScale();
				m_canDoSecondJump = false;
				m_secondJumpDelay = 0;
			}
		}
		if (m_doJump)
		{
			if (m_doubleJumpAllowed) // cancel second jump
			{
				m_canDoSecondJump = false;
				m_secondJumpDelay = 0;
			}
			m_jumpTicks++;
			if (m_jumpTicks < GetMaxJumpTicks())
			{
				MusicPlayer.Audio.PlaySoundEffect(46);
			}
			else
			{
				MusicPlayer.Audio.PlaySoundEffect(47);
			}
			m_doJump = false;
			GravityPositionUpdater gpu = (GravityPositionUpdater)PositionUpdater;
			gpu.SpeedY = -1.7f * JumpSpeed * GetJumpScale();
			// request start jump animation
			Vector2 vector = new Vector2((float)(WorldPosition.X - 15), (float)(WorldPosition.Y - 25));
			m_jumpFx.LocalPosition = vector;
			HeroFxTextureUpdater updater = m_jumpFx.TextureUpdater as HeroFxTextureUpdater;
			updater.Clock = 0;
			m_jumpFx.Visible = true;
		}
	}

	/// <summary>
	/// Queues another jump only while ticks remain. It also drops any pending second boost so the
	/// two never stack.
	/// </summary>
	public void EndJumpHold()
	{
		if (m_jumpTicks < GetMaxJumpTicks() && !m_doJump)
		{
			m_doJump = true;
		}
		if (m_doubleJumpAllowed && m_canDoSecondJump)
		{
			m_canDoSecondJump = false;
			m_secondJumpDelay = 0;
		}
	}

	/// <summary>
	/// If the hero's render target lost its content, the active item's layout is drawn again before
	/// the base update.
	/// </summary>
	public override bool Update(GameTime gameTime)
	{
		HeroAnimator htu = (HeroAnimator)TextureUpdater;
		if (htu.GetRenderTargets()[0].IsContentLost)
		{
			ServiceLocator.GetSpriteRenderer().RenderLayout(ref htu, GetActiveItem().GetSequence(), SaveSession.GetAttributes(), 0);
		}
		base.Update(gameTime);
		double elapsedMs = gameTime.ElapsedGameTime.TotalMilliseconds;
		// Regeneration runs only on tiles whose state is 1 or lower. The gain is max energy times
		// MaxSpread divided by (stage + 1), so stage 2 regenerates a third as fast as stage 0.
		if (GetTileState() <= 1)
		{
			SetEnergy(GetEnergy() + GetMaxEnergy() * GameTuning.MaxSpread / (GetStageLevel() + 1));
			if (GetEnergy() < GetMaxEnergy())
			{
				MusicPlayer.Audio.PlaySoundEffect(64);
			}
		}
		// Pushing below zero makes SetEnergy clamp to 0 and call Die. Reaching exactly 0 by any
		// path therefore kills the hero on the next update.
		if (GetEnergy() == 0d)
		{
			SetEnergy(-9.999999747378752e-06);
		}
		m_energyLostDisplay.UpdateTime(gameTime);
		m_energyGainedDisplay.UpdateTime(gameTime);
		m_lossDisplay.UpdateTime(gameTime);
		m_coinDisplay.UpdateTime(gameTime);
		AttackController attack = GetPlayMode() == PlayMode.Dungeon ? GetActiveItem() : GetActiveTool();
		attack.Update(gameTime);
		((Drawable)m_jumpFx).Update(gameTime);
		((Drawable)CurrentHitFx).Update(gameTime);
		((Drawable)CurrentDieFx).Update(gameTime);
		// While the tile inventory holds anything, it is dropped every 500 ms of game time, offset
		// -5 when facing left and 5 otherwise.
		if (GetTileInventory().GetUsedCount() != 0)
		{
			if (m_requestedDisplayCounter < 0d)
			{
				Point position = WorldPosition;
				int horDir = (Hor == EHor.Left) ? -5 : 5;
				GetTileInventory().RenderAll(GetCurrentScene().GetAiController(), new Vector2(position.X, position.Y), horDir);
				m_requestedDisplayCounter = 500d;
			}
			else
			{
				m_requestedDisplayCounter -= elapsedMs;
			}
		}
		return true;
	}

	public override void OnMove()
	{
		base.OnMove();
		DungeonLevelManager levelManager = (DungeonLevelManager)GetCurrentScene().CurrentBankManager;
		// The tile is taken from the center of the sprite rectangle, not from the collision
		// corners that IsOnTile uses.
		Point heroPosition = new Point(OffsetedSpriteRectangle.X + (OffsetedSpriteRectangle.Width / 2), OffsetedSpriteRectangle.Y + (OffsetedSpriteRectangle.Height / 2));
		levelManager.AdvanceTileState(heroPosition);
		Point point = DungeonLevelManager.ToTileCoordinate(heroPosition);
		if (point != GetTilePosition())
		{
			MoveToTile(point);
			HelpPagesScreen.CheckGardenProgress(this);
		}
	}

	public override void Draw(SpriteBatch spriteBatch, DisplayWindow displayWindow)
	{
		base.Draw(spriteBatch, displayWindow);
		((Drawable)m_jumpFx).Draw(spriteBatch, displayWindow);
		((Drawable)CurrentHitFx).Draw(spriteBatch, displayWindow);
		((Drawable)CurrentDieFx).Draw(spriteBatch, displayWindow);
		// All four popups are anchored on the sprite center. Only the coin and loss popups carry
		// displayText.
		m_energyGainedDisplay.Draw(displayWindow, spriteBatch, m_font, new Color(192, 254, 252), OffsetedSpriteRectangle.Center, string.Empty);
		m_energyLostDisplay.Draw(displayWindow, spriteBatch, m_font, Color.Red, OffsetedSpriteRectangle.Center, string.Empty);
		m_coinDisplay.Draw(displayWindow, spriteBatch, m_font, Color.Green, OffsetedSpriteRectangle.Center, displayText);
		m_lossDisplay.Draw(displayWindow, spriteBatch, m_font, Color.Orange, OffsetedSpriteRectangle.Center, displayText);
	}

	#endregion

	#region low level serialization

	/// <summary>
	/// The field order is version, inventory, items, tools, coins, stage level, session, bonus
	/// threshold, help flags, then traits. BinaryRead must mirror it exactly.
	/// </summary>
	public void BinaryWrite(BinaryWriter writer)
	{
		writer.Write(s_saveFormatVersion); // format version
		GetInventory().BinaryWrite(writer);
		BinaryWrite_Inventory(writer);
		BinaryWrite_Quickbar(writer);
		writer.Write(GetCoins());
		writer.Write(GetStageLevel());
		GetSaveSession().BinaryWrite(writer);
		writer.Write(GetMinCoinsForBonus());
		BinaryWrite_ModeUnlocks(writer);
		BinaryWrite_Traits(writer);
	}

	public void BinaryRead(BinaryReader reader)
	{
		// The format version is consumed but not checked.
		reader.ReadInt32();
		SetInventory(new ItemContainer());
		GetInventory().BinaryRead(reader);
		BinaryRead_Inventory(reader);
		BinaryRead_Quickbar(reader);
		SetCoins(reader.ReadInt32());
		// SetStageLevel also recomputes the maximum energy from the loaded level.
		SetStageLevel(reader.ReadInt32());
		SetSaveSession(default(ObjectData));
		SaveSession.BinaryRead(reader);
		SetMinCoinsForBonus(reader.ReadInt32());
		BinaryRead_ModeUnlocks(reader);
		BinaryRead_Traits(reader);
	}

	#endregion

	#region Gameplay Save/Load methods

	/// <summary>
	/// Only filled slots are written, preceded by their count. The reader therefore places each
	/// item by its own kind, not by its position in the stream.
	/// </summary>
	private void BinaryWrite_Inventory(BinaryWriter writer)
	{
		writer.Write((int)m_activeItemSlot);
		int categoryInventoryCount = 0;
		for (int i = 0; i < 4; i++)
		{
			if (m_items[i] != null)
			{
				categoryInventoryCount++;
			}
		}
		writer.Write(categoryInventoryCount);
		for (int j = 0; j < 4; j++)
		{
			if (m_items[j] != null)
			{
				m_items[j].BinaryWrite(writer);
			}
		}
	}

	/// <summary>
	/// Slots missing from the stream keep whatever they already held. RebuildItems then rescans the
	/// inventory.
	/// </summary>
	private void BinaryRead_Inventory(BinaryReader reader)
	{
		m_activeItemSlot = (AttackKind)reader.ReadInt32();
		int readInventoryCount = reader.ReadInt32();
		for (int i = 0; i < readInventoryCount; i++)
		{
			AttackController item = new AttackController();
			item.BinaryRead(reader);
			m_items[(int)item.GetKind()] = item;
		}
		RebuildItems();
	}

	/// <summary>
	/// Scans the first GetCounts()[2] cards and, for any with a nonzero sequence category, puts it
	/// in the slot given by the sequence's attack kind. BinaryRead_Inventory placed items by
	/// GetKind instead.
	/// </summary>
	private void RebuildItems()
	{
		for (int i = 0; i < GetInventory().GetCounts()[2]; i++)
		{
			AttackController item = GetInventory().GetCards()[i];
			if (item.GetSequence().GetCategory() != 0)
			{
				m_items[(int)item.GetSequence().GetAttackKind()] = item;
			}
		}
	}

	/// <summary>
	/// Uses the same layout as BinaryWrite_Inventory, keyed by category.
	/// </summary>
	private void BinaryWrite_Quickbar(BinaryWriter writer)
	{
		writer.Write((int)m_activeToolSlot);
		int categoryQuickCount = 0;
		for (int i = 0; i < 4; i++)
		{
			if (m_tools[i] != null)
			{
				categoryQuickCount++;
			}
		}
		writer.Write(categoryQuickCount);
		for (int j = 0; j < 4; j++)
		{
			if (m_tools[j] != null)
			{
				m_tools[j].BinaryWrite(writer);
			}
		}
	}

	private void BinaryRead_Quickbar(BinaryReader reader)
	{
		m_activeToolSlot = (AttackCategory)reader.ReadInt32();
		int invCount = reader.ReadInt32();
		for (int i = 0; i < invCount; i++)
		{
			AttackController tool = new AttackController();
			tool.BinaryRead(reader);
			m_tools[(int)tool.GetCategory()] = tool;
		}
		RebuildTools();
	}

	/// <summary>
	/// Like RebuildItems, but it scans the first GetCounts()[6] reserve cards and indexes by the
	/// tool's category.
	/// </summary>
	private void RebuildTools()
	{
		for (int i = 0; i < GetInventory().GetCounts()[6]; i++)
		{
			AttackController tool = GetInventory().GetReserveCards()[i];
			if (tool.GetSequence().GetCategory() != 0)
			{
				m_tools[(int)tool.GetCategory()] = tool;
			}
		}
	}

	/// <summary>
	/// Writes the help mode followed by exactly 29 flags as integers.
	/// </summary>
	private void BinaryWrite_ModeUnlocks(BinaryWriter writer)
	{
		writer.Write((int)GetHelpMode());
		for (int i = 0; i < 29; i++)
		{
			writer.Write((int)m_helpFlags[i]);
		}
	}

	private void BinaryRead_ModeUnlocks(BinaryReader reader)
	{
		m_helpMode = (EHelpMode)reader.ReadInt32();
		for (int i = 0; i < 29; i++)
		{
			m_helpFlags[i] = (HelpFlag)reader.ReadInt32();
		}
	}

	/// <summary>
	/// Play time is written as a long, so the reader uses ReadInt64 before the seven integers.
	/// </summary>
	private void BinaryWrite_Traits(BinaryWriter writer)
	{
		writer.Write(GetPlayTime());
		writer.Write(m_hitCount);
		writer.Write(m_deathCount);
		writer.Write(totalDeaths);
		writer.Write(m_tileFlipCount);
		writer.Write(m_counterL);
		writer.Write(m_moveCount);
		writer.Write(m_counterR);
	}

	private void BinaryRead_Traits(BinaryReader reader)
	{
		SetPlayTime(reader.ReadInt64());
		m_hitCount = reader.ReadInt32();
		m_deathCount = reader.ReadInt32();
		totalDeaths = reader.ReadInt32();
		m_tileFlipCount = reader.ReadInt32();
		m_counterL = reader.ReadInt32();
		m_moveCount = reader.ReadInt32();
		m_counterR = reader.ReadInt32();
	}

	/// <summary>
	/// Starts at 1 and adds one per filled item slot and per filled tool slot. Two items and two
	/// tools give 5.
	/// </summary>
	private void UpdateReservedCount()
	{
		int count = 1;
		for (int i = 0; i < 4; i++)
		{
			if (m_items[i] != null)
			{
				count++;
			}
			if (m_tools[i] != null)
			{
				count++;
			}
		}
		GetInventory().SetReservedCount(count);
	}

	#endregion

	/// <summary>
	/// Default save
	/// </summary>
	public void SaveGame()
	{
		// Only hands this hero to the session object. No binary data is written here.
		SaveSession.AssignOwner(this);
	}

	#region Gameplay Count Methods

	public int CountFilledItemSlots()
	{
		int count = 0;
		for (int i = 0; i < 4; i++)
		{
			if (m_items[i] != null)
			{
				count++;
			}
		}
		return count;
	}

	public double GetMaxEnergy()
	{
		return m_maxEnergy;
	}

	public void SetMaxEnergy(double value)
	{
		m_maxEnergy = value;
	}

	public double GetEnergyDecayInterval()
	{
		return m_energyDecayInterval;
	}

	public void SetEnergyDecayInterval(double value)
	{
		m_energyDecayInterval = value;
	}

	public double GetEnergy()
	{
		return m_energy;
	}

	/// <summary>
	/// The delta compares truncated integers, so 10.9 to 10.2 shows nothing while 10.2 to 9.8 shows
	/// -1. With a maximum of 450, the gem help needs energy at or below 225 and the quarter help
	/// needs energy above 0 and at or below 112.5. Both prompts also require a tile state of 2 or
	/// more.
	/// </summary>
	public void SetEnergy(double value)
	{
		double previous = m_energy;
		m_energy = value;
		if (m_energy < 0d)
		{
			m_energy = 0d;
			Die();
		}
		else if (m_energy > GetMaxEnergy())
		{
			m_energy = GetMaxEnergy();
		}
		int delta = (int)m_energy - (int)previous;
		if (delta < 0)
		{
			m_energyLostDisplay.Add(delta);
		}
		else if (delta > 0)
		{
			m_energyGainedDisplay.Add(delta);
		}
		if (IsHelpEnabled() && m_energy <= GetMaxEnergy() / 2d && GetInventory().GetCounts()[4] != 0 && GetTileState() >= 2)
		{
			GameplayScreen.ms_displayGardenHelp = EHelpMode.Gem;
			SetHelpEnabled(false);
		}
		if (m_quarterEnergyHelpPending && m_energy > 0d && m_energy <= GetMaxEnergy() / 4d && GetTileState() >= 2)
		{
			GameplayScreen.ms_displayGardenHelp = EHelpMode.QuarterEnergy;
			m_quarterEnergyHelpPending = false;
		}
	}

	#endregion

	#region Gameplay Inventory Methods

	public ItemContainer GetInventory()
	{
		return m_inventory;
	}

	/// <summary>
	/// Notifies the current container before replacing it, so m_inventory must not be null at this
	/// point.
	/// </summary>
	public void SetInventory(ItemContainer value)
	{
		GetInventory().RaiseSourceChanged(value);
		m_inventory = value;
	}

	public ItemContainer GetTileInventory()
	{
		return m_tileInventory;
	}

	public void SetTileInventory(ItemContainer value)
	{
		m_tileInventory = value;
	}

	/// <summary>
	/// The occupancy test uses the sequence's attack kind, while the slot that is demoted and
	/// written is chosen by GetKind. An item in the active slot is promoted through
	/// SetActiveItemSlot. Any other item only triggers a cleared event.
	/// </summary>
	public void EquipItem(AttackController item)
	{
		if (HasItem(item.GetSequence().GetAttackKind()))
		{
			m_items[(int)item.GetKind()].GetSequence().SetValue(Category.None);
		}
		m_items[(int)item.GetKind()] = item;
		item.GetSequence().SetValue(Category.Owned);
		if (item.GetKind() == GetActiveItemSlot())
		{
			SetActiveItemSlot(item.GetKind());
		}
		else
		{
			GetInventory().RaiseCleared();
		}
		UpdateReservedCount();
	}

	public AttackController GetActiveItem()
	{
		return m_items[(int)m_activeItemSlot];
	}

	public AttackKind GetActiveItemSlot()
	{
		return m_activeItemSlot;
	}

	/// <summary>
	/// The new slot must already hold an item because it is dereferenced. The previous item drops
	/// to Owned and the new one becomes Equipped, but the hero is re-rendered only in dungeon mode.
	/// </summary>
	public void SetActiveItemSlot(AttackKind slot)
	{
		if (m_items[(int)GetActiveItemSlot()] != null)
		{
			m_items[(int)GetActiveItemSlot()].GetSequence().SetValue(Category.Owned);
		}
		m_activeItemSlot = slot;
		m_items[(int)GetActiveItemSlot()].GetSequence().SetValue(Category.Equipped);
		HeroAnimator htu = (HeroAnimator)TextureUpdater;
		if (htu != null && GetPlayMode() == PlayMode.Dungeon)
		{
			ServiceLocator.GetSpriteRenderer().RenderLayout(ref htu, GetActiveItem().GetSequence(), SaveSession.GetAttributes(), 0);
		}
		if (m_scrollProcessed != null)
		{
			m_scrollProcessed(null, EventArgs.Empty);
		}
		GetInventory().RaiseCleared();
	}

	public bool HasItem(AttackKind kind)
	{
		return !(m_items[(int)kind] == null);
	}

	public AttackController GetItem(AttackKind kind)
	{
		return m_items[(int)kind];
	}

	/// <summary>
	/// Mirrors EquipItem, keyed by AttackCategory.
	/// </summary>
	public void EquipTool(AttackController tool)
	{
		if (HasTool(tool.GetCategory()))
		{
			m_tools[(int)tool.GetCategory()].GetSequence().SetValue(Category.None);
		}
		m_tools[(int)tool.GetCategory()] = tool;
		tool.GetSequence().SetValue(Category.Owned);
		if (tool.GetCategory() == GetActiveToolSlot())
		{
			SetActiveToolSlot(tool.GetCategory());
		}
		else
		{
			GetInventory().RaiseCleared();
		}
		UpdateReservedCount();
	}

	public AttackController GetActiveTool()
	{
		return m_tools[(int)m_activeToolSlot];
	}

	public AttackCategory GetActiveToolSlot()
	{
		return m_activeToolSlot;
	}

	/// <summary>
	/// Mirrors SetActiveItemSlot but re-renders only in garden mode.
	/// </summary>
	public void SetActiveToolSlot(AttackCategory slot)
	{
		if (m_tools[(int)GetActiveToolSlot()] != null)
		{
			m_tools[(int)GetActiveToolSlot()].GetSequence().SetValue(Category.Owned);
		}
		m_activeToolSlot = slot;
		m_tools[(int)GetActiveToolSlot()].GetSequence().SetValue(Category.Equipped);
		HeroAnimator htu = (HeroAnimator)TextureUpdater;
		if (htu != null && GetPlayMode() == PlayMode.Garden)
		{
			ServiceLocator.GetSpriteRenderer().RenderLayout(ref htu, GetActiveTool().GetSequence(), SaveSession.GetAttributes(), 0);
		}
		if (m_scrollProcessed != null)
		{
			m_scrollProcessed(null, EventArgs.Empty);
		}
		GetInventory().RaiseCleared();
	}

	public bool HasTool(AttackCategory category)
	{
		return !(m_tools[(int)category] == null);
	}

	public AttackController GetTool(AttackCategory category)
	{
		return m_tools[(int)category];
	}

	public void SetupStartingItems()
	{
		bool reserve = false;
		// The weapon's kind is 14 plus the first BlocksOrder entry. Because the active tool slot
		// starts as Sword, EquipTool already activates the weapon, and the following call repeats
		// that.
		AttackController weapon = MenuActions.CreateItem((AttackKind)(14 + GameConfig.BlocksOrder[0]));
		weapon.SetCategory(AttackCategory.Sword);
		GetInventory().TryAddCardToReserveChecked(weapon, reserve);
		weapon.SetCategory(AttackCategory.Sword);
		EquipTool(weapon);
		SetActiveToolSlot(AttackCategory.Sword);
		// Kind 13 goes to the Fire slot. That slot is not active, so EquipTool only raises a
		// cleared event.
		AttackController tool = MenuActions.CreateItem((AttackKind)13);
		GetInventory().TryAddCardToReserveChecked(tool, reserve);
		tool.SetCategory(AttackCategory.Fire);
		EquipTool(tool);
	}

	#endregion

	#region Accessors

	public static ObjectData GetSaveSession()
	{
		return SaveSession;
	}

	public static void SetSaveSession(ObjectData value)
	{
		SaveSession = value;
	}

	public bool IsJetPackAllowed()
	{
		// Throws InvalidCastException unless the position updater is a GravityJetPositionUpdater.
		GravityJetPositionUpdater updater = (GravityJetPositionUpdater)PositionUpdater;
		return updater.IsJetPackAllowed;
	}

	public void SetJetPackAllowed(bool value)
	{
		GravityJetPositionUpdater updater = (GravityJetPositionUpdater)PositionUpdater;
		updater.IsJetPackAllowed = value;
	}

	public GardenLevel GetCurrentScene()
	{
		return m_currentScene;
	}

	public void SetCurrentScene(GardenLevel value)
	{
		m_currentScene = value;
	}

	public int GetMaxJumpTicks()
	{
		return m_maxJumpTicks;
	}

	public void SetMaxJumpTicks(int value)
	{
		m_maxJumpTicks = value;
	}

	public int GetCoins()
	{
		return m_coins;
	}

	/// <summary>
	/// Sound 59 plays only on an increase. Going from 10 to 13 shows +3 and adds 3 to the tile flip
	/// count, while a drop only feeds the loss popup.
	/// </summary>
	public void SetCoins(int value)
	{
		int previous = m_coins;
		if (value > m_coins)
		{
			MusicPlayer.Audio.PlaySoundEffect(59);
		}
		m_coins = value;
		int delta = m_coins - previous;
		if (delta < 0)
		{
			m_lossDisplay.Add(delta);
			return;
		}
		if (delta > 0)
		{
			m_coinDisplay.Add(delta);
			SetTileFlipCount(GetTileFlipCount() + delta);
		}
	}

	public int GetMinCoinsForBonus()
	{
		return m_minCoinsForBonus;
	}

	public void SetMinCoinsForBonus(int value)
	{
		m_minCoinsForBonus = value;
	}

	public int GetStageLevel()
	{
		return m_stageLevel;
	}

	/// <summary>
	/// Current energy is not clamped to the new maximum until the next SetEnergy call.
	/// </summary>
	public void SetStageLevel(int value)
	{
		m_stageLevel = value;
		SetMaxEnergy(GameTuning.GetChainReward(m_stageLevel));
	}

	public int GetBaseSpeedLevel()
	{
		return m_baseSpeedLevel;
	}

	public string GetSaveName()
	{
		return SaveSession.GetLabel();
	}

	public float GetSpeedScale()
	{
		return m_speedScale;
	}

	public void SetSpeedScale(float value)
	{
		m_speedScale = value;
	}

	public float GetJumpScale()
	{
		return m_jumpScale;
	}

	public void SetJumpScale(float value)
	{
		m_jumpScale = value;
	}

	public Point GetTilePosition()
	{
		return m_tilePosition;
	}

	/// <summary>
	/// The tile indices must be valid for GameDataStorage.BinaryState.tiles. Entering or leaving
	/// state 1 toggles the mode, so 2 to 1 and 1 to 3 both toggle while 0 to 2 does not. A higher
	/// state also raises MinCoinsForBonus.
	/// </summary>
	private void MoveToTile(Point tile)
	{
		if (tile == GetTilePosition())
		{
			return;
		}
		m_previousTilePosition = m_tilePosition;
		m_tilePosition = tile;
		int state = GameDataStorage.BinaryState.tiles[m_tilePosition.X][m_tilePosition.Y].GetMinValue();
		m_previousTileState = m_tileState;
		m_tileState = state;
		if (GetTileState() != GetPreviousTileState())
		{
			if (GetTileState() > GetMinCoinsForBonus())
			{
				SetMinCoinsForBonus(GetTileState());
			}
			if (GetTileState() == 1 || GetPreviousTileState() == 1)
			{
				TogglePlayMode();
			}
		}
		m_horizontalDirection = default(EHor);
		m_verticalDirection = default(EVert);
		// The distance is measured from the collision box's bottom-right corner to the marker's
		// center, in half tiles. With a tile size of 64, a 128-pixel gap gives 4.
		if (GardenLevel.GetFirstUnsetIndex() != -1)
		{
			Point marker = GardenLevel.GetMarkers()[GardenLevel.GetFirstUnsetIndex()];
			Vector2 markerCenter = new Vector2((marker.X + 0.5f) * DungeonLevelManager.TileSize, (marker.Y + 0.5f) * DungeonLevelManager.TileSize);
			Point worldPosition = WorldPosition;
			Vector2 heroCorner = new Vector2((float)(worldPosition.X + m_collisionWidth), (float)(worldPosition.Y + m_collisionHeight));
			float dx = heroCorner.X - markerCenter.X;
			float dy = heroCorner.Y - markerCenter.Y;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy);
			m_previousDistance = m_distance;
			m_distance = distance * 2f / DungeonLevelManager.TileSize;
			UpdateDirections(dx, dy);
		}
	}

	/// <summary>
	/// dx and dy run from marker to hero, so a positive dx gives Left, pointing back toward the
	/// marker. Within the 10-pixel dead zone the value keeps the default that MoveToTile just set.
	/// For example, dx 25 gives Left while dy -5 leaves the vertical direction unchanged.
	/// </summary>
	private void UpdateDirections(float dx, float dy)
	{
		if (dx > 10f)
		{
			m_horizontalDirection = EHor.Left;
		}
		else if (dx < -10f)
		{
			m_horizontalDirection = EHor.Right;
		}
		if (dy > 10f)
		{
			m_verticalDirection = EVert.Up;
			return;
		}
		if (dy < -10f)
		{
			m_verticalDirection = EVert.Down;
		}
	}

	/// <summary>
	/// The mode is assigned before re-equipping so that the SetActive*Slot render check sees the
	/// new mode. The active tool or item must exist, because it is equipped again.
	/// </summary>
	private void TogglePlayMode()
	{
		if (GetPlayMode() == PlayMode.Dungeon)
		{
			m_playMode = PlayMode.Garden;
			EquipTool(GetActiveTool());
			MusicPlayer.PlayFinalTrack();
			GameplayScreen.ms_displayGardenHelp = EHelpMode.Garden;
			GardenLevel.CountTiles();
		}
		else
		{
			m_playMode = PlayMode.Dungeon;
			EquipItem(GetActiveItem());
			MusicPlayer.Audio.StopMusic();
		}
		MusicPlayer.Audio.PlaySoundEffect(54);
	}

	public Point GetPreviousTilePosition()
	{
		return m_previousTilePosition;
	}

	public int GetPreviousTileState()
	{
		return m_previousTileState;
	}

	public int GetTileState()
	{
		return m_tileState;
	}

	public float GetPreviousDistance()
	{
		return m_previousDistance;
	}

	public float GetDistance()
	{
		return m_distance;
	}

	public EHor GetHorizontalDirection()
	{
		return m_horizontalDirection;
	}

	public EVert GetVerticalDirection()
	{
		return m_verticalDirection;
	}

	public PlayMode GetPlayMode()
	{
		return m_playMode;
	}

	public ValueDisplay GetCoinDisplay()
	{
		return m_coinDisplay;
	}

	public ValueDisplay GetLossDisplay()
	{
		return m_lossDisplay;
	}

	/// <summary>
	/// Returns the help-flag array itself, so any change a caller makes persists and is saved.
	/// </summary>
	public HelpFlag[] GetTileStates()
	{
		return m_helpFlags;
	}

	public EHelpMode GetHelpMode()
	{
		return m_helpMode;
	}

	public void SetHelpMode(EHelpMode value)
	{
		m_helpMode = value;
	}

	public bool IsHelpEnabled()
	{
		return m_helpEnabled;
	}

	public void SetHelpEnabled(bool value)
	{
		m_helpEnabled = value;
	}

	public bool IsQuarterEnergyWarned()
	{
		return m_quarterEnergyWarned;
	}

	public void SetQuarterEnergyWarned(bool value)
	{
		m_quarterEnergyWarned = value;
	}

	public bool IsFirstRun()
	{
		return m_firstRun;
	}

	public void SetFirstRun(bool value)
	{
		m_firstRun = value;
	}

	public bool CanUseBag()
	{
		return m_canUseBag;
	}

	public void SetCanUseBag(bool value)
	{
		m_canUseBag = value;
	}

	/// <summary>
	/// Play time lives in the static Time class, not in this instance.
	/// </summary>
	public long GetPlayTime()
	{
		return Time.GetTotalPlayedTime();
	}

	public void SetPlayTime(long value)
	{
		Time.Set(value);
	}

	public int GetHitCount()
	{
		return m_hitCount;
	}

	public void SetHitCount(int value)
	{
		m_hitCount = value;
	}

	public int GetDeathCount()
	{
		return m_deathCount;
	}

	public void SetDeathCount(int value)
	{
		m_deathCount = value;
	}

	public static int GetTotalDeaths()
	{
		return totalDeaths;
	}

	public static void SetTotalDeaths(int value)
	{
		totalDeaths = value;
	}

	public int GetTileFlipCount()
	{
		return m_tileFlipCount;
	}

	public void SetTileFlipCount(int value)
	{
		m_tileFlipCount = value;
	}

	public int GetCounterL()
	{
		return m_counterL;
	}

	public void SetCounterL(int value)
	{
		m_counterL = value;
	}

	public int GetMoveCount()
	{
		return m_moveCount;
	}

	public void SetMoveCount(int value)
	{
		m_moveCount = value;
	}

	public int GetCounterR()
	{
		return m_counterR;
	}

	public void SetCounterR(int value)
	{
		m_counterR = value;
	}

	/// <summary>
	/// Handlers added here run whenever the active item or tool slot changes.
	/// </summary>
	public void AddScrollProcessed(EventHandler handler)
	{
		m_scrollProcessed += handler;
	}

	public void RemoveScrollProcessed(EventHandler handler)
	{
		m_scrollProcessed -= handler;
	}

	#endregion
}
