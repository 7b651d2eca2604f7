/*
 * Turns press and release on the driving controls into view events. InitPanel attaches an
 * EventTriggerListener to every button in ButtonDict. Its onDown and onUp reach BTN with true and
 * false, and BTN picks the event from the button's GameObject name. Pause goes through the
 * HandButton click path instead, and Awake adds the GameViewPresenter.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono
{

    #region Define   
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
    #endregion
    #region Property     
    [HideInInspector]
    public Image imgFull;

    #endregion

    #region UnityMehtod
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<GameViewPresenter>();
    }

    protected override void InitPanel()
    {
        base.InitPanel();
        // Every button gets the listener, not only driving controls. A button whose name BTN does
        // not list sends nothing on press or release.
        foreach (var item in ButtonDict.Values)
        {
            EventTriggerListener listen = item.gameObject.AddComponent<EventTriggerListener>();
            listen.onDown = OnDown;
            listen.onUp = OnUp;
        }
        imgFull = ImgDict["imgFull"];
    }
    #endregion

    #region Method
    /// <summary>
    /// b is true on press and false on release. The W, G and A variants of brake and throttle send
    /// the same event, so the receiver cannot tell which layout was touched.
    /// </summary>
    void BTN(GameObject go, bool b)
    {
        switch (go.name)
        {
            case btnSteerLeft:
                OnSendMessage(ViewEvent.Left, b);
                break;
            case btnSteerRight:
                OnSendMessage(ViewEvent.Right, b);
                break;
            case btnFull:
                OnSendMessage(ViewEvent.Full, b);
                break;
            case btnBrakeW:
                OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleW:
                OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeG:
                OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleG:
                OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnThrottleA:
                OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeA:
                OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnHorn:
                OnSendMessage(ViewEvent.Horn, b);
                break;
            case btnCamera:
                OnSendMessage(ViewEvent.CameraChange, b);
                break;
            default:
                break;
        }
    }

    void OnUp(GameObject go)
    {
        BTN(go, false);
    }

    void OnDown(GameObject go)
    {
        BTN(go, true);
    }
    /// <summary>
    /// Returns true whether or not the name matched. btnPause sends Pause with a null payload.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn)) return true;
        switch (btn.name)
        {
            case "btnPause":
                OnSendMessage(ViewEvent.Pause, null);
                break;
        }
        return true;
    }
    #endregion

}
