using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every presenter: sits beside its view, which adds it, and is reached through the static
/// Instance. The events that several screens send are handled here once.
/// </summary>
public class ViewPresenterMono<TPresenter, TView> : MonoBehaviour
    where TPresenter : ViewPresenterMono<TPresenter, TView>
    where TView : ViewMono
{
    public static TPresenter Instance;

    [HideInInspector]
    public TView view;

    #region UnityMethod
    protected virtual void Awake()
    {
        Instance = (TPresenter)this;
        view = GetComponent<TView>();
        view.onViewEvent = OnViewEvent;
    }
    #endregion

    #region Method
    public virtual void ShowPanel()
    {
        view.ShowPanel();
    }

    public virtual void HidePanel()
    {
        view.HidePanel();
    }

    protected virtual void OnViewEvent(ViewEvent viewEvent, object param)
    {
        switch (viewEvent)
        {
            case ViewEvent.Rate:
                GameManager.Rate();
                break;
            case ViewEvent.Share:
                GameManager.Share();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboard(PlayerManager.Instance.player.Score);
                break;
            case ViewEvent.Game1:
                GameManager.OpenStore(AdsIds.game1);
                break;
            case ViewEvent.Game2:
                GameManager.OpenStore(AdsIds.game2);
                break;
            case ViewEvent.FreeCoins:
                // The SDK calls back GameInterfaceImp once the video is watched.
                GameManager.ShowRewardVideo();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.Sound = !SetManager.Instance.Sound;
                UpdateSettings();
                break;
            case ViewEvent.Mirrors:
                SetManager.Instance.SetUseMirrors(!SetManager.Instance.UseMirrors);
                UpdateSettings();
                break;
            case ViewEvent.CameraChange:
                SetManager.Instance.CameraType = (int)param;
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int)param;
                break;
        }
    }

    /// <summary>
    /// Settings panels show the saved switches here.
    /// </summary>
    protected virtual void UpdateSettings()
    {
    }

    /// <summary>
    /// A settings panel shows every saved setting.
    /// </summary>
    protected void ShowSettings(Dropdown dropCamera, Dropdown dropControl)
    {
        UpdateSettings();
        dropCamera.SetValueWithoutNotify(SetManager.Instance.CameraType);
        dropControl.SetValueWithoutNotify(SetManager.Instance.ControlType);
    }

    protected static string OnOff(bool b)
    {
        return b ? SetView.on : SetView.off;
    }

    /// <summary>
    /// Level in a race: back to the garage, which opens the level map since menuBack is false.
    /// </summary>
    protected static void BackToLevel()
    {
        GameMgr.Instance.menuBack = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
    #endregion
}
