using UnityEngine;

/// <summary>
/// A card on the road: driving through it counts it in its colour and checks the map's goal.
/// </summary>
public class Prop : MonoBehaviour
{
    /// <summary>
    /// 0 yellow, 1 green, 2 blue.
    /// </summary>
    public int type;
    public float behind = 10;

    #region UnityMethod
    private void Update()
    {
        if (transform.position.z < GameMgr.Instance.lineCarControl.transform.position.z - behind)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<LineCarControl>() == null)
        {
            return;
        }
        gameObject.SetActive(false);
        switch (type)
        {
            case 0:
                GameMgr.Instance.yellow++;
                break;
            case 1:
                GameMgr.Instance.green++;
                break;
            case 2:
                GameMgr.Instance.blue++;
                break;
        }
        SoundManager.Instance.PlayAudio(MusicName.dq);
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.GetProp(type);
        GameMgr.Instance.CheckPass();
    }
    #endregion
}
