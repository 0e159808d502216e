/*
 * Movement updater whose collision responses stop motion on the hit axis and nudge the body clear,
 * and whose hard downward landings scale a Gardener effect by how far the vertical speed exceeded
 * 11.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformBase;

public sealed class GravityJetUpdater : GravityJetPositionUpdater
{
    Gardener BoostVar;

    public GravityJetUpdater(Vector2 aDestination, Vector2 aMaximumAcceleration, float aGasFumeWarnAt, Vector2 aGasCapacity, float aGasDurabilityUp, float aGasRefuelSpeedProportion, float aGasRefuelSpeedDown, Gardener aBoostVar)
        : base(aDestination, aMaximumAcceleration, aGasFumeWarnAt, aGasCapacity, aGasDurabilityUp, aGasRefuelSpeedProportion, aGasRefuelSpeedDown)
    {
        BoostVar = aBoostVar;
    }
    public override void  RightRepulse(Collidable Repulsor)
    {
        base.SpeedX = 0;
        base.PositionX += -2f;
    }
    public override void LeftRepulse(Collidable Repulsor)
    {
        base.SpeedX = 0;
        base.PositionX += 2f;
    }
    public override void UpRepulse(Collidable Repulsor)
    {
        base.SpeedY = 0;
        base.PositionY += 2f;
    }
    public override void DownRepulse(Collidable Repulsor, bool UpDownRepulse)
    {
        // The excess over 11 must be read before SpeedY is zeroed; a SpeedY of 14 gives 3 and a
        // scale of JitterAmount * 4.
        float JetDirectionX = base.SpeedY - 11f;
        if (JetDirectionX > 0)
        {
            BoostVar.SetScale(GameTuning.JitterAmount * (1f + JetDirectionX));
        }
        base.SpeedY = 0;
        // The body moves up 1 only when the flag is set; otherwise only the vertical speed is
        // stopped.
        if (UpDownRepulse)
        {
            base.PositionY += -1f;
        }
    }
}
