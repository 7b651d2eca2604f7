// The scenes as the game's scenes hold them: the objects, names and inspector fields that the scripts
// look up, with blank sprites and clips (there is no art and no audio output).
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder is handed to SceneManager by Program; the names and nesting here must match the
/// names the scripts and the host's commands use.
/// </summary>
static class Scenes
{
    #region Garage
    /// <summary>
    /// Scene 0: menu, level map, settings and the quit dialog.
    /// </summary>
    public static void Garage()
    {
        // GameContext is created first, so its behaviour is earliest in the engine's list and gets
        // Start and Update before every other script in the scene.
        Context();
        SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
        string[] clips = { MusicName.BGMName0, MusicName.BGMName1, MusicName.ZQ, MusicName.medium_horn_0, MusicName.medium_horn_1,
            MusicName.Collsion, MusicName.dq, MusicName.MoneyCounter, MusicName.ClockTicking, MusicName.Failed, MusicName.Success };
        // One blank clip for each sound the SoundManager is given, each named after its MusicName
        // constant.
        sound.clips = Array.ConvertAll(clips, c => new AudioClip { name = c });
        GameObject carContatiner = Obj("carContatiner");
        // carContatiner holds a single child named car; MapView receives the container further
        // down.
        Obj("car", carContatiner.transform);

        // Only MenuView's panel starts shown: Panel's flag sets the panel child active, while the
        // view object itself always stays active.
        Transform menu = Panel("MenuView", true, out MenuView menuView);
        foreach (string b in new[] { MenuView.btnPlay, MenuView.btnLevel, MenuView.btnSet, MenuView.btnExit, MenuView.btnMore,
            MenuView.btnRate, MenuView.btnShare, MenuView.btnRank, MenuView.btnGetFree, MenuView.btnGame1 })
        {
            // Buttons are empty objects named after the view's constants, holding a Button and no
            // label.
            Btn(b, menu);
        }

        Transform map = Panel("MapView", false, out MapView mapView);
        mapView.locked = Sprite("locked");
        mapView.ok = Sprite("open");
        mapView.currentMap = Sprite("current");
        mapView.scene0 = Sprite("city");
        mapView.scene1 = Sprite("coast");
        mapView.gametype0 = Sprite("oneway");
        mapView.gametype1 = Sprite("twoway");
        mapView.weather0 = Sprite("sunny");
        mapView.weather1 = Sprite("cloudy");
        mapView.weather2 = Sprite("night");
        mapView.Scene0Name = "CITY";
        mapView.Scene1Name = "COAST";
        mapView.Scene2Name = "DESERT";
        mapView.Scene3Name = "SNOW";
        mapView.Scene4Name = "FOREST";
        mapView.Weather0Name = "SUNNY";
        mapView.Weather1Name = "CLOUDY";
        mapView.Weather2Name = "NIGHT";
        mapView.TypeName0 = "ONE WAY";
        mapView.TypeName1 = "TWO WAY";
        mapView.carContatiner = carContatiner;
        mapView.imgX = 0;
        mapView.imgx = -1200;
        mapView.imgY = 0;
        mapView.imgy = -400;
        // imgMaps is the draggable map; the markers and car icon are its children, so they move
        // with it.
        Image imgMaps = Img("imgMaps", map, "map");
        EventTrigger trigger = imgMaps.gameObject.AddComponent<EventTrigger>();
        // These PointerDown and Drag entries call mapView.Down and mapView.Drag; a host press or
        // drag on imgMaps reaches them through EventTrigger's handler interfaces, and the entries
        // also make Show print imgMaps's position.
        Wire(trigger, EventTriggerType.PointerDown, mapView.Down);
        Wire(trigger, EventTriggerType.Drag, mapView.Drag);
        // One marker per GameData.sceneID entry, named by its index and laid out in a zigzag 200
        // apart: marker 3 sits at (600, 100, 0), marker 4 at (800, 0, 0).
        mapView.selectMapImgs = new Image[GameData.sceneID.Length];
        for (int i = 0; i < mapView.selectMapImgs.Length; i++)
        {
            mapView.selectMapImgs[i] = Img(i.ToString(), imgMaps.transform, "locked");
            mapView.selectMapImgs[i].transform.localPosition = new Vector3(200 * i, 100 * (i % 2), 0);
        }
        Img("imgcar", imgMaps.transform, "car");
        Transform info = Img("imginfo", map, "info").transform;
        Transform prop = Img("imgGameTypeProp", info, "cards").transform;
        Txt("txtYellowNum", prop);
        Txt("txtGreenNum", prop);
        Txt("txtBuleNum", prop);
        Img("imgGameTypeDistance", info, "distance");
        Txt("txtMiss", Img("imgGameTypeMiss", info, "overtake").transform);
        Txt("txtMapID", info);
        Txt("txtAward", info);
        // The scene, weather and type images start with no sprite, which Show prints as <>.
        Img("imgScene", info, null);
        Txt("txtScene", info);
        Img("imgWeather", info, null);
        Txt("txtWeather", info);
        Img("imgType", info, null);
        Txt("txtType", info);
        Txt("txtPlayerCoin", map);
        Btn(MapView.btnPlay, map);
        Btn(MapView.btnBack, map);
        Btn(MapView.btnGetFree, map);

        // The settings controls live under the imgSet window, inside SetView's hidden panel.
        Transform set = Img(SetView.imgSet, Panel("SetView", false, out SetView setView), "window").transform;
        Btn(SetView.btnSound, set);
        Txt(SetView.txtSound, set);
        Btn(SetView.btnMirrors, set);
        Txt(SetView.txtMirrors, set);
        // The dropdowns are handed to SetView's fields instead of being found by name.
        setView.dropCamera = Obj("dropCamera", set).AddComponent<Dropdown>();
        setView.dropControl = Obj("dropControl", set).AddComponent<Dropdown>();
        Btn(SetView.btnClose, set);

        Transform share = Panel("ShareView", false, out ShareView shareView);
        Txt(ShareView.txtTitle, share);
        foreach (string b in new[] { ShareView.btnYes, ShareView.btnNo, ShareView.btnLeft, ShareView.btnRight, ShareView.btnClose })
        {
            Btn(b, share);
        }
    }
    #endregion

