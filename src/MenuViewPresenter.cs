/// <summary>
/// Main menu: opens the level map, the settings and the quit and more-games dialog.
/// </summary>
public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{
    #region UnityMethod
    private void Start()
    {
        SoundManager.Instance.PlayBGM(MusicName.BGMName0);
        // After a race the garage opens on the level map.
        if (!GameMgr.Instance.menuBack)
        {
            HidePanel();
            MapViewPresenter.Instance.ShowPanel();
        }
    }
    #endregion

    #region Method
    protected override void OnViewEvent(ViewEvent viewEvent, object param)
    {
        switch (viewEvent)
        {
            case ViewEvent.Next:
                // The menu has hidden itself already.
                MapViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Level:
                HidePanel();
                MapViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Set:
                SetViewPresenter.Instance.view.ShowSetWindow();
                break;
            case ViewEvent.Exit:
                ShareViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.MoreGame:
                ShareViewPresenter.Instance.ShowPanel();
                ShareViewPresenter.Instance.view.HideYesNo();
                break;
            default:
                base.OnViewEvent(viewEvent, param);
                break;
        }
    }
    #endregion
}
