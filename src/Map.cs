/*
 * Describes one level. The constructor reads this level's settings from the GameData tables at
 * index id and loads its locked flag (default true) and score (default 0) from PlayerPrefs, under
 * keys made of a constant prefix plus the id. The Locked and Score setters write through to
 * PlayerPrefs at once, and this is how the next map gets unlocked.
 */
using UnityEngine;
using PreviewLabs;

public class Map {

    /// <summary>
    /// Fixed at construction, and used both as the table index and as the save-key suffix.
    /// </summary>
    private int id;
    public const string STR_MAPLOCKED = "STR_MAPLOCKED";
    public const string STR_MAPTYPESCORE = "STR_MAPTYPESCORE";
    public const string STR_SOCRE = "STR_SOCRE";

    private int score;
    private bool locked;

    public string name;
    public float useTime;

    /// <summary>
    /// 地图ID
    /// </summary>
    public int num;
    /// <summary>
    /// 场景ID
    /// </summary>
    public int sceneId;

    /// <summary>
    /// 天气ID
    /// </summary>
    public int weather;
    /// <summary>
    /// 跑道行驶
    /// </summary>
    public RoadType roadType;
    /// <summary>
    /// 任务类型：道具收集、行驶距离、死亡次数
    /// </summary>
    public GameType gameType;
    /// <summary>
    /// 限制时间(单位：s)
    /// </summary>
    public int passTime;
    #region 道具收集
    /// <summary>
    /// yellow card num
    /// </summary>
    public int yellowCard;
    /// <summary>
    /// green card num
    /// </summary>
    public int greenCard;
    /// <summary>
    /// blue card num
    /// </summary>
    public int blueCard;
    #endregion

    /// <summary>
    /// 行驶距离
    /// </summary>
    public float distance;
    /// <summary>
    /// 误判次数
    /// </summary>
    public int missNum;

    /// <summary>
    /// 过关奖励
    /// </summary>
    public int award;
    /// <summary>
    /// AI车辆个数
    /// </summary>
    public int aiNum;

    public enum RoadType
    {
        One,
        Two,
        Timer,
        No
    }

    public enum GameType
    {
        Prop,
        Distance,
        Miss
    }

    /// <summary>
    /// id must be a valid index into every GameData table used here.
    /// </summary>
    public Map(int id)
    {
        this.id = id;
        // Example: id 3 reads the key "STR_MAPLOCKED3". With no saved value the map starts locked.
        locked = PlayerPrefs.GetBool(STR_MAPLOCKED + id, true);
        score = PlayerPrefs.GetInt(STR_SOCRE + id, 0);

        sceneId = GameData.sceneID[id];
        weather = GameData.weather[id];
        roadType = (RoadType)GameData.roadType[id];
        // The raw table integer is cast, so 0, 1 and 2 mean Prop, Distance and Miss in declaration
        // order.
        gameType = (GameType)GameData.gameType[id];
        passTime = GameData.passTimes[id];
        yellowCard = GameData.yellowCard[id];
        greenCard = GameData.greenCard[id];
        blueCard = GameData.blueCard[id];
        distance = GameData.distance[id];
        missNum = GameData.missNum[id];
        aiNum = GameData.aiNum[id];

        award = GameData.award[id];
    }

    public bool Locked
    {
        get
        {
            return locked;
        }

        // Saved as soon as it is set, with no separate save step.
        set
        {
            locked = value;
            PlayerPrefs.SetBool(STR_MAPLOCKED + Id, value);
        }
    }

    public int Score
    {
        get
        {
            return score;
        }

        set
        {
            score = value;
            PlayerPrefs.SetInt(STR_SOCRE + Id, value);
        }
    }

    public int Id
    {
        get
        {
            return id;
        }
    }
}
