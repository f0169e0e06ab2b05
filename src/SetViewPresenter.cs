/*
 * Presenter for the settings window. ShowSeting opens the window and fills its toggles, dropdowns
 * and slider from SetManager, and Execute writes each user change back to SetManager. Unlike the
 * pause presenter, it only stores the values and does not push them to the input system or the
 * camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    // Use this for initialization
    protected override void Awake()
    {
        // base.Awake fetches the view, assigns Instance through GetComponent and subscribes
        // Execute; Instance is then set to this directly.
        base.Awake();
        Instance = this;
    }

    /// <summary>
    /// No click sound is played here. o is cast to int only for the camera and control change
    /// events.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
                break;
            case ViewEvent.CameraChange:
                SetManager.Instance.CameraType = (int)o;
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int)o;
                break;
            case ViewEvent.Back:
                // Stores the slider value times 50; ShowSeting divides by 50, so a slider value of
                // 0.5 is saved as 25 and shown again as 0.5.
                SetManager.Instance.AccSensitivity = ViewComponent.sensitivity.value * 50;
                break;
            case ViewEvent.AutoAcc:
                SetManager.Instance.AutoAcc = !SetManager.Instance.AutoAcc;
                ViewComponent.UpdateAutoAcc(SetManager.Instance.AutoAcc);
                break;
        }
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
    }


    public void ShowSeting()
    {
        ViewComponent.ShowSetWindow();
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors);
        ViewComponent.UpdateAutoAcc(SetManager.Instance.AutoAcc);
        ViewComponent.dropCamera.value = SetManager.Instance.CameraType;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
        ViewComponent.sensitivity.value = SetManager.Instance.AccSensitivity / 50;
    }
}
