using System;
using UnityEngine;

/// <summary>
/// Racing HUD: time, speed, gear, distance, the map's goal and the pop-ups for passes and cards.
/// </summary>
public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{
    #region Property
    /// <summary>
    /// The pulse of the time text in the last ten seconds.
    /// </summary>
    [HideInInspector]
    public ChangeScale cs;
    #endregion

    #region UnityMethod
    protected override void Awake()
    {
        base.Awake();
        cs = view.changeScale;
    }
    #endregion

    #region Method
    public void UpdateTime(int time)
    {
        view.txtTime.text = time.ToString();
    }

    /// <summary>
    /// Shows the goal of the map's type only: 0 of each card target, the distance bar or the
    /// overtakes left.
    /// </summary>
    public void InitTargetYGB(int yellow, int green, int blue, int miss)
    {
        view.imgProp.gameObject.SetActive(GameMgr.Instance.isProp);
        view.imgDis.gameObject.SetActive(GameMgr.Instance.isDis);
        view.txtovertakes.gameObject.SetActive(GameMgr.Instance.isMiss);
        view.txtYellow.text = "0/" + yellow;
        view.txtGreen.text = "0/" + green;
        view.txtBlue.text = "0/" + blue;
        view.imgDis.fillAmount = 0;
        UpdateMiss(miss);
    }

    public void UpdateInfo(float speed, int gear, float distance)
    {
        view.txtCurrentSpeed.text = ((int)speed).ToString();
        view.txtCurrentGear.text = gear.ToString();
        view.txtDis.text = ((int)distance).ToString();
    }

    public void UpdateImgDis(float distance, float targetDistance)
    {
        view.imgDis.fillAmount = Math.Min(1, distance / targetDistance);
    }

    public void ShowPass(bool isRight)
    {
        view.PassAni(isRight);
    }

    public void UpdateMiss(int miss)
    {
        view.txtMiss.text = miss.ToString();
    }

    /// <summary>
    /// The last ten seconds: the time text pulses on a red background.
    /// </summary>
    public void BreforTen(bool b)
    {
        cs.enabled = b;
        view.ImgTimeBgColor = b ? Color.red : Color.white;
    }

    public void UpdateHighSpeed(float time)
    {
        view.HighSpeedOnce = time;
    }

    public void ShowOrHideHighSpeed(bool b)
    {
        view.ShowOrHideHighSpeed(b);
    }

    /// <summary>
    /// A card was picked up: 0 yellow, 1 green, 2 blue.
    /// </summary>
    public void GetProp(int i)
    {
        view.GetProp(i);
        GameMgr gm = GameMgr.Instance;
        view.txtYellow.text = gm.yellow + "/" + gm.targetYellow;
        view.txtGreen.text = gm.green + "/" + gm.targetGreen;
        view.txtBlue.text = gm.blue + "/" + gm.targetBlue;
    }
    #endregion
}
