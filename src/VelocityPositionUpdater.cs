/*
 * Moves a HazardCollider in a straight line at a stored velocity and removes the object from its
 * owner on any collision.
 */
using System;

using Microsoft.Xna.Framework;

using PlatformBase;
using Base;

public sealed class VelocityPositionUpdater : IUpdatable, IPositionUpdater
{
    ObjectManager m_Prev;
    HazardCollider m_Movable;
    Vector2 m_Position;
    /// <summary>
    /// Holds the velocity set through SetVelocity, e.g. by ObjectManager.SpawnObject.
    /// </summary>
    Vector2 m_Gravity;

    public VelocityPositionUpdater(HazardCollider movable, ObjectManager kb)
    {
        this.m_Movable = movable;
        this.m_Prev    = kb;
    }

    public Vector2 GetPosition()
    {
        return GetCurrentPosition();
    }

    public void SetPosition(Vector2 positiInputon)
    {
        SetCurrentPosition(positiInputon);
    }

    public void RightRepulse(Collidable movable)
    {
        ApplyRepulse(movable);
    }

    public void LeftRepulse(Collidable movable)
    {
        ApplyRepulse(movable);
    }

    public void UpRepulse(Collidable collidable)
    {
        ApplyRepulse(collidable);
    }

    /// <summary>
    /// crush is ignored; every direction shares ApplyRepulse.
    /// </summary>
    public void DownRepulse(Collidable collidable, bool crush)
    {
        ApplyRepulse(collidable);
    }

    public bool AcceptDownCollision(bool down)
    { return true; }

    public void ApplyRepulse(Collidable alc)
    {
        m_Movable.RemoveFromOwner(alc);
    }

    public Boolean Update(GameTime gt)
    {
        // Milliseconds is only the millisecond component of the elapsed TimeSpan, 0 to 999; for 16
        // ms a velocity of (100, 0) moves 1.6 units.
        float locCOcord = gt.ElapsedGameTime.Milliseconds * 0.001f;
        SetCurrentPosition(GetCurrentPosition() + GetVelocity() * locCOcord);
        return true;
    }

    public Vector2 GetCurrentPosition()
    {
        return m_Position;
    }

    public void SetCurrentPosition(Vector2 iPos)
    {
        m_Position = iPos;
    }

    public Vector2 GetVelocity()
    {
        return m_Gravity;
    }

    public void SetVelocity(Vector2 antc)
    {
        m_Gravity = antc;
    }

}
