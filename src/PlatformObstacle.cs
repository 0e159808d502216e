/*
 * An obstacle that draws with two animations chosen by ObstacleKind, a looping frame sequence set
 * as TextureUpdater and a separate animation built from the alternate asset lists, and that moves
 * through an OscillatingPositionUpdater. The ObstacleKind value indexes frameAssetNames,
 * frameAltAssetNames and defaultAssetNames, so each array needs an entry for every kind used.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using Base;

using PlatformBase;

public sealed partial class PlatformObstacle : Obstacle, ISelectionProvider, IProgressControl
{
    float m_SpeedFactor;
    private TexturedUpdatable m_Animation;

    /// <summary>
    /// Index 0 cycles five frames and index 1 four; the first frame of each also goes to the base
    /// constructor.
    /// </summary>
    public static string[][] frameAssetNames = new string[][]
    {
        new string[]{ "Green_Square", "Green_LargeMotion_3", "Green_LargeMotion_2", "Green_LargeMotion_1", "Green_LargeMotion_2" },
        new string[]{ "Blue_Square", "Blue_LargeMotion_2", "Blue_LargeMotion_1", "Blue_LargeMotion_2" }
    };

    public static string[][] frameAltAssetNames = new string[][]
    {
        new string[]{ "Anim_Green_LargeLeft_1" },
        new string[]{ "Anim_Blue_LargeRight_1" }
    };

    public static string[] defaultAssetNames = new string[] { StringTable.Get(2071832988), StringTable.Get(2071833012) };

    public PlatformObstacle(ContentManager c, ClusterSet cs, Collider alc, ObstacleKind size)
        : base(c, GetFrameAssets()[(int)size][0], GetDefaultAssets()[(int)size], cs, alc)
    {
        SetTextures(c, size);
    }

    public PlatformObstacle(ContentManager c, Texture2D tx, Texture2D tex, Color[] cx, ClusterSet cs, Collider alc, ObstacleKind size)
        : base(c, tx, tex, cx, cs, alc)
    {
        SetTextures(c, size);
    }

    private void SetTextures(ContentManager cm, ObstacleKind size)
    {
        if (GetFrameAssets()[(int)size].Length > 1)
        {
            // Both updaters get 200 and a frame count taken from their own array's length.
            TextureUpdater = new LinearTextureUpdater(cm, frameAssetNames[(int)size], 200, (uint)frameAssetNames[(int)size].Length);
            LinearTextureUpdater lTextureUpdater = new LinearTextureUpdater(cm, frameAltAssetNames[(int)size], 200, (uint)frameAltAssetNames[(int)size].Length);
            SetAnimation(new TextureUpdaterSprite(lTextureUpdater));
        }
        else
        {
            // Used when a kind has a single frame; the first alternate asset is shown as a still
            // frame.
            SetAnimation(new SingleFrameAnimation(cm.Load<Texture2D>(frameAltAssetNames[(int)size][0])));
        }

        // Built with null parameters, so Configure must be called on it before it updates.
        PositionUpdater = (LinearPositionUpdater)new OscillatingPositionUpdater(null);
    }

    public override bool Update(GameTime gt)
    {
        base.Update(gt);

        GetAnimation().Update(gt);

        return true;
    }

    public override void Draw(SpriteBatch sb, DisplayWindow sw)
    {
        // The base obstacle is drawn through the DrawBaseObstacle callback while the animation is
        // applied, and base.Draw runs once more afterwards.
        SharedUtilities.DrawWithTemporaryAnimation(this, GetAnimation(),
            new DrawWindowHandler(DrawBaseObstacle), sb, sw);

        base.Draw(sb, sw);
    }

    public void DrawBaseObstacle(SpriteBatch sb, DisplayWindow sw)
    {
        base.Draw(sb, sw);
    }

    public void Progress(int fact)
    {
        // The value is kept until the next call; Progress() only reads it back.
        m_SpeedFactor = GameTuning.GetScaledCost(fact, StatKind.Average) * GameTuning.DragRate;
    }

    public float Progress()
    {
        return m_SpeedFactor;
    }

    public void Selection(int color)
    {
        GetAnimation().SetTint(SharedUtilities.GetPaletteColor(color));
    }

    public TexturedUpdatable Selection()
    {
        return GetAnimation();
    }

    public TexturedUpdatable GetAnimation()
    {
        return m_Animation;
    }

    public void SetAnimation(TexturedUpdatable m_Animation)
    {
        this.m_Animation = m_Animation;
    }

    public static string[][] GetFrameAssets()
    {
        return frameAssetNames;
    }

    public static string[] GetDefaultAssets()
    {
        return defaultAssetNames;
    }
}
