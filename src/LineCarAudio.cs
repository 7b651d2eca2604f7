using UnityEngine;

/// <summary>
/// The engine sound of the player's car.
/// </summary>
public class LineCarAudio : MonoBehaviour
{
    public AudioSource source;

    private void Start()
    {
        source.Play();
    }
}
