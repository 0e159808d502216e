/*
 * Rotating platform actor whose frame, texture and base paths come from four parallel tables
 * indexed by its PlatformKind. It keeps its own animation object and updates it alongside the base
 * actor. It reverses its spin after three full turns and detaches any hazard that touches it. It
 * exposes its tint and a speed-scaled progress value through the selection and progress members.
 */
using System;

using Microsoft.Xna.Framework;

using Base;
using PlatformBase;

public sealed partial class SpinningPlatform : RotationActor, ISelectionProvider, IProgressControl {
    private float progress;
    private TexturedUpdatable animation;

    /// <summary>
    /// Each table has four rows, so (int)cur must be 0 to 3, or the constructors throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static string[][] framePathSets = new string[][] { new string[] { StringTable.dsy(2071790122) },
      new string[] { StringTable.dsy(2071790146) },
      new string[] { StringTable.dsy(2071797149) },
      new string[] { StringTable.dsy(2071797172) } },
      texturePathSets = new string[][] { new string[] { StringTable.dsy(2071797199) },
      new string[] { StringTable.dsy(2071797017) },
      new string[] { StringTable.dsy(2071797042) },
      new string[] { StringTable.dsy(2071797071) } };
    public static string[] basePaths = new string[4] { StringTable.dsy(2071796888),
                StringTable.dsy(2071796916),
                StringTable.dsy(2071796931),
                StringTable.dsy(2071796766) };

    public SpinningPlatform(Microsoft.Xna.Framework.Content.ContentManager content, ClusterSet car, Gardener tale, int x, int y, PlatformKind cur) :
      base(content, framePathSets[(int)cur][0], basePaths[(int)cur], car, (Collider)tale, 0f, x, y)
    { SetAnimation(content, cur); }

    public SpinningPlatform(Microsoft.Xna.Framework.Content.ContentManager content, Microsoft.Xna.Framework.Graphics.Texture2D mainTex, Microsoft.Xna.Framework.Graphics.Texture2D bladeTex, Microsoft.Xna.Framework.Color[] BlockColors, ClusterSet car, Gardener tale, int x, int y, PlatformKind cur) :
        base(content, mainTex, bladeTex, BlockColors, car, (Collider)tale, 0f, x, y)
    { SetAnimation(content, cur); }

    private void SetAnimation(Microsoft.Xna.Framework.Content.ContentManager content, PlatformKind cur) {
        // Only a row with several paths gets a texture updater; each row listed here has one path,
        // so the single-frame branch loads its first texture path.
        if (framePathSets[(int)cur].Length > 1) {
            TextureUpdater = new LinearTextureUpdater(content, framePathSets[(int)cur], 250, (uint)(framePathSets[(int)cur].Length));
            SetAnimation(new TextureUpdaterSprite(new LinearTextureUpdater(content, texturePathSets[(int)cur], 250, (uint)(texturePathSets[(int)cur].Length))));
        }
        else {
            SetAnimation(new SingleFrameAnimation(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(texturePathSets[(int)cur][0])));
        }
    }

    public override bool Update(GameTime gameTime) {
        base.Update(gameTime);
        GetAnimation().Update(gameTime);

        // Смена направленияя кручения
        if (System.Math.Abs(Rotation) > 6 * MathHelper.Pi) {
            Rotation = 0;
            Speed = -Speed;
        }
        return true;
    }

    public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, DisplayWindow win) {
        // DrawBaseActor exposes base.Draw as a delegate for the helper, which also receives the
        // animation; base.Draw is then called directly as well.
        SharedUtilities.DrawWithTemporaryAnimation(this, GetAnimation(), new DrawWindowHandler(DrawBaseActor), spriteBatch, win);
        base.Draw(spriteBatch, win);
    }

    public void DrawBaseActor(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, DisplayWindow win) {
        base.Draw(spriteBatch, win);
    }

    public override bool HandleContact(Collider subject, ref CollisionStruct data) {
        bool res = base.HandleContact(subject, ref data);

        // Any hazard that touches the platform is detached from its owner after the base handling,
        // whose result is still returned.
        if (subject is HazardCollider)
            ((HazardCollider)subject).RemoveFromOwner(null);

        return res;
    }

    public void Progress(int angle) {
        // Stores the angle's speed cost scaled by the low friction factor; the getter below
        // returns it unchanged.
        progress = GameTuning.GetScaledCost(angle, StatKind.Speed) * GameTuning.FrictionLow;
    }

    public float Progress() {
        return progress;
    }

    public void Selection(int color) {
        // Tints the current animation with the palette color for the index; a constructor must
        // already have set the animation.
        GetAnimation().SetTint(SharedUtilities.GetPaletteColor(color));
    }

    public TexturedUpdatable Selection() {
        return GetAnimation();
    }

    public TexturedUpdatable GetAnimation() {
        return (animation);
    }

    public void SetAnimation(TexturedUpdatable value) {
        animation = value;
    }
}
