using UnityEngine;

/// <summary>
/// An AI car of the traffic: drives forward at GameMgr.aiSpeed while State is true, and goes back to
/// the pool once the player has left it behind.
/// </summary>
public class CarAI : MonoBehaviour
{
    public bool State = true;
    /// <summary>
    /// Metres behind the player at which the car is taken away.
    /// </summary>
    public float behind = 10;

    #region UnityMethod
    private void Update()
    {
        if (State)
        {
            transform.position += new Vector3(0, 0, GameMgr.Instance.aiSpeed * Time.deltaTime);
        }
        if (transform.position.z < GameMgr.Instance.lineCarControl.transform.position.z - behind)
        {
            PoolW.Instance.HideAICar(gameObject);
        }
    }
    #endregion
}
