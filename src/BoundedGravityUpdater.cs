/*
 * Moves a body with the inherited gravity update, then keeps it inside the current level's view
 * rectangle by restoring the previous position whenever the new one falls outside. It also sets a
 * flag on every downward repulse. The flag stays true until a caller clears it with
 * SetRepulsedDown(false), so anyone reading WasRepulsedDown must reset it themselves.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Base;

public sealed class BoundedGravityUpdater : GravityPositionUpdater
{
    SpawnManager m_spawnManager;
    bool m_wasRepulsedDown;

    public BoundedGravityUpdater(Vector2 position, Vector2 speed, float gravity,
        Vector2 maxSpeed, float maxGravity, float drag, float rotationSpeed, SpawnManager owner)
        : base(position, speed, gravity, maxSpeed, maxGravity, drag, rotationSpeed)
    {
        m_spawnManager = owner;
        m_wasRepulsedDown = false;
    }

    public override void RightRepulse(Collidable collidable)
    {
        base.RightRepulse(collidable);
    }

    public override void LeftRepulse(Collidable collidable)
    {
        base.LeftRepulse(collidable);
    }

    public override void UpRepulse(Collidable collidable)
    {
        base.UpRepulse(collidable);
    }

    static Point m_weightShove = new Point(10, -20);

    public override void DownRepulse(Collidable collidable, bool ignorable)
    {
        base.DownRepulse(collidable, ignorable);

        m_wasRepulsedDown = true;
    }

    public override bool Update(GameTime gameTime)
    {
        // Copied before base.Update moves the body, so a step that leaves the view can be undone
        // in both axes at once.
        Vector2 oldPosition = new Vector2(Position.X, Position.Y);

        base.Update(gameTime);

        // Positions are cast to int for the containment test. The level's current bank manager
        // must be a DungeonLevelManager or the cast throws.
        if (!((DungeonLevelManager)m_spawnManager.GetLevel().CurrentBankManager).GetViewRect().Contains(new Point((int)PositionX, (int)PositionY)))
        {
            PositionX = oldPosition.X;
            PositionY = oldPosition.Y;
        }

        // The base result is discarded and true is returned in every case.
        return true;
    }

    public bool WasRepulsedDown()
    {
        return m_wasRepulsedDown;
    }

    public void SetRepulsedDown(bool value)
    {
        m_wasRepulsedDown = value;
    }
}
