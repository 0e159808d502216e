using PlatformBase;
using Base;

// TreasureHunt Interfaces
public interface IPlayerStats : IMenuProvider, ILookupProvider, Base.IBinaryWritable, Base.IDescriptible, Base.IDescriptibleBase
{
    /// <summary>
    /// Every stat is read back as a float, including gold and the timer.
    /// </summary>
    float GetHealth();
    float GetEnergy();
    float GetGold();
    float GetGoldScale();
    float GetTimer();
    float GetSpeed();
    float GetDamage();
    float GetRange();

    /// <summary>
    /// Power and the factor it was scaled by; the health, gold, timer and damage factors are
    /// GetEnergy, GetGoldScale, GetSpeed and GetRange.
    /// </summary>
    float GetPower();
    float GetPowerScale();

    AttackKind GetAttackKind();
    IntTriple GetIntTriple();
    Category GetCategory();
    Gardener GetOwner();

    /// <summary>
    /// GetLevel is the charge count (set by SetLevel, refilled to GetMaxLevel on reload) and
    /// GetValue the reloads left (set by SetValue(int); RandomSeed means endless).
    /// </summary>
    int GetLevel();
    int GetMaxLevel();
    int GetValue();

    /// <summary>
    /// Rebuilds the thumbnail when its render target lost its content; true when it did.
    /// </summary>
    bool TryRestoreThumbnail();

    /// <summary>
    /// The setters are told apart only by argument type, so the argument type alone picks the
    /// overload.
    /// </summary>
    void SetValue(int value);
    void SetLevel(int level);
    bool SetValue(bool value);
    void SetValue(Category category);
    void SetValue(Gardener gardener);
}
