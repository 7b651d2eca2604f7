using System;
using UnityEngine;

/// <summary>
/// While enabled, the object's scale pulses between 1 and 1 + amount; disabled, it is back to 1.
/// </summary>
public class ChangeScale : MonoBehaviour
{
    public float amount = 0.3f;
    public float speed = 4;
    private float time;

    #region UnityMethod
    private void Update()
    {
        time += Time.deltaTime;
        float s = 1 + amount * (float)Math.Abs(Math.Sin(time * speed));
        transform.localScale = new Vector3(s, s, s);
    }

    private void OnDisable()
    {
        transform.localScale = Vector3.one;
    }
    #endregion
}
