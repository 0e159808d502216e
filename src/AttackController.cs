/*
 * Controls one attack: it holds a stats object, a countdown timer in milliseconds and a busy flag,
 * decides whether the attack may fire, places its effect at an offset from the attacker's
 * collider, and serializes itself. Apply spends one level and starts a cooldown. Update drains the
 * timer, and when it runs out with no levels left and a positive value it calls Start. Start marks
 * the controller busy for the stats' damage value in milliseconds and plays a sound. When that
 * busy period ends, Update refills the level to its maximum.
 */
using System.IO;
using Microsoft.Xna.Framework;
using System.ComponentModel.Design;
using Base;
using PlatformBase;

public sealed class AttackController : IBinaryWritable
{
    /// <summary>
    /// Written as the leading int of each record; BinaryRead reads and discards it.
    /// </summary>
    private static int version;
    private AttackKind kind;
    private AttackCategory category;
    private IPlayerStats sequence;
    /// <summary>
    /// Milliseconds remaining; serves both as the cooldown set by Apply and as the length of the
    /// busy phase set by Start.
    /// </summary>
    private double timer;
    private bool busy;

    /// <summary>
    /// Per-kind adjustments for horizontal facing, indexed by the kind's integer value;
    /// GetEffectPosition clamps indices above 4 to the last entry. The other four arrays play the
    /// same role for each diagonal facing.
    /// </summary>
    private Vector2[] sideOffsets = new Vector2[]
    {
		new Vector2(0f, -1f),
		new Vector2(0f, 0f),
		new Vector2(0f, 1f),
		new Vector2(0f, -4f),
		new Vector2(0f, -3f)
	};

    private Vector2[] upRightOffsets = new Vector2[]
    {
		new Vector2(-1f, 0f),
		new Vector2(0f, 0f),
		new Vector2(1f, 0f),
		new Vector2(-4f, 0f),
		new Vector2(-3f, 0f)
	};

    private Vector2[] upLeftOffsets = new Vector2[]
    {
		new Vector2(0f, 0f),
		new Vector2(0f, 0f),
		new Vector2(0f, 0f),
		new Vector2(-6f, 0f),
		new Vector2(-2f, 0f)
	};

    private Vector2[] downRightOffsets = new Vector2[]
    {
		new Vector2(-1f, 0f),
		new Vector2(0f, 0f),
		new Vector2(-1f, 0f),
		new Vector2(-6f, 0f),
		new Vector2(-2f, 0f)
	};

    private Vector2[] downLeftOffsets = new Vector2[]
    {
		new Vector2(0f, 0f),
		new Vector2(0f, 0f),
		new Vector2(2f, 0f),
		new Vector2(-4f, 0f),
		new Vector2(0f, 0f)
	};

    /// <summary>
    /// Leaves the stats null, so SetSequence or BinaryRead must supply them before CanFire, Apply,
    /// Update or Start is called.
    /// </summary>
    public AttackController()
    {
        this.kind = AttackKind.None;
        this.category = AttackCategory.None;
        this.sequence = null;
    }
    public AttackController(IPlayerStats _sequence)
    {
        this.sideOffsets = new Vector2[]
		{
			new Vector2(0f, -1f),
			new Vector2(0f, 0f),
			new Vector2(0f, 1f),
			new Vector2(0f, -4f),
			new Vector2(0f, -3f)
		};
        this.upRightOffsets = new Vector2[]
		{
			new Vector2(-1f, 0f),
			new Vector2(0f, 0f),
			new Vector2(1f, 0f),
			new Vector2(-4f, 0f),
			new Vector2(-3f, 0f)
		};
        this.upLeftOffsets = new Vector2[]
		{
			new Vector2(0f, 0f),
			new Vector2(0f, 0f),
			new Vector2(0f, 0f),
			new Vector2(-6f, 0f),
			new Vector2(-2f, 0f)
		};
        this.downRightOffsets = new Vector2[]
		{
			new Vector2(-1f, 0f),
			new Vector2(0f, 0f),
			new Vector2(-1f, 0f),
			new Vector2(-6f, 0f),
			new Vector2(-2f, 0f)
		};
        this.downLeftOffsets = new Vector2[]
		{
			new Vector2(0f, 0f),
			new Vector2(0f, 0f),
			new Vector2(2f, 0f),
			new Vector2(-4f, 0f),
			new Vector2(0f, 0f)
		};
        this.kind = _sequence.GetAttackKind();
        this.category = AttackCategory.None;
        this.sequence = _sequence;
    }

    public bool CanFire(bool reference)
    {
        // SetValue runs on every call, before the level check, so its side effect happens even
        // when no level remains.
        bool ready = this.sequence.SetValue(reference);
        // Fires when the stats report ready or the cooldown has run out, provided at least one
        // level remains.
        return (ready || this.timer < 0.0) && this.GetSequence().GetLevel() > 0;
    }

