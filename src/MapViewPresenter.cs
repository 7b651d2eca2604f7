using UnityEngine.SceneManagement;

/// <summary>
/// Level map: shows each map's lock and the chosen map's goals, and starts its race.
/// </summary>
public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    #region Method
    /// <summary>
    /// Locks and coins may have changed while the map was closed, so they are shown anew.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            view.UpdateShowImgLocked(i, MapManager.Instance.mapList[i].Locked);
        }
        SelectMap(MapManager.Instance.currentMap.Id);
        UpdateCoins();
    }

    public void UpdateCoins()
    {
        view.txtPlayerCoin.text = PlayerManager.Instance.player.Coins.ToString();
    }

    private void SelectMap(int id)
    {
        Map map = MapManager.Instance.mapList[id];
        MapManager.Instance.currentMap = map;
        view.ShowMap(id, map.sceneId, map.weather, map.roadType, map.gameType,
            map.yellowCard, map.greenCard, map.blueCard, map.missNum, map.passTime, map.award);
        // A locked map cannot be played.
        view.btnPlayy.interactable = !map.Locked;
    }

    protected override void OnViewEvent(ViewEvent viewEvent, object param)
    {
        switch (viewEvent)
        {
            case ViewEvent.SelectedMap:
                SelectMap((int)param);
                break;
            case ViewEvent.LoadScene:
                // The garage is scene 0, so a map's race scene is its sceneId + 1.
                SceneManager.LoadScene(MapManager.Instance.currentMap.sceneId + 1);
                break;
            case ViewEvent.Back:
                HidePanel();
                MenuViewPresenter.Instance.ShowPanel();
                break;
            default:
                base.OnViewEvent(viewEvent, param);
                break;
        }
    }
    #endregion
}
