using UnityEngine;

/// <summary>
/// Drives the player's car from the held buttons each frame; disabled, it leaves the car standing.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;

    public LineCarControl lineCarControl;
    public bool left;
    public bool right;
    public bool throttle;
    public bool brake;

    #region UnityMethod
    private void Awake()
    {
        inputSystem = this;
    }

    private void Update()
    {
        lineCarControl.Move(throttle, brake, (right ? 1 : 0) - (left ? 1 : 0));
    }
    #endregion
}
