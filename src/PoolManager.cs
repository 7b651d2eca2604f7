using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of the cards that Prop maps put on the road.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    public GameObject prop;
    public int propCount = 10;
    public List<Prop> propList = new List<Prop>();

    #region UnityMethod
    private void Awake()
    {
        Instance = this;
    }
    #endregion

    #region Method
    public void InitAllPool()
    {
        for (int i = 0; i < propCount; i++)
        {
            propList.Add(Instantiate(prop).GetComponent<Prop>());
        }
    }
    #endregion
}
