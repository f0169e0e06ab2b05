using UnityEngine;

/// <summary>
/// Drives the player's car along the road: speed from throttle and brake, a boost while the gauge
/// lasts, gear from speed, and the position across the road from steering.
/// </summary>
public class LineCarControl : MonoBehaviour
{
    public const int Gears = 6;
    /// <summary>
    /// km/h gained each second per point of the car's Acc or Brake.
    /// </summary>
    const float AccRate = 5;
    /// <summary>
    /// km/h lost each second with neither throttle nor brake.
    /// </summary>
    const float Drag = 10;
    /// <summary>
    /// How far past MaxSpeed a boost goes, in km/h.
    /// </summary>
    const float BoostSpeed = 40;
    const float GaugeDrain = 2;
    const float GaugeRefill = 0.5f;
    /// <summary>
    /// Metres each side of the road's middle, and the steering speed across it in m/s.
    /// </summary>
    public const float RoadHalfWidth = 4;
    const float SteerSpeed = 4;

    /// <summary>
    /// True: steer with the left and right buttons; false: by tilt.
    /// </summary>
    public bool wheelControl;
    /// <summary>
    /// km/h.
    /// </summary>
    public float speed;
    public int gear;
    /// <summary>
    /// The boost gauge, up to the car's Fuel.
    /// </summary>
    public float fuel;
    Car car;

    void Awake()
    {
        car = GameContext.gameContext.CurrentCar;
        fuel = car.Fuel;
    }

    void Update()
    {
        if (GameMgr.Instance.GameState == GameState.OVER)
            return;
        InputSystem input = InputSystem.inputSystem;
        float dt = Time.deltaTime;
        bool boost = input.full && fuel > 0;
        if (input.brake)
            speed -= car.Brake * AccRate * dt;
        else if (input.throttle || input.autoAcc || boost)
            speed += car.Acc * AccRate * dt;
        else
            speed -= Drag * dt;
        speed = Mathf.Clamp(speed, 0, car.MaxSpeed + (boost ? BoostSpeed : 0));
        // An empty gauge refills only once Full is let go.
        if (boost)
            fuel = Mathf.Clamp(fuel - GaugeDrain * dt, 0, car.Fuel);
        else if (!input.full)
            fuel = Mathf.Min(car.Fuel, fuel + GaugeRefill * dt);
        gear = (int)Mathf.Min(Gears - 1, speed / car.MaxSpeed * Gears);

        float steer = wheelControl ? (input.right ? 1 : 0) - (input.left ? 1 : 0) : Mathf.Clamp(input.Tilt, -1, 1);
        Vector3 p = transform.localPosition;
        p.x = Mathf.Clamp(p.x + steer * SteerSpeed * dt, -RoadHalfWidth, RoadHalfWidth);
        p.z += speed / 3.6f * dt;
        transform.localPosition = p;
    }

    /// <summary>
    /// The physics host reports a hit: the race ends as a crash.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        GameMgr.Instance.Crash();
    }

    /// <summary>
    /// A car passed close: a near miss.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        GameMgr.Instance.NearMiss();
    }
}
