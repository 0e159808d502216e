using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

/// <summary>
/// A destructible object whose movement uses a bouncing position updater that is built from the
/// given speed limits.
/// </summary>
public class BouncingPlatform : Destructible
{
    #region Constructors


    /// <summary>
    /// Boulder can be of any texture - one image!
    /// </summary>
    /// <param name="cMan"></param>
    /// <param name="pTex"></param>
    /// <param name="cTex"></param>
    /// <param name="orderOnScreen"></param>
    public BouncingPlatform(ContentManager cMan, string pTex, string cTex, SpawnManager2 parentLevel, double orderOnScreen, float density, Vector2 maxSpeed, Vector2 acceleration)
        : base(cMan, pTex, cTex, parentLevel)
    {
        // Replaces whatever updater the base class set, so the object always bounces.
        SetUpPositionUpdater(maxSpeed, acceleration);

    }

    /// <summary>
    /// Boulder can be of any texture - one image!
    /// But is created from texture data
    /// </summary>
    /// <param name="cMan"></param>
    /// <param name="pTex"></param>
    /// <param name="cTex"></param>
    /// <param name="cData"></param>
    /// <param name="orderOnScreen"></param>
    public BouncingPlatform(ContentManager cMan, Texture2D pTex, Texture2D cTex, Color[] cData, SpawnManager2 parentLevel, double orderOnScreen, float density, Vector2 maxSpeed, Vector2 acceleration)
        : base(cMan, pTex, cTex, cData, parentLevel)
    {
        SetUpPositionUpdater(maxSpeed, acceleration);
    }

    void SetUpPositionUpdater(Vector2 maxSpeed, Vector2 acceleration)
    {
        PositionUpdater = new BouncingPositionUpdater(maxSpeed, acceleration);
    }
    #endregion

    #region PooledObject

    /// <summary>
    /// Always clear position updater values
    /// </summary>
    /// <param name="lockOwner"></param>
    public override void Lock(int lockOwner, int screenDepth)
    {
        ((BouncingPositionUpdater)PositionUpdater).ResetSpeed();
        // Speed is cleared before the base lock, so a pooled object never keeps momentum from its
        // last use.
        base.Lock(lockOwner, screenDepth);
    }
    #endregion

    #region Rock values manipulation

    public override void Progress(int screenDepth)
    {
        // Speed scales with screen depth. Progress() later returns this cached value.
        speed = GameTuning.GetScaledCost(screenDepth, StatKind.Speed) * GameTuning.MinSpread;
    }

    #endregion

    #region Level logic

    public override bool ParentOnDownCollision()
    {
        // Always false, so a downward hit on this object is never passed on to its parent.
        return false;
    }

    #endregion

    #region Value setters

    /// <summary>
    /// Returns speed on this depth
    /// </summary>
    /// <returns></returns>
    public override float Progress()
    {
        return speed;
    }

    #endregion

    #region Value getters


    public override float Intensity()
    {
        return (float)GetHealth();
    }

    #endregion

    #region Affecting Hero

    public override void OnHeroContact(Gardener skip2Hero)
    {
        // The hero's scale is set from this object's current depth speed.
        skip2Hero.SetScale(Progress());
    }
    #endregion
}