    public void Apply(ObjectManager _objects, bool _flag, Collider _collider, Vector2 _direction, float _speed, bool _option)
    {
        // Whatever PlayAttackEffect leaves here, times _speed, becomes the cooldown; if it stays 0
        // the timer goes below zero on the next Update.
        double factor = 0.0;
        GameUtilities.PlayAttackEffect(_objects, _flag, this.GetSequence(), this.GetEffectPosition(_collider), _direction, ref factor, _option);
        this.GetSequence().SetLevel(this.GetSequence().GetLevel() - 1);
        this.SetTimer(_speed * factor);
    }

    private Vector2 GetEffectPosition(Collider collider)
    {
        int num = (int)this.kind;
        if (num >= this.sideOffsets.Length)
        {
            num = this.sideOffsets.Length - 1;
        }
        // Starts 20 left and 14 up from the collider; e.g. kind 2 facing right with no vertical
        // facing gives (X-20+55+0, Y-14+32+1) = (X+35, Y+19).
        Vector2 position = new Vector2((float)(collider.WorldPosition.X - 20), (float)(collider.WorldPosition.Y - 14));
        if (collider.Vert == EVert.None)
        {
            if (collider.Hor == EHor.Right)
            {
                position += new Vector2(55f, 32f) + this.sideOffsets[num];
            }
            else
            {
                position += new Vector2(5f, 32f) + this.sideOffsets[num];
            }
        }
        else
        {
            if (collider.Vert == EVert.Up)
            {
                if (collider.Hor == EHor.Right)
                {
                    position += new Vector2(20f, 4f) + this.upRightOffsets[num];
                }
                else
                {
                    position += new Vector2(40f, 4f) + this.upLeftOffsets[num];
                }
            }
            else
            {
                // Any other vertical value leaves the position at the base point with no offset.
                if (collider.Vert == EVert.Down)
                {
                    if (collider.Hor == EHor.Right)
                    {
                        position += new Vector2(37f, 61f) + this.downRightOffsets[num];
                    }
                    else
                    {
                        position += new Vector2(23f, 61f) + this.downLeftOffsets[num];
                    }
                }
            }
        }
        return position;
    }

    public void BinaryWrite(BinaryWriter writer)
    {
        // Layout is int version, byte kind, byte category, then the stats' own data; BinaryRead
        // must consume fields in this order. Kind or category values above 255 would be truncated
        // by the byte cast.
        writer.Write(AttackController.version);
        writer.Write((byte)this.GetKind());
        writer.Write((byte)this.GetCategory());
        ((IBinaryWritable)this.sequence).BinaryWrite(writer);
    }

    public void BinaryRead(BinaryReader reader)
    {
        reader.ReadInt32();
        this.SetKind((AttackKind)((int)reader.ReadByte()));
        this.SetCategory((AttackCategory)((int)reader.ReadByte()));
        // The stats object is rebuilt from the kind just read, so SetKind must come first; its
        // data is then read into it.
        this.sequence = GameUtilities.CreateUnitOfKind(this.GetKind());
        ((IBinaryWritable)this.sequence).BinaryRead(reader);
    }

    public void Update(GameTime gameTime)
    {
        // Elapsed time is in milliseconds, the same unit Start uses when it loads the damage value
        // into the timer.
        double num = gameTime.ElapsedGameTime.TotalMilliseconds;
        this.timer -= num;
        if (this.timer < 0.0)
        {
            // End of the busy phase: the stats are decremented and the level refilled, then the
            // method returns so Start is not re-entered in the same tick.
            if (this.IsBusy())
            {
                this.SetBusy(false);
                SharedUtilities.DecrementIfNotDefault(this.GetSequence());
                this.GetSequence().SetLevel(this.GetSequence().GetMaxLevel());
                return;
            }
            // A new busy phase starts only when all levels are spent and the value is still
            // positive.
            if (this.GetSequence().GetLevel() == 0 && this.GetSequence().GetValue() > 0)
            {
                this.Start();
            }
        }
    }

    public void Start()
    {
        // Prevents a running busy phase from being restarted and its timer reset.
        if (this.IsBusy())
        {
            return;
        }
        this.timer = this.GetSequence().GetDamage();
        this.SetBusy(true);
        // Kinds 4 through 37 share sound 44; other kinds use 4 + kind × 10, e.g. kind 2 plays 24.
        if ((int)this.GetKind() >= 4 && (int)this.GetKind() <= 37)
        {
            MusicPlayer.Audio.PlaySoundEffect(44);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(4 + (int)this.kind * 10);
    }

    public AttackKind GetKind()
    {
        return this.kind;
    }

    public void SetKind(AttackKind value)
    {
        this.kind = value;
    }

    public AttackCategory GetCategory()
    {
        return this.category;
    }

    public void SetCategory(AttackCategory value)
    {
        this.category = value;
    }

    public IPlayerStats GetSequence()
    {
        return this.sequence;
    }

    public void SetSequence(IPlayerStats value)
    {
        this.sequence = value;
    }

    public double GetTimer()
    {
        return this.timer;
    }

    public void SetTimer(double value)
    {
        this.timer = value;
    }

    public bool IsBusy()
    {
        return this.busy;
    }

    public void SetBusy(bool value)
    {
        this.busy = value;
    }
}
