using UnityEngine;

/// <summary>
/// Runs a race: spawns the chosen car, counts distance, score, near misses and high-speed time,
/// keeps the clock in the timed mode, and ends the race on a crash or when time runs out.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr Instance;

    /// <summary>
    /// The mode raced against the clock; the others run until a crash.
    /// </summary>
    public const int TimedMode = 2;
    public const float TimeLimit = 60;
    /// <summary>
    /// The timer turns red for the last seconds.
    /// </summary>
    public const float TimeWarning = 10;
    public const float HighSpeed = 100;
    const int NearMissScore = 100;
    /// <summary>
    /// Score points for each km driven, and score points for each coin earned.
    /// </summary>
    const float ScorePerKm = 1000;
    const int ScorePerCoin = 10;

    public string garageName = "Garage";
    public GameState GameState;
    public int score;
    /// <summary>
    /// km.
    /// </summary>
    public float distance;
    public int miss;
    /// <summary>
    /// Seconds driven over HighSpeed in all, and in the current streak.
    /// </summary>
    public float highSpeedAll;
    public float highSpeedOnce;
    public float timer;
    public int coins;
    public int currentCameraParentIndex;
    public Transform mainCamera;
    public Transform[] cameraParents;
    public GameObject mirror;
    public LineCarControl lineCarControl;
    float points;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Time.timeScale = 1;
        GameContext context = GameContext.gameContext;
        GameObject car = Instantiate(context.prefabs[context.CarIndex]);
        car.GetComponent<Renderer>().material.color = context.GetCarColor(context.CarIndex);
        lineCarControl = car.AddComponent<LineCarControl>();
        SetManager settings = SetManager.Instance;
        PauseViewPresenter.Instance.SetDefCamera(settings.CameraType);
        PauseViewPresenter.Instance.SetDefController();
        settings.SetUseMirrors(settings.UseMirrors);
        InputSystem.inputSystem.autoAcc = settings.AutoAcc;
        InputSystem.inputSystem.accelSensibility = settings.AccSensitivity;
        Timed = context.ModeIndex == TimedMode;
        timer = TimeLimit;
        GameState = GameState.PLAY;
    }

    /// <summary>
    /// Whether this race is against the clock, from the chosen mode.
    /// </summary>
    public bool Timed { get; private set; }

    void Update()
    {
        if (GameState == GameState.OVER)
            return;
        float dt = Time.deltaTime;
        float km = lineCarControl.speed / 3600 * dt;
        distance += km;
        points += km * ScorePerKm;
        score = (int)points;
        if (lineCarControl.speed > HighSpeed)
        {
            highSpeedOnce += dt;
            highSpeedAll += dt;
        }
        else
        {
            highSpeedOnce = 0;
        }
        if (Timed)
        {
            timer = Mathf.Clamp(timer - dt, 0, TimeLimit);
            if (timer == 0)
            {
                EndRace();
                OverViewPresenter.Instance.Show2();
            }
        }
    }

    public void SetCameraParent(int index)
    {
        mainCamera.SetParent(cameraParents[index], false);
    }

    public void NearMiss()
    {
        if (GameState == GameState.OVER)
            return;
        miss++;
        points += NearMissScore;
        score = (int)points;
    }

    public void Crash()
    {
        if (GameState == GameState.OVER)
            return;
        EndRace();
        OverViewPresenter.Instance.ShowPanel();
    }

    /// <summary>
    /// Takes the controls away, adds the coins earned from the score and keeps the mode's best
    /// score when beaten.
    /// </summary>
    void EndRace()
    {
        GameState = GameState.OVER;
        GameViewPresenter.Instance.HidePanel();
        GameContext context = GameContext.gameContext;
        coins = score / ScorePerCoin;
        context.Coins += coins;
        if (score > context.GetBestScore(context.ModeIndex))
            context.SetBestScore(context.ModeIndex, score);
    }
}
