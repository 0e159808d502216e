using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

namespace PlatformBase
{
    public class Collider : Movable
    {
        public Collider(ContentManager p0, Texture2D p1, Texture2D p2, Color[] p3, string p4) : base(p0, p1) { CollisionTex = p2; CollisionColorArray = p3; }
        public Collider(ContentManager p0, string p1, string p2, string p3) : base(p0, p1) { }
        public virtual bool CanPlayerContact(Gardener gardener) { return default(bool); }
        public virtual Color[] CollisionColorArray { get; set; }
        public virtual Texture2D CollisionTex { get; set; }
        public virtual object CollisionUpdater { get; set; }
        public virtual HeroContactTrigger CurrentContactTrigger { get; set; }
        public virtual Vector2 Direction { get; set; }
        public virtual Movable GetPlatform() { return default(Movable); }
        public virtual int GetTurn() { return default(int); }
        public virtual bool HandleContact(Collider other, ref CollisionStruct contactParameters) { return default(bool); }
        public virtual void HandleEntry(float totalElapsedSeconds, float tick, float fTick) { }
        public virtual bool HandleHit(Collidable other) { return default(bool); }
        public virtual EHor Hor { get; set; }
        public virtual float InputX { get; set; }
        public virtual bool IsTurnRequested() { return default(bool); }
        public virtual void Lock(int layer, int animLock) { }
        public virtual Point Offset { get; set; }
        public virtual Rectangle OffsetedSpriteRectangle { get; set; }
        public virtual bool ParentOnDownCollision() { return default(bool); }
        public virtual void SetTurn(bool p0) { }
        public virtual void SetTurn(EHor p0) { }
        public virtual bool TestAndHandleJump() { return default(bool); }
        public virtual EVert Vert { get; set; }
        public virtual EHor m_hor { get; set; }
    }
}
