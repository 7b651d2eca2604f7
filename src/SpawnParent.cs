using UnityEngine;

/// <summary>
/// The spawn point ahead of the player, which GameMgr moves: AI cars and cards are put on the road
/// here, each in a random lane.
/// </summary>
public class SpawnParent : MonoBehaviour
{
    /// <summary>
    /// x of each lane.
    /// </summary>
    public float[] lanes = { -4.5f, -1.5f, 1.5f, 4.5f };
    /// <summary>
    /// Metres that the last car or card must have moved from the spawn point before the next.
    /// </summary>
    public float carGap = 25;
    public float propGap = 40;

    #region UnityMethod
    private void Awake()
    {
        GameMgr.Instance.spawnParent = this;
    }
    #endregion

    #region Method
    private Vector3 RandomLane()
    {
        return new Vector3(lanes[Random.Range(0, lanes.Length)], transform.position.y, transform.position.z);
    }

    /// <summary>
    /// Puts a waiting AI car on the road, up to the map's aiNum at once.
    /// </summary>
    public void SpawnCar()
    {
        PoolW pool = PoolW.Instance;
        if (pool.caraiActive.Count >= GameMgr.Instance.aiNum || pool.caraiNoActive.Count == 0)
        {
            return;
        }
        foreach (CarAI active in pool.caraiActive)
        {
            if (transform.position.z - active.transform.position.z < carGap) return;
        }
        CarAI car = pool.caraiNoActive[0];
        pool.caraiNoActive.RemoveAt(0);
        pool.caraiActive.Add(car);
        car.transform.position = RandomLane();
        car.gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts a card of a random colour on the road.
    /// </summary>
    public void SpawnProp()
    {
        Prop free = null;
        foreach (Prop prop in PoolManager.Instance.propList)
        {
            if (!prop.gameObject.activeSelf) free = prop;
            else if (transform.position.z - prop.transform.position.z < propGap) return;
        }
        if (free == null)
        {
            return;
        }
        free.type = Random.Range(0, 3);
        free.transform.position = RandomLane();
        free.gameObject.SetActive(true);
    }
    #endregion
}
