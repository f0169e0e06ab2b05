using UnityEngine;

/// <summary>
/// One car of the garage. Its stats rise one step a level; the levels and whether it is bought
/// are kept in PlayerPrefs under the car's id. Stat indexes: 0 speed, 1 brake, 2 fuel,
/// 3 acceleration.
/// </summary>
public class Car
{
    public const int MaxLevel = 5;
    /// <summary>
    /// The next level costs this times the level it reaches.
    /// </summary>
    const int LevelCoins = 100;
    static readonly float[] Steps = { 10, 2, 1, 1 };

    public readonly int id;
    public readonly int price;
    readonly float[] baseStats;

    public Car(int id, int price, float maxSpeed, float brake, float fuel, float acc)
    {
        this.id = id;
        this.price = price;
        baseStats = new[] { maxSpeed, brake, fuel, acc };
    }

    public float MaxSpeed { get { return Stat(0); } }
    public float Brake { get { return Stat(1); } }
    public float Fuel { get { return Stat(2); } }
    public float Acc { get { return Stat(3); } }
    public int NextSpeedCoins { get { return NextCoins(0); } }
    public int NextBrakeCoins { get { return NextCoins(1); } }
    public int NextFuelCoins { get { return NextCoins(2); } }
    public int NextAccCoins { get { return NextCoins(3); } }

    /// <summary>
    /// The first car is owned from the start.
    /// </summary>
    public bool Locked
    {
        get { return id != 0 && PlayerPrefs.GetInt("CarBought" + id) == 0; }
        set { PlayerPrefs.SetInt("CarBought" + id, value ? 0 : 1); }
    }

    string LevelKey(int stat)
    {
        return "CarLevel" + id + "_" + stat;
    }

    int GetLevel(int stat)
    {
        return PlayerPrefs.GetInt(LevelKey(stat));
    }

    float Stat(int stat)
    {
        return baseStats[stat] + Steps[stat] * GetLevel(stat);
    }

    /// <summary>
    /// The price of the stat's next level, 0 at the top level.
    /// </summary>
    public int NextCoins(int stat)
    {
        int level = GetLevel(stat);
        return level < MaxLevel ? (level + 1) * LevelCoins : 0;
    }

    public void Upgrade(int stat)
    {
        PlayerPrefs.SetInt(LevelKey(stat), GetLevel(stat) + 1);
    }
}
