/// <summary>
/// Type of GameMgr.GameState; nothing reads or sets a value of it yet.
/// </summary>
public enum GameState
{
}
