/*
 * Builds a collider that a spawn manager drops into a level as a collectible item, with
 * gravity-bound motion, simple collision and a contact trigger. Both constructors build the sprite
 * through the base class and then run the same setup, which stores the spawner and hands it to the
 * gravity updater. CanPlayerContact defers to CanCollect, which answers false here, and
 * OnPlayerContact does nothing here, so a subclass overrides both to make an item collectible.
 * Callers set the item template and the initial velocity after construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public class PlatformItem : Collider
{
    /// <summary>
    /// Set once during setup and exposed read-only through GetSpawner.
    /// </summary>
    private SpawnManager spawner;
    private ILookupProvider itemTemplate;
    private Vector2 initialVelocity;

    public PlatformItem(ContentManager content,
        string tex, string alphaTex, SpawnManager spawner, Gardener gardener) :
        base(content, tex, alphaTex, string.Empty)
    {
        _init(spawner, gardener);
    }

    public PlatformItem(ContentManager content,
        Texture2D texture,
        Texture2D alphaTexture,
        Color[] textureData, SpawnManager spawner, Gardener gardener) :
        base(content, texture, alphaTexture, textureData, string.Empty)
    {
        _init(spawner, gardener);
    }

    private void _init(SpawnManager spawner, Gardener gardener)
    {
        SetSpawner(spawner);
        CollisionUpdater = new SimpleCollisionUpdater(this, this);
        PositionUpdater = new BoundedGravityUpdater(Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f, spawner);
        CurrentContactTrigger = new TreasureTrigger(this, gardener);
    }

    public override void Lock(int layer, int animLock)
    {
        // The cast assumes PositionUpdater is still the BoundedGravityUpdater made in _init, and
        // throws InvalidCastException if it was replaced by another updater type.
        var gravityUpdater = (BoundedGravityUpdater)PositionUpdater;
        gravityUpdater.SetRepulsedDown(false);
        base.Lock(layer, animLock);
    }

    public virtual void OnPlayerContact(Gardener player)
    {
    }

    public virtual bool CanCollect(Gardener player)
    {
        // A plain item can never be picked up.
        return false;
    }

    /// <summary>
    /// The contact trigger asks this; an item answers with CanCollect.
    /// </summary>
    public override bool CanPlayerContact(Gardener player)
    {
        return CanCollect(player);
    }

    public SpawnManager GetSpawner()
    {
        return spawner;
    }

    private void SetSpawner(SpawnManager value)
    {
        spawner = value;
    }

    public ILookupProvider GetItemTemplate()
    {
        return itemTemplate;
    }

    public void SetItemTemplate(ILookupProvider value)
    {
        itemTemplate = value;
    }

    public Vector2 GetInitialVelocity()
    {
        return initialVelocity;
    }

    public void SetInitialVelocity(Vector2 value)
    {
        initialVelocity = value;
    }
}
