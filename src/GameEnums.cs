/// <summary>
/// Game-wide enums for camera type, game state, game state WLT, input type and Way, each numbered
/// from zero in declared order.
/// </summary>
public enum CameraType
{
    Left,
    Right,
    Center,
    Back,
    Forward
}

public enum GameState
{
    HOME,
    CARSSELECT,
    PAUSE,
    OVER,
    PLAY,
    LEVEL
}

public enum GameStateWLT
{
    NONE,
    MENU,
    EXIT,
    PAUSE,
    GAMEPLAY,
    GAMEOVER
}

public enum InputType
{
    Keyboard,
    Mobile
}

public enum Way
{
    One,
    Two,
    Three,
    Foure
}
