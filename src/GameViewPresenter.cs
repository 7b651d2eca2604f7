/// <summary>
/// Driving controls: held buttons steer and drive through InputSystem; boost, horn, camera and pause.
/// </summary>
public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
    #region Method
    /// <summary>
    /// The boost gauge shows the tank against the car's full Fuel.
    /// </summary>
    public void UpdateFull(float fuel)
    {
        // Fuel is divided by the car's full tank, so 30 left of 60 gives 0.5; CarManager must have
        // a current car.
        view.imgFull.fillAmount = fuel / CarManager.Instance.currentCar.Fuel;
    }

    protected override void OnViewEvent(ViewEvent viewEvent, object param)
    {
        switch (viewEvent)
        {
            case ViewEvent.Left:
                // param is the button's held state as a bool; each flag stays as last set, so a
                // press with no matching release keeps the car steering.
                InputSystem.inputSystem.left = (bool)param;
                break;
            case ViewEvent.Right:
                InputSystem.inputSystem.right = (bool)param;
                break;
            case ViewEvent.Throttle:
                InputSystem.inputSystem.throttle = (bool)param;
                break;
            case ViewEvent.Brake:
                InputSystem.inputSystem.brake = (bool)param;
                break;
            case ViewEvent.Full:
                GameMgr.Instance.CarFull((bool)param);
                break;
            case ViewEvent.Horn:
                // Horn and camera act only on the press, not on the release, so each press acts
                // once.
                if ((bool)param)
                {
                    SoundManager.Instance.PlayAudio(MusicName.medium_horn_0);
                }
                break;
            case ViewEvent.CameraChange:
                if ((bool)param)
                {
                    GameMgr.Instance.SetCameraParent();
                }
                break;
            case ViewEvent.Pause:
                // The race is paused before the pause panel opens; Pause reads no param.
                GameMgr.Instance.GamePause(false);
                PauseViewPresenter.Instance.ShowPanel();
                break;
            default:
                base.OnViewEvent(viewEvent, param);
                break;
        }
    }
    #endregion
}
