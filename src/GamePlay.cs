using UnityEngine;

/// <summary>
/// The race scene's driver: puts the current car in, starts the map and runs GameMgr every frame.
/// Its position is where distance is counted from.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;

    /// <summary>
    /// The far camera view, kept behind the car along z.
    /// </summary>
    public Transform CameraFollow3;
    /// <summary>
    /// x and y of the far view, and how far behind the car it stays.
    /// </summary>
    public Vector3 follow;
    /// <summary>
    /// Clock sound of the last ten seconds.
    /// </summary>
    public AudioSource countDown;

    #region UnityMethod
    private void Awake()
    {
        Instance = this;
        // The car's LineCarControl registers itself with GameMgr when it wakes.
        Instantiate(GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id]).SetActive(true);
    }

    private void Start()
    {
        GameMgr.Instance.LoadMaps();
        GameMgr.Instance.InitPlayer();
        SoundManager.Instance.PlayBGM(MusicName.BGMName1);
    }

    private void Update()
    {
        GameMgr.Instance.GameUpdate();
    }
    #endregion
}
