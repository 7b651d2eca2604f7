/// <summary>
/// The game's callbacks from the store and ad SDK.
/// </summary>
public class GameInterfaceImp : GameInterface
{
    /// <summary>
    /// On the crashed screen a watched video continues the run; elsewhere it gives free coins.
    /// </summary>
    public override void OnRewardVideoWatched()
    {
        OverViewPresenter over = ViewPresenterMono<OverViewPresenter, OverView>.Instance;
        if (over != null && over.IsCrashed)
        {
            over.HidePanel();
            GameMgr.Instance.GamePause(true);
            GameMgr.Instance.CotinueGame();
        }
        else
        {
            PlayerManager.Instance.AddCoins(GameData.freeCoins);
            MapViewPresenter map = ViewPresenterMono<MapViewPresenter, MapView>.Instance;
            if (map != null)
            {
                map.UpdateCoins();
            }
        }
    }
}
