/*
 * Turns driving buttons into held controls. InitPanel attaches an EventTriggerListener to every
 * button, and both press and release go through HandPress, which sends the matching ViewEvent with
 * true on press and false on release. Pause arrives through the click path in HandButton instead.
 * A GameViewPresenter component is attached at wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono
{

    /// <summary>
    /// Each constant must equal a button object's name, because HandPress switches on go.name.
    /// </summary>
    public const string btnSteerLeft = "btnSteerLeft";
    public const string btnSteerRight = "btnSteerRight";
    public const string btnFull = "btnFull";
    public const string btnBrakeW = "btnBrakeW";
    public const string btnThrottleW = "btnThrottleW";
    public const string btnBrakeG = "btnBrakeG";
    public const string btnThrottleG = "btnThrottleG";
    public const string btnThrottleA = "btnThrottleA";
    public const string btnBrakeA = "btnBrakeA";
    public const string btnHorn = "btnHorn";
    public const string btnCamera = "btnCamera";

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameViewPresenter>();
    }

    Image imgFull;
    protected override void InitPanel()
    {
        base.InitPanel();
        // Every button in ButtonDict gets the listener, including ones HandPress has no case for;
        // those fall into the default branch.
        foreach (var item in ButtonDict.Values)
        {
            var c = item.gameObject.AddComponent<EventTriggerListener>();
            c.onDown = OnDown;
            c.onUp = OnUp;
        }
        // Cached here, so UpdateImgFull needs InitPanel to have run first.
        imgFull = ImgDict["imgFull"];
    }

    /// <summary>
    /// 处理手指移开按钮
    /// </summary>
    void OnUp(GameObject go)
    {
        HandPress(go, false);
    }

    /// <summary>
    /// 处理手指放到按钮上
    /// </summary>
    /// <param name="go"></param>
    void OnDown(GameObject go)
    {
        HandPress(go, true);
    }


    /// <summary>
    /// 处理按钮的方法
    /// </summary>
    private void HandPress(GameObject go, bool b)
    {
        switch (go.name)
        {
            case btnSteerLeft:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Left, b);
                break;
            case btnSteerRight:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Right, b);
                break;
            case btnFull:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Full, b);
                break;
            // The W, G and A variants of brake and throttle send the same events, so each layout's
            // buttons produce identical messages.
            case btnBrakeW:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleW:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeG:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleG:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnThrottleA:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeA:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnHorn:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Horn, b);
                break;
            case btnCamera:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.CameraChange, b);
                break;
            default:
                break;
        }
    }

    public void UpdateImgFull(float f)
    {
        // f is scaled by 0.1: a value of 7 fills 0.7 of the image.
        imgFull.fillAmount = f * 0.1f;
    }


    protected override bool HandButton(GameObject btn)
    {
        // A click the base handler handles stops here; every path returns true.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnPause":
                // OnSendMessage is called here without the null check that HandPress uses.
                OnSendMessage(ViewEvent.Pause, null);
                break;
        }
        return true;
    }
}
