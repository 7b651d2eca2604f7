/*
 * Sets up global game state when the first GameContext wakes. It keeps the screen on, sets a
 * package name and interface, and creates each manager whose Instance is still null. Later copies
 * destroy themselves.
 */
using UnityEngine;

public class GameContext : MonoBehaviour
{

    public static GameContext gameContext;

    public GameObject[] prefabs;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Destroying duplicates keeps the static reference on the first instance.
        if (gameContext != null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        gameContext = this;

        GameManager.SetPackage("com.traffic.racing.dd");
       
        GameInterface m_GameInterface = new GameInterfaceImp();
        m_GameInterface.SetInterface(m_GameInterface);

        // The car manager gets the count of prefabs assigned in the inspector, so an empty array
        // passes zero.
        if (CarManager.Instance == null)
            new CarManager(gameContext.prefabs.Length);
        if (PlayerManager.Instance == null)
            new PlayerManager();
        if (SetManager.Instance == null)
            new SetManager();
        if (MapManager.Instance == null)
            new MapManager();
        if (GameMgr.Instance == null)
            new GameMgr();
        if (ResManager.Instance == null)
            new ResManager();

        Time.timeScale = 1;
    }
}
