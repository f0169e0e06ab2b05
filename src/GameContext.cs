using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The car table and the player's data, kept in PlayerPrefs. One sits in every scene; Awake makes
/// it the current one.
/// </summary>
public class GameContext : MonoBehaviour
{
    public static GameContext gameContext;

    /// <summary>
    /// Car models, by car index; set by the scene.
    /// </summary>
    public GameObject[] prefabs;

    public Car[] cars;

    /// <summary>
    /// Map 0 is free.
    /// </summary>
    public readonly int[] mapPrices = { 0, 1500 };

    const int StartCoins = 1000;

    void Awake()
    {
        gameContext = this;
        cars = new[]
        {
            new Car(0, 0, 120, 6, 4, 4),
            new Car(1, 2000, 140, 8, 5, 5),
            new Car(2, 5000, 150, 10, 5, 5)
        };
    }

    public int Coins
    {
        get { return PlayerPrefs.GetInt("Coins", StartCoins); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public int Tickets
    {
        get { return PlayerPrefs.GetInt("Tickets"); }
        set { PlayerPrefs.SetInt("Tickets", value); }
    }

    /// <summary>
    /// The chosen car, map and mode.
    /// </summary>
    public int CarIndex
    {
        get { return PlayerPrefs.GetInt("CarIndex"); }
        set { PlayerPrefs.SetInt("CarIndex", value); }
    }

    public int MapIndex
    {
        get { return PlayerPrefs.GetInt("MapIndex"); }
        set { PlayerPrefs.SetInt("MapIndex", value); }
    }

    public int ModeIndex
    {
        get { return PlayerPrefs.GetInt("ModeIndex"); }
        set { PlayerPrefs.SetInt("ModeIndex", value); }
    }

    public Car CurrentCar
    {
        get { return cars[CarIndex]; }
    }

    /// <summary>
    /// Takes the coins when the player has enough; false, and nothing taken, otherwise.
    /// </summary>
    public bool Pay(int coins)
    {
        if (Coins < coins)
            return false;
        Coins -= coins;
        return true;
    }

    public bool MapLocked(int map)
    {
        return map != 0 && PlayerPrefs.GetInt("MapBought" + map) == 0;
    }

    public void UnlockMap(int map)
    {
        PlayerPrefs.SetInt("MapBought" + map, 1);
    }

    public int GetBestScore(int mode)
    {
        return PlayerPrefs.GetInt("BestScore" + mode);
    }

    public void SetBestScore(int mode, int score)
    {
        PlayerPrefs.SetInt("BestScore" + mode, score);
    }

    /// <summary>
    /// Sign-in days claimed, of four.
    /// </summary>
    public int SignDays
    {
        get { return PlayerPrefs.GetInt("SignDays"); }
        set { PlayerPrefs.SetInt("SignDays", value); }
    }

    /// <summary>
    /// When the last sign-in day was claimed; long ago when none was.
    /// </summary>
    public DateTime LastSign
    {
        get { return new DateTime(long.Parse(PlayerPrefs.GetString("LastSign", "0"))); }
        set { PlayerPrefs.SetString("LastSign", value.Ticks.ToString()); }
    }

    /// <summary>
    /// The colour kept for a car, else its model's own.
    /// </summary>
    public Color GetCarColor(int car)
    {
        string kept = PlayerPrefs.GetString("CarColor" + car, null);
        if (kept == null)
            return prefabs[car].GetComponent<Renderer>().material.color;
        string[] c = kept.Split(',');
        return new Color(Parse(c[0]), Parse(c[1]), Parse(c[2]), Parse(c[3]));
    }

    public void SetCarColor(int car, Color color)
    {
        PlayerPrefs.SetString("CarColor" + car, string.Join(",", Format(color.r), Format(color.g), Format(color.b), Format(color.a)));
    }

    static float Parse(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static string Format(float f)
    {
        return f.ToString(CultureInfo.InvariantCulture);
    }
}
