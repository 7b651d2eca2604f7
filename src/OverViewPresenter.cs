/*
 * Drives the end-of-race screen. Callers hand the result and the earnings to Show and
 * UpdateOverInfo, which pass them unchanged to the OverView. The view's buttons come back as
 * ViewEvents: Next moves MapManager to the following map and loads its race scene, Restart hands
 * over to GameMgr, Achievement returns to the level map, and anything else goes to the base
 * presenter.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// Results screen: next map, restart, back to the level map, and the crashed screen's continue.
/// </summary>
public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    #region Property
    /// <summary>
    /// True while the crashed screen waits for Free or Cancel.
    /// </summary>
    public bool IsCrashed
    {
        get
        {
            // Both the view object and the crashed image must be active; the results screen on its
            // own gives false.
            return view.ViewObject.activeSelf && view.ImgDict[OverView.imgCrashed].gameObject.activeSelf;
        }
    }
    #endregion

    #region Method
    public void Show(bool isWin, bool isTimeOver)
    {
        view.Show(isWin, isTimeOver);
    }

    public void UpdateOverInfo(int score, int coins, float dis, float miss, float highSpeed,
        int missCoins, int disCoins, int highSpeedCoins, int awardCoins)
    {
        view.UpdateOverInfo(score, coins, dis, miss, highSpeed, missCoins, disCoins, highSpeedCoins, awardCoins);
    }

    protected override void OnViewEvent(ViewEvent viewEvent, object param)
    {
        switch (viewEvent)
        {
            case ViewEvent.Next:
                // The next map is the list entry at the current Id plus one, so Id must equal its
                // list index: from map 2 it takes mapList[3], and a sceneId of 1 then loads scene
                // 2, Race1.
                MapManager.Instance.currentMap = MapManager.Instance.mapList[MapManager.Instance.currentMap.Id + 1];
                SceneManager.LoadScene(MapManager.Instance.currentMap.sceneId + 1);
                break;
            case ViewEvent.Restart:
                GameMgr.Instance.ReStartGame();
                break;
            case ViewEvent.Achievement:
                BackToLevel();
                break;
            default:
                base.OnViewEvent(viewEvent, param);
                break;
        }
    }
    #endregion
}
