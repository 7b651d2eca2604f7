using System.Collections.Generic;

/// <summary>
/// Every map of the level map, and the one chosen to play.
/// </summary>
public class MapManager
{
    public static MapManager Instance;

    public List<Map> mapList = new List<Map>();
    public Map currentMap;

    public MapManager()
    {
        Instance = this;
        for (int i = 0; i < GameData.sceneID.Length; i++)
        {
            mapList.Add(new Map(i));
        }
        // The first map is always open, so a fresh start has one to play.
        if (mapList[0].Locked)
        {
            mapList[0].Locked = false;
        }
        currentMap = mapList[0];
    }
}
