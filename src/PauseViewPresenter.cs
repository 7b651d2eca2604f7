using UnityEngine.SceneManagement;

/// <summary>
/// Pause menu: resume, quit, restart, the race's settings and the pedal layout.
/// </summary>
public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    #region Method
    /// <summary>
    /// Shows the settings, with the camera view in use, and the run so far: the score it would earn
    /// now (a tenth of the distance, as the results count it), the distance in km, overtakes and
    /// seconds at high speed.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        ShowSettings(view.dropCamera, view.dropControl);
        view.dropCamera.SetValueWithoutNotify(GameMgr.Instance.currentCameraParentIndex);
        GameMgr gm = GameMgr.Instance;
        view.UpdatePauseInfo((int)(gm.distance * 0.1f), gm.distance / 1000, gm.miss, gm.highSpeedAll);
    }

    /// <summary>
    /// Shows the pedal pair of the saved layout: 0 W, 1 G, 2 A.
    /// </summary>
    public void SetDefController()
    {
        int control = SetManager.Instance.ControlType;
        GameView gameView = ViewPresenterMono<GameViewPresenter, GameView>.Instance.view;
        gameView.SetButtonActive(GameView.btnThrottleW, control == 0);
        gameView.SetButtonActive(GameView.btnBrakeW, control == 0);
        gameView.SetButtonActive(GameView.btnThrottleG, control == 1);
        gameView.SetButtonActive(GameView.btnBrakeG, control == 1);
        gameView.SetButtonActive(GameView.btnThrottleA, control == 2);
        gameView.SetButtonActive(GameView.btnBrakeA, control == 2);
    }

    protected override void UpdateSettings()
    {
        view.UpdateSound(OnOff(SetManager.Instance.Sound));
        view.UpdateMirrors(OnOff(SetManager.Instance.UseMirrors));
    }

    protected override void OnViewEvent(ViewEvent viewEvent, object param)
    {
        switch (viewEvent)
        {
            case ViewEvent.Resume:
                HidePanel();
                GameMgr.Instance.GamePause(true);
                break;
            case ViewEvent.LoadScene:
                // true quits to the garage, false restarts the race.
                if ((bool)param)
                {
                    SceneManager.LoadScene(0);
                }
                else
                {
                    GameMgr.Instance.ReStartGame();
                }
                break;
            case ViewEvent.Level:
                BackToLevel();
                break;
            case ViewEvent.CameraChange:
                // In the race the chosen view takes effect at once.
                base.OnViewEvent(viewEvent, param);
                GameMgr.Instance.currentCameraParentIndex = (int)param;
                GameMgr.Instance.SetCameraParent((int)param);
                break;
            case ViewEvent.ControlChange:
                base.OnViewEvent(viewEvent, param);
                SetDefController();
                break;
            default:
                base.OnViewEvent(viewEvent, param);
                break;
        }
    }
    #endregion
}
