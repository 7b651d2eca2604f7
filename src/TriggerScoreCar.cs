using UnityEngine;

/// <summary>
/// A wide, thin trigger that GameMgr keeps at the player's car: an AI car that enters it is passing
/// close beside the player.
/// </summary>
public class TriggerScoreCar : MonoBehaviour
{
    #region UnityMethod
    private void Awake()
    {
        GameMgr.Instance.triggerScoreCar = gameObject;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<CarAI>() != null)
        {
            GameMgr.Instance.ShowPass(other.transform.position.x);
        }
    }
    #endregion
}
