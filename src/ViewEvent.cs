/// <summary>
/// Event kinds that views send to presenters through Execute, along with separate game and
/// over-screen event sets. Each presenter handles the ViewEvent cases it knows and either ignores
/// the rest or throws.
/// </summary>
public enum ViewEvent
{
    Sign,
    MoreGame,
    Back,
    Next,
    LoadScene,
    Exit,
    Rate,
    Share,
    Rank,
    Level,
    Achievement,
    Set,
    FreeCoins,
    Game1,
    Game2,
    Game3,
    PreCar,
    NextCar,
    BuyCar,
    ShowColor,
    ChangeColor,
    ColorRest,
    ApplyColor,
    Upgrade,
    Bonus,
    Sound,
    Mirrors,
    CameraChange,
    ControlChange,
    Locked,
    SelectedMap,
    SelectedType,
    Resume,
    Restart,
    AutoAcc,
    Left,
    Right,
    Brake,
    Throttle,
    Pause,
    Full,
    Horn
}

/// <summary>
/// Declared apart from ViewEvent, so shared names have different numbers: Throttle is 38 there and
/// 0 here.
/// </summary>
public enum GameViewEvent
{
    Throttle,
    Full,
    Brake,
    Pause,
    Retry,
    Left,
    Right,
    Horn,
    ChangeCamera
}

public enum OverViewEvent
{
    Restart,
    Achievement,
    Menu,
    Free,
    Cancel,
    Rank,
    TG,
    Rate,
    Share
}
