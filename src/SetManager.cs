using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs.
/// </summary>
public class SetManager
{
    public static readonly SetManager Instance = new SetManager();

    public bool SoundMute
    {
        get { return PlayerPrefs.GetInt("SoundMute") == 1; }
        set { PlayerPrefs.SetInt("SoundMute", value ? 1 : 0); }
    }

    public bool UseMirrors
    {
        get { return PlayerPrefs.GetInt("UseMirrors", 1) == 1; }
        set { PlayerPrefs.SetInt("UseMirrors", value ? 1 : 0); }
    }

    public bool AutoAcc
    {
        get { return PlayerPrefs.GetInt("AutoAcc") == 1; }
        set { PlayerPrefs.SetInt("AutoAcc", value ? 1 : 0); }
    }

    /// <summary>
    /// The camera mount, 0 to 3.
    /// </summary>
    public int CameraType
    {
        get { return PlayerPrefs.GetInt("CameraType"); }
        set { PlayerPrefs.SetInt("CameraType", value); }
    }

    /// <summary>
    /// 0 tilt, 1 buttons, 2 wheel.
    /// </summary>
    public int ControlType
    {
        get { return PlayerPrefs.GetInt("ControlType", 1); }
        set { PlayerPrefs.SetInt("ControlType", value); }
    }

    /// <summary>
    /// Tilt sensitivity: the settings slider's value times 50.
    /// </summary>
    public float AccSensitivity
    {
        get { return PlayerPrefs.GetFloat("AccSensitivity", 10); }
        set { PlayerPrefs.SetFloat("AccSensitivity", value); }
    }

    /// <summary>
    /// Shows or hides the race's rear-view mirror.
    /// </summary>
    public void SetUseMirrors(bool use)
    {
        GameMgr.Instance.mirror.SetActive(use);
    }
}
