/*
 * Presenter for the pause panel. ShowPanel pauses the game, sets GameMgr's state to PAUSE, freezes
 * time with Time.timeScale 0 and fills the view from GameMgr stats and SetManager settings. Button
 * events from the view arrive in Execute. Execute changes the SetManager setting concerned,
 * refreshes the view, applies the change at once to the live InputSystem or camera, and then plays
 * a click sound. ResumeGame hides this panel, shows the game panel and sets the time scale back to
 * 1. LoadScene either goes to the garage scene or reloads the current scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    /// <summary>
    /// Reached through the view's OnSendMessage event. o must be a boxed bool for LoadScene and a
    /// boxed int for camera and control changes; a payload of another type throws
    /// InvalidCastException at the cast.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                LoadScene((bool)o);
                break;
            case ViewEvent.Resume:
                ResumeGame();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
                SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
                break;
            case ViewEvent.CameraChange:
                // The dropdown index is saved and also applied straight away through SetDefCamera.
                var type = (int)o;
                SetManager.Instance.CameraType = type;
                SetDefCamera(type);
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int)o;
                SetDefController();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.fun.moto.top.rider");
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(OverViewPresenter.Instance.Score(), 1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(OverViewPresenter.Instance.Score());
                break;
            case ViewEvent.Back:
                // The slider value is multiplied by 50, so 0.4 gives sensitivity 20;
                // SetMirrorsAndSound divides by 50 to restore the slider.
                SetManager.Instance.AccSensitivity = ViewComponent.AccSilder.value*50;
                InputSystem.inputSystem.accelSensibility = SetManager.Instance.AccSensitivity;
                break;
            case ViewEvent.AutoAcc:
                SetManager.Instance.AutoAcc = !SetManager.Instance.AutoAcc;
                InputSystem.inputSystem.autoAcc = SetManager.Instance.AutoAcc;
                ViewComponent.UpdateAutoAcc(SetManager.Instance.AutoAcc);
                break;
        }

        // Runs after every event, including events that match no case.
        SoundManager.Instance.PlayAudio("click");
    }

    void LoadScene(bool b)
    {
        if (b)
        {
            SceneManager.LoadScene(GameMgr.Instance.garageName);
            GameManager.ExitMenu();
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// Restores time scale 1, undoing the 0 set in ShowPanel, so the game runs again.
    /// </summary>
    void ResumeGame()
    {
        HidePanel();
        GameViewPresenter.Instance.ShowPanel();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Indices 0 to 3 reparent the camera. Any other value skips the reparenting but is still
    /// stored as currentCameraParentIndex.
    /// </summary>
    public void SetDefCamera(int ty)
    {
        switch (ty)
        {
            case 0:
                GameMgr.Instance.SetCameraParent(0);
                break;
            case 1:
                GameMgr.Instance.SetCameraParent(1);
                break;
            case 2:
                GameMgr.Instance.SetCameraParent(2);
                break;
            case 3:
                GameMgr.Instance.SetCameraParent(3);
                break;
            default:
                break;
        }

        GameMgr.Instance.currentCameraParentIndex = ty;
    }

    /// <summary>
    /// ControlType 0 selects tilt, 1 buttons and 2 wheel; any other value leaves the controller
    /// unchanged.
    /// </summary>
    public void SetDefController()
    {
        switch (SetManager.Instance.ControlType)
        {
            case 0:
                SetTiltController();
                break;
            case 1:
                SetButtonController();
                break;
            case 2:
                SetWheelController();
                break;
        }
    }

    void SetMirrorsAndSound()
    {
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
        ViewComponent.UpdateAutoAcc(SetManager.Instance.AutoAcc);
        // Reverses the Back handler's scaling, so a stored sensitivity of 20 shows as 0.4 on the
        // slider.
        ViewComponent.AccSilder.value = SetManager.Instance.AccSensitivity / 50;
    }

    void SetController(int ty)
    {
        InputSystem.inputSystem.SwitchController(ty);
    }

    /// <summary>
    /// Tilt turns wheelControl off. The button and wheel modes both turn it on and differ only in
    /// the index they pass to SwitchController.
    /// </summary>
    void SetTiltController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(0);
    }

    void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(2);
    }

    void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(1);
    }

    /// <summary>
    /// Time stops only after the panel is shown. SetDefController then applies the saved control
    /// type again before the stats and dropdowns are written to the view.
    /// </summary>
    public override void ShowPanel()
    {
        GameManager.GamePause();
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        Time.timeScale = 0;
        SetDefController();
        SetMirrorsAndSound();
        ViewComponent.UpdatePauseInfo(GameMgr.Instance.score, GameMgr.Instance.distance, GameMgr.Instance.miss,GameMgr.Instance.highSpeedAll);
        ViewComponent.dropCamera.value = GameMgr.Instance.currentCameraParentIndex;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
    }
}
