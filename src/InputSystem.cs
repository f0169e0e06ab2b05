using UnityEngine;

/// <summary>
/// The race's controls: which button group shows, what is held, and the device's tilt.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;

    public float accelSensibility;
    public bool autoAcc;
    public bool throttle;
    public bool brake;
    public bool left;
    public bool right;
    public bool full;

    /// <summary>
    /// Throttle and brake buttons of each control mode: 0 tilt, 1 buttons, 2 wheel.
    /// </summary>
    public GameObject[] throttleButtons;
    public GameObject[] brakeButtons;
    public GameObject[] steerButtons;

    void Awake()
    {
        inputSystem = this;
    }

    /// <summary>
    /// Shows the buttons of control mode type and hides the others; the steer buttons show in the
    /// button and wheel modes.
    /// </summary>
    public void SwitchController(int type)
    {
        for (int i = 0; i < throttleButtons.Length; i++)
        {
            throttleButtons[i].SetActive(i == type);
            brakeButtons[i].SetActive(i == type);
        }
        foreach (GameObject steer in steerButtons)
            steer.SetActive(type != 0);
    }

    public float Tilt
    {
        get { return Input.acceleration.x * accelSensibility; }
    }
}