    #region Race
    /// <summary>
    /// A race scene: the road's objects, the pools, the HUD, pause and results.
    /// </summary>
    public static void Race()
    {
        // Each scene builds its own GameContext, so a race gets a new one with a newly built car
        // prefab.
        Context();
        // Input moves the car before GamePlay reads it in the same frame.
        Obj("InputSystem").AddComponent<InputSystem>();
        // Fields written after AddComponent are already in place at Awake, because the engine
        // holds Awake back until the scene is built.
        GamePlay gamePlay = Obj("GamePlay").AddComponent<GamePlay>();
        gamePlay.CameraFollow3 = Obj("CameraFollow3").transform;
        gamePlay.follow = new Vector3(0, 8, 14);
        gamePlay.countDown = Source(Obj("countDown"), MusicName.ClockTicking);
        // With playOnAwake off, the clock tick does not start along with the scene.
        gamePlay.countDown.playOnAwake = false;
        Obj("SpawnParent").AddComponent<SpawnParent>();

        // The AI car is an inactive template for PoolW: while inactive it gets no Awake or Update,
        // and its collider is left out of overlap tests.
        GameObject aiCar = Obj("CarAI", null, false);
        aiCar.AddComponent<CarAI>();
        // This is the same 2 × 1.5 × 4 box as the player's car, and neither is a trigger, so a
        // contact counts as a collision: two cars overlap when their x differ by under 2 and their
        // z by under 4.
        aiCar.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
        Obj("PoolW").AddComponent<PoolW>().aiCar = aiCar;
        GameObject card = Obj("Card", null, false);
        card.AddComponent<Prop>();
        // Cards are triggers 2 wide and 1 deep; against the car's 2 × 4 box they overlap when x
        // differ by under 2 and z by under 2.5.
        Trigger(card, new Vector3(2, 2, 1));
        Obj("PoolManager").AddComponent<PoolManager>().prop = card;
        GameObject scoreTrigger = Obj("TriggerScoreCar");
        scoreTrigger.AddComponent<TriggerScoreCar>();
        // This trigger is 7 wide, so a car box overlaps it when x differ by under 4.5 and z by
        // under 2.5.
        Trigger(scoreTrigger, new Vector3(7, 2, 1));

        Transform game = Panel("GameView", true, out GameView gameView);
        foreach (string b in new[] { GameView.btnSteerLeft, GameView.btnSteerRight, GameView.btnThrottleW, GameView.btnBrakeW,
            GameView.btnThrottleG, GameView.btnBrakeG, GameView.btnThrottleA, GameView.btnBrakeA, GameView.btnFull,
            GameView.btnHorn, GameView.btnCamera, "btnPause" })
        {
            // btnPause has no GameView constant and is named directly; every entry gets a Button.
            Btn(b, game);
        }
        Img("imgFull", game, "fuel");

        Transform info = Panel("GameInfoView", true, out GameInfoView infoView);
        Txt("txtCurrentSpeed", info);
        Txt("txtCurrentGear", info);
        Txt("txtDis", info);
        // txtTime sits inside imgTimeBg, and its ChangeScale starts disabled; Show reports the
        // text's scale whenever it differs from 1.
        Text time = Txt("txtTime", Img("imgTimeBg", info, "clock").transform);
        infoView.changeScale = time.gameObject.AddComponent<ChangeScale>();
        infoView.changeScale.enabled = false;
        Transform cards = Img("imgProp", info, "cards").transform;
        Txt("txtYellow", Img("imgYellow", cards, "yellow").transform);
        Txt("txtGreen", Img("imgGreen", cards, "green").transform);
        Txt("txtBlue", Img("imgBlue", cards, "blue").transform);
        // This txtMiss, the overtakes-left count, is a child of a text; another txtMiss sits under
        // PauseView, so the host addresses this one as GameInfoView/txtMiss.
        Txt("txtMiss", Txt("txtovertakes", info, "OVERTAKES LEFT").transform);
        Img("imgDis", info, "distance");
        // The high-speed badge and both PASS labels start inactive, with the labels placed 300 to
        // either side.
        Txt("txtHighSpeed", Img("imgHighSpeed", info, "highspeed", false).transform);
        Txt(GameInfoView.txtPassScoreRight, info, "PASS", false).transform.localPosition = new Vector3(300, 0, 0);
        Txt(GameInfoView.txtPassScoreLeft, info, "PASS", false).transform.localPosition = new Vector3(-300, 0, 0);
        // GameInfoView.prop is created inside the cards image, after the three colour counters.
        Img(GameInfoView.prop, cards, "card");

        Transform pause = Panel("PauseView", false, out PauseView pauseView);
        foreach (string t in new[] { "txtScore", "txtDistance", "txtMiss", "txtHightSpeed" })
        {
            Txt(t, pause);
        }
        foreach (string b in new[] { "btnResume", "btnShowQuit", "btnShowRestart", "btnShowSet", "btnLevel", "btnRank", "btnTG" })
        {
            Btn(b, pause);
        }
        // The quit, restart and settings dialogs start inactive inside the pause panel, each with
        // its own buttons.
        Transform quit = Img("imgQuit", pause, "window", false).transform;
        Btn("btnYesQuit", quit);
        Btn("btnNoQuit", quit);
        Transform restart = Img("imgRestart", pause, "window", false).transform;
        Btn("btnYesRestart", restart);
        Btn("btnNoRestart", restart);
        Transform set = Img("imgSet", pause, "window", false).transform;
        Btn("btnMirrors", set);
        Txt("txtMirrors", set);
        Btn("btnSound", set);
        Txt("txtSound", set);
        // The pause settings reuse the garage's control names, but here the dropdowns go to
        // PauseView's fields.
        pauseView.dropCamera = Obj("dropCamera", set).AddComponent<Dropdown>();
        pauseView.dropControl = Obj("dropControl", set).AddComponent<Dropdown>();
        Btn("btnCloseSet", set);

        Transform over = Panel("OverView", false, out OverView overView);
        Txt(OverView.txtTitle, over);
        // The broken, crashed and results images all start inactive; the crashed image holds
        // btnFree and btnCancel, and its active flag is what OverViewPresenter.IsCrashed reads.
        Img(OverView.imgBroken, over, "broken", false);
        Transform crashed = Img(OverView.imgCrashed, over, "crashed", false).transform;
        Btn("btnFree", crashed);
        Btn("btnCancel", crashed);
        Transform results = Img(OverView.imgOver, over, "results", false).transform;
        Txt(OverView.txtScore, results);
        Transform dis = Img(OverView.imgDis, results, "panel").transform;
        Txt(OverView.txtDistance, dis);
        Txt(OverView.txtdisc, dis);
        Transform miss = Img(OverView.imgMiss, results, "panel").transform;
        Txt(OverView.txtMiss, miss);
        Txt(OverView.txtmissc, miss);
        Transform high = Img(OverView.imgHighSpeed, results, "panel").transform;
        Txt(OverView.txtHighSpeed, high);
        Txt(OverView.txthightspeedc, high);
        Txt(OverView.txtAwardc, Img(OverView.imgAward, results, "panel").transform);
        Txt(OverView.txtCoins, Img(OverView.imgTotalCoins, results, "panel").transform);
        // The result buttons sit inside the results image, so they print only while that image is
        // active.
        foreach (string b in new[] { OverView.btnNext, OverView.btnRestart, OverView.btnMenu, OverView.btnLevel,
            OverView.btnRank, OverView.btnRate, OverView.btnShare, "btnTG" })
        {
            Btn(b, results);
        }
    }

