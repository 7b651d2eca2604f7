using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of the AI cars: as many as the map's aiNum, each either on the road or waiting.
/// </summary>
public class PoolW : MonoBehaviour
{
    public static PoolW Instance;

    public GameObject aiCar;
    public List<CarAI> caraiActive = new List<CarAI>();
    public List<CarAI> caraiNoActive = new List<CarAI>();

    #region UnityMethod
    private void Awake()
    {
        Instance = this;
    }
    #endregion

    #region Method
    public void Init()
    {
        for (int i = 0; i < GameMgr.Instance.aiNum; i++)
        {
            caraiNoActive.Add(Instantiate(aiCar).GetComponent<CarAI>());
        }
    }

    public void HideAICar(GameObject obj)
    {
        CarAI car = obj.GetComponent<CarAI>();
        obj.SetActive(false);
        caraiActive.Remove(car);
        if (!caraiNoActive.Contains(car))
        {
            caraiNoActive.Add(car);
        }
    }
    #endregion
}
