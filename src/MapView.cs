/*
 * Runs the level-select map screen. Awake registers a click listener on each selectMapImgs entry;
 * a click parses the entry's GameObject name as a map id and sends SelectedMap. ShowMap fills the
 * info panel for one map, and UpdateShowImgLocked sets each icon's locked or unlocked look. Down
 * and Drag pan imgMaps within the imgx–imgX and imgy–imgY bounds. ShowPanel and HidePanel set
 * carContatiner to the opposite of the panel's visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MapView : ViewMono
{

    #region Define
    /// <summary>
    /// HandButton compares these against the clicked button's GameObject name.
    /// </summary>
    public const string btnBack = "btnBack";
    public const string btnBack1 = "btnBack1";
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";
    public const string btnPlay = "btnPlay";
    /// <summary>
    /// Keys into ImgDict and TextDict for the parts of the info panel that ShowMap rewrites.
    /// </summary>
    private string imginfo = "imginfo";
    private string imgLocked = "imgLocked";
    private string imgGameTypeProp = "imgGameTypeProp";
    private string imgGameTypeDistance = "imgGameTypeDistance";
    private string imgGameTypeMiss = "imgGameTypeMiss";
    private string imgWeather = "imgWeather";
    private string imgScene = "imgScene";
    private string imgType = "imgType";
    private string txtYellowNum = "txtYellowNum";
    private string txtGreenNum = "txtGreenNum";
    private string txtBuleNum = "txtBuleNum";
    private string txtMiss = "txtMiss";
    private string txtAward = "txtAward";
    private string txtMapID = "txtMapID";
    private string txtWeather = "txtWeather";
    private string txtScene = "txtScene";
    private string txtType = "txtType";
    #endregion

    #region Property
    public Sprite locked;
    public Sprite ok;
    public Sprite scene0;
    public Sprite scene1;
    public Sprite gametype0;
    public Sprite gametype1;
    public Sprite weather0;
    public Sprite weather1;
    public Sprite weather2;
    public Sprite currentMap;
    /// <summary>
    /// ShowMap chooses one of these strings by scene index, weather index or road type.
    /// </summary>
    public string Scene0Name;   //简易的代码多语言
    public string Scene1Name;
    public string Scene2Name;
    public string Scene3Name;
    public string Scene4Name;
    public string Weather0Name;
    public string Weather1Name;
    public string Weather2Name;
    public string TypeName0;
    public string TypeName1;

    /// <summary>
    /// Applied only when an icon is unlocked; the locked branch changes the sprite alone.
    /// </summary>
    private Vector3 unlockedScale = new Vector3(1.5f, 1.5f, 1.5f);
    public GameObject carContatiner;
    /// <summary>
    /// Pan bounds for imgMaps in local space: imgX and imgY are the maxima, imgx and imgy the
    /// minima.
    /// </summary>
    public float imgX;
    public float imgx;
    public float imgY;
    public float imgy;
    RectTransform imgMaps;
    public Image[] selectMapImgs;

    [HideInInspector]
    public Image imgcar;
    [HideInInspector]
    public Button btnPlayy;
    [HideInInspector]
    public Text txtPlayerCoin;

    #endregion


    #region UnityMethod

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<MapViewPresenter>();
        imgMaps = ImgDict["imgMaps"].rectTransform;
        // Each entry's GameObject name must be its own index in this array. OnBtnSceneClick parses
        // the name, and ShowMap uses the same id to index the array.
        for (int i = 0; i < selectMapImgs.Length; i++)
        {
            EventTriggerListener listen = EventTriggerListener.Get(selectMapImgs[i].gameObject);
            listen.onClick = OnBtnSceneClick;
        }
        imgcar = ImgDict["imgcar"];
        btnPlayy = ButtonDict[btnPlay];
        txtPlayerCoin = TextDict["txtPlayerCoin"];
    }

    /// <summary>
    /// carContatiner is hidden while the map shows and restored when the panel hides.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        carContatiner.SetActive(false);
    }

    public override void HidePanel()
    {
        base.HidePanel();
        carContatiner.SetActive(true);
    }

    /// <summary>
    /// Returns true for any button, matched or not; btnPlay, btnBack and btnGetFree send their
    /// events with a null payload.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn)) return true;
        switch (btn.name)
        {
            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene, null);
                break;
            case btnBack:
                OnSendMessage(ViewEvent.Back, null);
                break;
            case btnGetFree:
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }
        return true;
    }

    #endregion

    #region Method     

    /// <summary>
    /// currentMapid is zero-based and must be a valid selectMapImgs index. First all three
    /// game-type panels are hidden, then only the one for gt is shown.
    /// </summary>
    public void ShowMap(int currentMapid, int scene, int weather, Map.RoadType type, 
        Map.GameType gt, 
        int yellowNum,
        int greenNum,
        int buleNum,
        int miss,
        int time,
        int award)
    {
        ImgDict[imginfo].transform.position = selectMapImgs[currentMapid].transform.position;
        ImgDict[imgGameTypeProp].gameObject.SetActive(false);
        ImgDict[imgGameTypeDistance].gameObject.SetActive(false);
        ImgDict[imgGameTypeMiss].gameObject.SetActive(false);
        switch (gt)
        {
            case Map.GameType.Prop:
                ImgDict[imgGameTypeProp].gameObject.SetActive(true);
                TextDict[txtYellowNum].text = yellowNum.ToString();
                TextDict[txtGreenNum].text = greenNum.ToString();
                TextDict[txtBuleNum].text = buleNum.ToString();
                break;
            case Map.GameType.Distance:
                ImgDict[imgGameTypeDistance].gameObject.SetActive(true);
                break;
            case Map.GameType.Miss:
                ImgDict[imgGameTypeMiss].gameObject.SetActive(true);
                // For example, miss 5 and time 60 produce "OverTake 5 Cars In 60 Seconds", with
                // both numbers in green rich text.
                TextDict[txtMiss].text = "OverTake <color=#28ff00ff>" + miss + "</color> Cars In <color=#28ff00ff>"+ time + "</color> Seconds";
                break;
            default:
                break;
        }
        // The label shows the id plus one, so map 0 appears as "1".
        TextDict[txtMapID].text = (currentMapid + 1).ToString();
        TextDict[txtAward].text = award.ToString();
        switch (scene)
        {
            case 0:
                TextDict[txtScene].text = Scene0Name;
                ImgDict[imgScene].sprite = scene0;
                break;
            case 1:
                TextDict[txtScene].text = Scene1Name;
                ImgDict[imgScene].sprite = scene1;
                break;
            // Scenes 2 to 4 set only the name, so imgScene keeps whatever sprite it had before.
            case 2:
                TextDict[txtScene].text = Scene2Name;
                break;
            case 3:
                TextDict[txtScene].text = Scene3Name;
                break;
            case 4:
                TextDict[txtScene].text = Scene4Name;
                break;
            default:
                break;
        }
        switch (weather)
        {
            case 0:
                TextDict[txtWeather].text = Weather0Name;
                ImgDict[imgWeather].sprite = weather0;
                break;
            case 1:
                TextDict[txtWeather].text = Weather1Name;
                ImgDict[imgWeather].sprite = weather1;
                break;
            case 2:
                TextDict[txtWeather].text = Weather2Name;
                ImgDict[imgWeather].sprite = weather2;
                break;
            default:
                break;
        }
        switch (type)
        {
            case Map.RoadType.One:
                TextDict[txtType].text = TypeName0;
                ImgDict[imgType].sprite = gametype0;
                break;
            case Map.RoadType.Two:
                TextDict[txtType].text = TypeName1;
                ImgDict[imgType].sprite = gametype1;
                break;
            default:
                break;
        }
        // The car marker moves onto the selected map's icon.
        imgcar.transform.position = selectMapImgs[currentMapid].transform.position;
    }


    public void UpdateShowImgLocked(int id, bool Locked)
    {
        if (Locked)
        {
            selectMapImgs[id].sprite = locked;
        }
        else
        {
            selectMapImgs[id].sprite = ok;
            selectMapImgs[id].transform.localScale = unlockedScale;
        }
    }

    /// <summary>
    /// int.Parse throws a FormatException when the name is not an integer.
    /// </summary>
    public void OnBtnSceneClick(GameObject go)
    {
        int id = int.Parse(go.name);
        OnSendMessage(ViewEvent.SelectedMap, id);
    }

    /// <summary>
    /// Both positions start at the touch point, so the first Drag moves by the distance from where
    /// the press began.
    /// </summary>
    public void Down(BaseEventData data)
    {
        nowPos = ((PointerEventData)data).position;
        lastPos = ((PointerEventData)data).position;
    }
    Vector3 nowPos;
    Vector3 lastPos;
    /// <summary>
    /// Adds the pointer's change since the last event to imgMaps' local position and clamps each
    /// axis. For example, x at 0 dragged by +50 with imgX 30 ends at 30. lastPos then advances so
    /// the next delta is incremental.
    /// </summary>
    public void Drag(BaseEventData data)
    {
        nowPos = ((PointerEventData)data).position;
        float d = nowPos.x - lastPos.x;
        float y = nowPos.y - lastPos.y;
        Vector3 v1 = imgMaps.localPosition;
        v1.x += d;
        v1.y += y;
        // z is forced to 0 whatever the previous local z was.
        v1.z = 0;
        if (v1.x > imgX)
        {
            v1.x = imgX;
        }
        if (v1.x < imgx)
        {
            v1.x = imgx;
        }
        if (v1.y > imgY)
        {
            v1.y = imgY;
        }
        if (v1.y < imgy)
        {
            v1.y = imgy;
        }
        imgMaps.localPosition = v1;
        lastPos = nowPos;
    }
    #endregion
}