    /// <summary>
    /// The player's car, kept inactive as the prefab that GamePlay copies.
    /// </summary>
    static GameObject CarPrefab()
    {
        // The template is inactive, so it gets no Awake and no frames; copies keep its local
        // positions and its active flags.
        GameObject car = Obj("Car", null, false);
        car.transform.position = new Vector3(1.5f, 0, 0);
        LineCarControl control = car.AddComponent<LineCarControl>();
        control.rigi = car.AddComponent<Rigidbody>();
        control.collider = car.AddComponent<Collider>();
        control.collider.size = new Vector3(2, 1.5f, 4);
        control.lineCarAudio = car.AddComponent<LineCarAudio>();
        control.lineCarAudio.source = Source(car, "engine");
        control.fullAudioSource = Source(car, "nitro");
        control.Body = Obj("Body", car.transform);
        control.carLight = Obj("carLight", car.transform, false);
        control.flame = Obj("flame", car.transform, false);
        control.flame.transform.localPosition = new Vector3(0, 0, 0.4f);
        // backCamera's enabled flag is what Show prints as the mirror state.
        control.backCamera = Obj("backCamera", car.transform).AddComponent<Camera>();
        // Mount writes the offset after parenting, so these are true local offsets from the car:
        // cameraFollow1 sits 2 up and 6 behind, since Show counts +z as ahead.
        control.cameraFollow1 = Mount("cameraFollow1", car.transform, new Vector3(0, 2, -6));
        control.cameraFollow2 = Mount("cameraFollow2", car.transform, new Vector3(0, 1.2f, 0.5f));
        control.cameraFollow3 = Mount("cameraFollow3", car.transform, new Vector3(0, 3, -10));
        control.cameraContnier = Mount("cameraContnier", car.transform, new Vector3(0, 2, -6));
        // Main Camera hangs under cameraContnier, which starts at the same offset as
        // cameraFollow1.
        Obj("Main Camera", control.cameraContnier).AddComponent<Camera>();
        return car;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// GameContext, which both scenes hold, with the car prefabs.
    /// </summary>
    static void Context()
    {
        // A new car prefab is built for each scene, and prefabs holds only that one car.
        Obj("GameContext").AddComponent<GameContext>().prefabs = new[] { CarPrefab() };
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set while the object is still at the origin, and the setter keeps world
        // position, so local values meant as offsets must be written after this, as Mount does.
        go.transform.parent = parent;
        // Activating here wakes nothing, because no component has been added yet; inactive objects
        // serve as templates or hidden UI.
        go.SetActive(active);
        return go;
    }

    static Transform Mount(string name, Transform parent, Vector3 localPosition)
    {
        Transform t = Obj(name, parent).transform;
        t.localPosition = localPosition;
        return t;
    }

    /// <summary>
    /// A view's object, with its panel as first child.
    /// </summary>
    static Transform Panel<T>(string name, bool shown, out T view) where T : ViewMono, new()
    {
        GameObject go = Obj(name);
        view = go.AddComponent<T>();
        // The view component sits on the outer object, which stays active; shown sets only the
        // panel child.
        return Obj(name + "Panel", go.transform, shown).transform;
    }

    static Text Txt(string name, Transform parent, string text = "", bool active = true)
    {
        Text t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, Transform parent, string sprite, bool active = true)
    {
        Image img = Obj(name, parent, active).AddComponent<Image>();
        // A null name gives no sprite at all, not a blank one.
        img.sprite = sprite == null ? null : Sprite(sprite);
        return img;
    }

    static Button Btn(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Button>();
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    static AudioSource Source(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static void Trigger(GameObject go, Vector3 size)
    {
        Collider collider = go.AddComponent<Collider>();
        collider.isTrigger = true;
        collider.size = size;
    }

    static void Wire(EventTrigger trigger, EventTriggerType id, Action<BaseEventData> call)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = id };
        // The wrapper adapts the Action to the entry's callback listener.
        entry.callback.AddListener(data => call(data));
        trigger.triggers.Add(entry);
    }
    #endregion
}
