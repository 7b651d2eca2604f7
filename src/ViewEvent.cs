/// <summary>
/// Events that views send to their presenters.
/// </summary>
public enum ViewEvent
{
    #region Garage
    Next,
    Level,
    Set,
    Exit,
    MoreGame,
    SelectedMap,
    LoadScene,
    Back,
    #endregion

    #region Store and SDK
    Rate,
    Share,
    Rank,
    Game1,
    Game2,
    FreeCoins,
    #endregion

    #region Settings
    Sound,
    Mirrors,
    CameraChange,
    ControlChange,
    #endregion

    #region Race
    /// <summary>
    /// Left through Horn, and CameraChange, arrive with a bool param for pressed or released, which
    /// GameViewPresenter casts.
    /// </summary>
    Left,
    Right,
    Throttle,
    Brake,
    Full,
    Horn,
    Pause,
    Resume,
    Restart,
    Achievement,
    #endregion
}
