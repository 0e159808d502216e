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
    float GetTimer();
    float GetSpeed();
    float GetDamage();
    float GetRange();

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
