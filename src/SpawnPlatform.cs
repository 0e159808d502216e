/*
 * A spawner hazard that fires once per lock. Lock clears the active flag, and the first
 * RemoveFromOwner afterwards, whether direct or via OnHazardHit, sets it, runs the base removal
 * and spawns effects. Any later call returns immediately until Lock is called again.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class SpawnPlatform : HazardCollider
{
    private bool mirrored;

    public SpawnPlatform(ContentManager cm, ObjectManager refObjectManager, ActorSettings settings) : base(cm, ActorKind.Spawner, refObjectManager, settings) { }
    public SpawnPlatform(ContentManager cm, Texture2D TextureContent, Texture2D MapContent, Color[] pixelsContent, ObjectManager refObjectManager, ActorSettings settings) : base(cm, ActorKind.Spawner, TextureContent, MapContent, pixelsContent, refObjectManager, settings) { }

    public static int Size = 300;
    /// <summary>
    /// Computed once at static initialization from Size, (-150, -150). Changing Size later does not
    /// update this offset.
    /// </summary>
    public static Vector2 CenterOffset = new Vector2(-Size/2,-Size/2);

    public override void Lock(int x, int y)
    {
        SetActive(false);
        base.Lock(x, y);
    }

    public override void OnHazardHit(IScaleSetter scaleSetter)
    {
        RemoveFromOwner(null);
    }

    public override void RemoveFromOwner(Collidable collidable)
    {
        if (IsActive())
        {
            return;
        }

        // The flag is set before the base call, so a re-entrant removal returns at the check
        // above.
        SetActive(true);

        base.RemoveFromOwner(collidable);

        Point index = WorldPosition;
        // Effects are centred by the offset: world position (400, 300) gives (250, 150).
        Vector2 referencePosition = new Vector2(index.X, index.Y) + CenterOffset;

        // Mode 0 adds a burst effect from the behavior updater. The glow, its brightness and sound
        // 35 follow in every case.
        if ((int)GetMode() == 0)
        {
            ObjectManager bankOfElecSphereAttack = GetOwner().GetLevel().GetBehaviorUpdater();
            HazardCollider currentEffect = bankOfElecSphereAttack.SpawnObject(TileKind.EffectBurst, referencePosition, Vector2.Zero, 0f);
            currentEffect.Brightness(Brightness());
        }
        ObjectManager bankOfCommon = ((DungeonLevelManager)(object)GetOwner().GetLevel().CurrentBankManager).GetLevelSource();
        HazardCollider currentEffect2 = bankOfCommon.SpawnObject(TileKind.EffectGlow, referencePosition, Vector2.Zero, 0f);
        currentEffect2.Brightness(Brightness());
        MusicPlayer.Audio.PlaySoundEffect(35);
    }

    public bool IsActive()
    {
        return mirrored;
    }

    public void SetActive(bool active)
    {
        mirrored = active;
    }
}
