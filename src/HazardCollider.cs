/*
 * A collidable actor that takes its texture and collision texture either from the ResourceKeys
 * entry for its ActorKind or from textures passed in. Initialize stores the owning ObjectManager,
 * the mode and the kind, and gives the actor a VelocityPositionUpdater. In Pickup mode it also
 * gets a SimpleCollisionUpdater, and any contact with a Gardener hands the stored Brightness value
 * to that Gardener's SetScale and asks the owner to remove this object with sound. The offset and
 * angle pairs only store and return values.
 */
using PlatformBase;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

public class HazardCollider : Collider, IBrightnessControl
{
    private ObjectManager __Drawable_LastColliderDistributor;
    private ActorSettings settings;
    private ActorKind LevelType;
    private Vector2 _LastPosition;
    private float _fromLastCorrectDist;
    protected float baseSpeed;

    /// <summary>
    /// The same ResourceKeys entry is used for both the texture and the collision texture, so
    /// (int)type must lie in 0 to 6 or the lookup throws.
    /// </summary>
    public HazardCollider(ContentManager manager, ActorKind type, ObjectManager level, ActorSettings aligment)
        : base(manager, ResourceKeys[(int)type], ResourceKeys[(int)type], string.Empty)
    {
        Initialize(level, type, aligment);
    }

    public HazardCollider(ContentManager manager, ActorKind type, Texture2D texture, Texture2D collisionTexture, Color[] colors, ObjectManager level, ActorSettings aligment)
        : base(manager, texture, collisionTexture, colors, string.Empty)
    {
        Initialize(level, type, aligment);
    }

    public static string[] ResourceKeys = new string[7] { "bc0b1", "bc0b2", "bc0b3", "bc0f1", "bc0f2", "bc0f3", "bc0h" };

    private void Initialize(ObjectManager level, ActorKind type, ActorSettings aligment)
    {
        SetOwner(level);
        SetMode(aligment);
        SetKind(type);

        PositionUpdater = new VelocityPositionUpdater(this, level);
        // Only Pickup mode gets the SimpleCollisionUpdater here.
        if (aligment == ActorSettings.Pickup)
        {
            CollisionUpdater = new SimpleCollisionUpdater(this, this);
        }
    }

    public override bool HandleContact(Collider other, ref CollisionStruct contact)
    {
        // Base handling runs first for every contact, and the method returns true whatever the
        // mode or the other collider.
        base.HandleContact(other, ref contact);
        if (GetMode() == ActorSettings.Pickup && other is Gardener)
        {
            OnHazardHit((Gardener)other);
        }
        return true;
    }

    public virtual void Brightness(float value)
    {
        baseSpeed = value;
    }
    public virtual float Brightness()
    {
        return baseSpeed;
    }

    public virtual void OnHazardHit(IScaleSetter target)
    {
        // The value comes from baseSpeed, which only Brightness(float) sets, so it is 0 until that
        // is called.
        target.SetScale(Brightness());
        // RemoveFromOwner ignores its argument, so null is enough, but it needs the owner that
        // Initialize stored.
        RemoveFromOwner(null);
    }

    public virtual void RemoveFromOwner(Collidable collidable)
    {
        GetOwner().RemoveObjectWithSound(this);
    }


    public ObjectManager GetOwner()
    {
        return __Drawable_LastColliderDistributor;
    }
    private void SetOwner(ObjectManager trans)
    {
        __Drawable_LastColliderDistributor = trans;
    }


    public ActorSettings GetMode()
    {
        return settings;
    }
    private void SetMode(ActorSettings mode)
    {
        settings = mode;
    }


    public ActorKind GetKind()
    {
        return LevelType;
    }
    private void SetKind(ActorKind aligment)
    {
        LevelType = aligment;
    }


    public Vector2 GetOffset()
    {
        return _LastPosition;
    }
    public void SetOffset(Vector2 pos)
    {
        _LastPosition = pos;
    }


    public float GetAngle()
    {
        return _fromLastCorrectDist;
    }
    public void SetAngle(float pos)
    {
        _fromLastCorrectDist = pos;
    }
}
