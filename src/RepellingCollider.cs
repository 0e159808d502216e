/*
 * Hazard collider with its position updater cleared by both constructors, which detaches itself
 * from its owner on every Update before the base update. When hit, it scales the hitter by how
 * deep the hitter lies inside a circle around the spawn platform's center.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using PlatformBase;

public sealed class RepellingCollider : HazardCollider {

  public RepellingCollider(
      Microsoft.Xna.Framework.Content.ContentManager content,
      ObjectManager path,
      ActorSettings strafe)
    : base(content, ActorKind.RotatingTurbine, path, strafe) { ClearPositionUpdater(); }

  public RepellingCollider(
      Microsoft.Xna.Framework.Content.ContentManager content,
      Microsoft.Xna.Framework.Graphics.Texture2D mainTex,
      Microsoft.Xna.Framework.Graphics.Texture2D colorTex,
      Microsoft.Xna.Framework.Color[] colors,
      ObjectManager path,
      ActorSettings strafe)
    : base(content, ActorKind.RotatingTurbine, mainTex, colorTex, colors, path, strafe) { ClearPositionUpdater(); }

  private void ClearPositionUpdater() {
    PositionUpdater = null;
  }

  public override bool Update(GameTime gameTime) {
    RemoveFromOwner(null);
    return base.Update(gameTime);
  }

  /// <summary>
  /// Strength is 1 − d²/r², with r half the platform size. For size 100, r² = 2500, and a hitter 30
  /// pixels away gets 1 − 900/2500 = 0.64 times Brightness(). At 50 pixels or more, the scale is
  /// left unchanged.
  /// </summary>
  public override void OnHazardHit(IScaleSetter bomberman) {
    float f = SpawnPlatform.Size / 2;
    float Radius2 = f * f;
    // The hitter must be both Collidable and Movable, or these casts throw.
    Collidable bomb = (Collidable)bomberman;
    Point Position1 = WorldPosition;
    Position1.X -= (int)SpawnPlatform.CenterOffset.X;
    Position1.Y -= (int)SpawnPlatform.CenterOffset.Y;
    Point Position2 = ((Movable)bomb).WorldPosition;
    Position2.X += bomb.CollisionTex.Width / 2;
    Position2.Y += bomb.CollisionTex.Height / 2;
    Point centerDistance = new Point(Position2.X - Position1.X, Position2.Y - Position1.Y);
    float d2 = centerDistance.X * centerDistance.X + centerDistance.Y * centerDistance.Y;
    float FiledIntensity = 1 - (d2 / Radius2);
    if (FiledIntensity > 0)
      bomberman.SetScale(FiledIntensity * Brightness());
  }
}
