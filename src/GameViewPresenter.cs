/*
 * Turns the race's on-screen buttons into input: held states go into InputSystem flags, which
 * LineCarControl reads each frame. Horn and CameraChange act only on a press, and Pause swaps this
 * panel for the pause panel. Each frame the car's boost gauge is also passed to the view.
 */
using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
    /// <summary>
    /// The payload is true on press and false on release.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        InputSystem input = InputSystem.inputSystem;
        // Any payload other than a boolean true counts as a release, so a missing payload clears
        // the flag.
        bool held = o is bool && (bool)o;
        switch (ve)
        {
            case ViewEvent.Left:
                input.left = held;
                break;
            case ViewEvent.Right:
                input.right = held;
                break;
            case ViewEvent.Throttle:
                input.throttle = held;
                break;
            case ViewEvent.Brake:
                input.brake = held;
                break;
            case ViewEvent.Full:
                input.full = held;
                break;
            case ViewEvent.Horn:
                if (held)
                    SoundManager.Instance.PlayAudio("horn");
                break;
            case ViewEvent.CameraChange:
                if (held)
                    PauseViewPresenter.Instance.SetDefCamera((GameMgr.Instance.currentCameraParentIndex + 1) % GameMgr.Instance.cameraParents.Length);
                break;
            case ViewEvent.Pause:
                HidePanel();
                PauseViewPresenter.Instance.ShowPanel();
                break;
        }
    }

    void Update()
    {
        ViewComponent.UpdateImgFull(GameMgr.Instance.lineCarControl.fuel);
    }
}
