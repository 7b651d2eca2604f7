/// <summary>
/// Holds the player's saved records.
/// </summary>
public class PlayerManager
{
    public static PlayerManager Instance;

    public Player player;

    public PlayerManager()
    {
        Instance = this;
        player = new Player();
    }

    public void AddCoins(int coins)
    {
        player.Coins += coins;
    }
}
