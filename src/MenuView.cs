/*
 * Runs the main menu. InitPanel resets Time.timeScale to 1. Start, not Awake, adds the
 * MenuViewPresenter. HandButton maps each clicked button's GameObject name to a ViewEvent sent
 * with a null payload.
 */
using UnityEngine;

public class MenuView : ViewMono
{

    #region Define
    public const string btnMore = "btnMore";
    public const string btnPlay = "btnPlay";
    public const string btnExit = "btnExit";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnSet = "btnSet";
    public const string btnGetFree = "btnGetFree";
    public const string btnGame1 = "btnGame1";
    public const string txtTickets = "txtTickets";
    #endregion
    #region Property
    #endregion
    #region UnityMethod      
    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
        gameObject.AddComponent<MenuViewPresenter>();
    }

    protected override void InitPanel()
    {
        base.InitPanel();
        // Time runs at normal speed whenever the menu initialises, whatever scale was set before.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// When the base handles the click it returns at once. Otherwise the name picks an event, and
    /// the method returns true either way.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn)) return true;
        switch (btn.name)
        {
            case btnMore:
                OnSendMessage(ViewEvent.MoreGame, null);
                break;
            case btnPlay:
                OnSendMessage(ViewEvent.Next, null);
                // btnPlay is the only case where the view hides its own ViewObject, and it does so
                // after sending Next.
                ViewObject.SetActive(false);
                break;
            case btnExit:
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share, null);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Level, null);
                break;
            case btnSet:
                OnSendMessage(ViewEvent.Set, null);
                break;
            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case btnGame1:
                OnSendMessage(ViewEvent.Game1, null);
                break;
        }
        return true;
    }
    #endregion
    #region Method     
    #endregion
}
