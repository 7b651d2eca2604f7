using UnityEngine;

/// <summary>
/// The engine sound of the player's car.
/// </summary>
public class LineCarAudio : MonoBehaviour
{
    public AudioSource source;

    #region UnityMethod
    private void Start()
    {
        source.Play();
    }
    #endregion
}
