/*
 * Runs one driving session and holds its per-run state. LoadMaps copies the current map's goal and
 * time limit and zeroes the counters. InitPlayer copies the chosen car's stats onto lineCarControl
 * and builds the camera list, and GameUpdate then runs each frame to track speed, fuel, distance,
 * the clock, spawning and the distance goal. Wins come from GameUpdate on distance maps, ShowPass
 * on miss maps and CheckPass on card maps, and each follows the same pause, pay, credit and unlock
 * sequence. Losses come from the clock in UpdateTime or from CarCollisionOver, and both compute
 * coins without the map award.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameMgr {

    /// <summary>
    /// Set by the constructor, so it points at whichever GameMgr was built last.
    /// </summary>
    public static GameMgr Instance;

    public GameMgr()
    {
        Instance = this;
    }

    public GameState GameState { get; set; }

    /// <summary>
    /// Moved to 100 units ahead of the car every frame, then asked to spawn traffic and, on card
    /// maps, props.
    /// </summary>
    public SpawnParent spawnParent;

    public bool menuBack = true;

    public bool start = false;

    public bool police = true;

    public string garageName = "Garage";

    /// <summary>
    /// Copy of the car's speed, refreshed at the start of each GameUpdate.
    /// </summary>
    public float currentSpeed;

    public int score = 0;

    /// <summary>
    /// Difference in z between the car and the GamePlay object, not a summed path length.
    /// </summary>
    public float distance = 0;

    /// <summary>
    /// Total seconds spent at speed 80 or above during the run. highSpeedOnce counts only the
    /// current unbroken stretch and drops to zero as soon as speed falls below 80.
    /// </summary>
    public float highSpeedAll = 0;
    private float highSpeedOnce;

    public float aiSpeed = 12;
    
    public int coins = 0;

    public int aiNum;

    /// <summary>
    /// The player vehicle that every method reads and writes. It must be assigned before LoadMaps
    /// or InitPlayer runs.
    /// </summary>
    public LineCarControl lineCarControl;
    /// <summary>
    /// Kept on the car's position every frame by GameUpdate.
    /// </summary>
    public GameObject triggerScoreCar;

    /// <summary>
    /// Current camera parent. ChangeCameraPosition reparents the camera container to it and eases
    /// the container toward it.
    /// </summary>
    public Transform tran;
    
    /// <summary>
    /// Rebuilt in InitPlayer with four entries, so valid indexes are 0 to 3.
    /// </summary>
    public List<Transform> cameraParent;
    public int currentCameraParentIndex;

    /// <summary>
    /// Copy of GamePlay.follow. Each frame only z is rewritten, so x and y keep the values taken in
    /// InitPlayer.
    /// </summary>
    private Vector3 follow3;

    /// <summary>
    /// x and y come from the car's start position in InitPlayer, and z is reset every frame to 100
    /// ahead of the car.
    /// </summary>
    private Vector3 spawnParentTemp;

    /// <summary>
    /// Mirrors lineCarControl.useFull after each CarFull call. While it is true GameUpdate burns
    /// fuel, and otherwise it refills fuel.
    /// </summary>
    public bool useFull;

    /// <summary>
    /// Set true only by the timeout branch of UpdateTime. LoadMaps, ReStartGame and CotinueGame
    /// clear it, and the win and timeout checks test it.
    /// </summary>
    public bool over;

    //每张地图UI状态
    public bool isShowSign = false;

    /// <summary>
    /// Makes the last-ten-seconds countdown start only once per run.
    /// </summary>
    public bool breforeTen = true;    
    /// <summary>
    /// Fraction of the current clock second. ShowPass adds 0.15 to it, which delays the next tick.
    /// </summary>
    private float timer = 1.0f;
    /// <summary>
    /// When true, UpdateTime counts passTime up instead of down.
    /// </summary>
    public bool addTime = false;
    /// <summary>
    /// Whole seconds left on the clock.
    /// </summary>
    public int passTime = 0;
    
    public int yellow;
    public int green;
    public int blue;
    public int miss;

    public int targetYellow;
    public int targetGreen;
    public int targetBlue;
    public int targetMiss;
    public float targetDistance;

    /// <summary>
    /// Goal type flags set by LoadMaps, at most one of them true. They pick which win check is
    /// active.
    /// </summary>
    public bool isProp = false;
    public bool isDis = false;
    public bool isMiss = false;

    #region 过关统计数据
    public int missCoins;
    public int distanceCoins;
    public int highSpeedAllCoins;
    public int awardCoins;
    #endregion

    /// <summary>
    /// Requires MapManager.currentMap to be set. Pools are initialized here, so spawning in
    /// GameUpdate and the AI lists walked by GamePause depend on this having run.
    /// </summary>
    public void LoadMaps()
    {
        aiNum = MapManager.Instance.currentMap.aiNum;
        passTime = MapManager.Instance.currentMap.passTime;
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateTime(passTime);

        // The flags are cleared before the switch so that only the current map's goal type is
        // switched on.
        isProp = false;
        isDis = false;
        isMiss = false;
        switch (MapManager.Instance.currentMap.gameType)
        {
            case Map.GameType.Prop:
                targetYellow = MapManager.Instance.currentMap.yellowCard;
                targetGreen = MapManager.Instance.currentMap.greenCard;
                targetBlue = MapManager.Instance.currentMap.blueCard;
                isProp = true;
                break;

            case Map.GameType.Distance:
                targetDistance = MapManager.Instance.currentMap.distance;
                isDis = true;
                break;
            case Map.GameType.Miss:
                targetMiss = MapManager.Instance.currentMap.missNum;
                isMiss = true;
                break;
        }
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.InitTargetYGB(targetYellow, targetGreen, targetBlue, targetMiss);

        PoolW.Instance.Init();
        PoolManager.Instance.InitAllPool();
        lineCarControl.rigi.isKinematic = false;
        lineCarControl.collider.isTrigger = false;

        passTime = MapManager.Instance.currentMap.passTime;
        breforeTen = true;
        timer = 1.0f;

        // Zeroing every counter keeps coin totals and stats from a previous run out of this one.
        score = 0;
        coins = 0;
        distance = 0;
        yellow = 0;
        green = 0;
        blue = 0;
        miss = 0;
        highSpeedAll = 0;
        highSpeedOnce = 0;
        missCoins = 0;
        distanceCoins = 0;
        highSpeedAllCoins = 0;
        awardCoins = 0;
        over = false;
    }

    /// <summary>
    /// Must run after lineCarControl and CarManager.currentCar are set. It also wires the car into
    /// the mirrors, the input system and the camera views.
    /// </summary>
    public void InitPlayer()
    {
        menuBack = false;
        start = false;
        useFull = false;
        
        lineCarControl.MaxSpeed = CarManager.Instance.currentCar.MaxSpeed;
        lineCarControl.Brake = CarManager.Instance.currentCar.Brake;
        lineCarControl.Acc = CarManager.Instance.currentCar.Acc;
        lineCarControl.Fuel = CarManager.Instance.currentCar.Fuel;        

        // The list is reduced to this car's back camera before the saved mirror setting is
        // reapplied, so no camera from an earlier vehicle stays in it.
        SetManager.Instance.mirrorList.Clear();
        SetManager.Instance.mirrorList.Add(lineCarControl.backCamera);
        SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);

        // This order fixes the camera index used by SetManager.CameraType and SetCarBodyRotate, which
        // has a tilt case for each of 0 to 3.
        cameraParent = new List<Transform>();

        cameraParent.Add(lineCarControl.cameraFollow1);
        cameraParent.Add(lineCarControl.cameraFollow2);
        cameraParent.Add(GamePlay.Instance.CameraFollow3);
        cameraParent.Add(lineCarControl.cameraFollow3);

        // The saved camera type picks the starting view. It must be 0 to 3, or indexing the
        // four-entry list throws.
        currentCameraParentIndex = SetManager.Instance.CameraType;
        tran = cameraParent[currentCameraParentIndex];
        SetCarBodyRotate(currentCameraParentIndex);

        follow3 = GamePlay.Instance.follow;

        ViewPresenterMono<GameViewPresenter, GameView>.Instance.UpdateFull(lineCarControl.Fuel);
        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetDefController();
        lineCarControl.rigi.isKinematic = false;
        lineCarControl.collider.isTrigger = false;
        lineCarControl.useFull = false;

        InputSystem.inputSystem.lineCarControl = lineCarControl;

        // Only x and y matter from here on, because GameUpdate overwrites z every frame.
        spawnParentTemp.x = lineCarControl.transform.position.x;
        spawnParentTemp.y = lineCarControl.transform.position.y;
        spawnParentTemp.z = lineCarControl.transform.position.z;

        if(MapManager.Instance.currentMap.weather == 2)
        {
            lineCarControl.carLight.SetActive(true);
        }

        // A car shows its flame from the start, and CarFull only moves it. A motorbike's flame is
        // switched on and off by CarFull instead.
        if(!lineCarControl.isMoto)
        {
            lineCarControl.flame.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs once per frame in a fixed order: speed stats, fuel, distance and HUD, clock, follow
    /// camera, spawning, goal check and camera easing.
    /// </summary>
    public void GameUpdate()
    {

        currentSpeed = lineCarControl.CurrentSpeed;
        // Example: four seconds spent at 90 add 4 to highSpeedAll, which CluConis turns into 20
        // coins.
        if (lineCarControl.CurrentSpeed >= 80)
        {
            highSpeedAll += Time.deltaTime;
        }
        HighSpeedOnce();

        triggerScoreCar.transform.position = lineCarControl.transform.position;
        // While boosting, fuel drops by one unit per second. The check only happens before the
        // subtraction, so fuel can dip just below zero.
        if (useFull)
        {
            if(lineCarControl.Fuel > 0)
            {
                lineCarControl.Fuel -= Time.deltaTime;
                ViewPresenterMono<GameViewPresenter, GameView>.Instance.UpdateFull(lineCarControl.Fuel);
            }                       
        }
        else
        {
            // Fuel refills at 0.1 per second and is clamped to the car's full tank. A tank of 5
            // refills from empty in 50 seconds.
            lineCarControl.Fuel += Time.deltaTime * 0.1f;
            if (lineCarControl.Fuel > CarManager.Instance.currentCar.Fuel)
            {
                lineCarControl.Fuel = CarManager.Instance.currentCar.Fuel;
            }
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.UpdateFull(lineCarControl.Fuel);
        }
        
                                                                
        // Example: car at z 1250 and GamePlay at z 50 gives a distance of 1200.
        distance = lineCarControl.transform.position.z - GamePlay.Instance.transform.position.z;
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateInfo(lineCarControl.CurrentSpeed, lineCarControl.m_GearNum, distance);

        //更新当前时间
        UpdateTime();                
        
        // Keeps the third camera view a fixed z offset behind the car, at the height and side set
        // in InitPlayer.
        follow3.z = lineCarControl.transform.position.z - GamePlay.Instance.follow.z;
        GamePlay.Instance.CameraFollow3.position = follow3;

        spawnParentTemp.z = lineCarControl.transform.position.z + 100;
        spawnParent.transform.position = spawnParentTemp;
        spawnParent.SpawnCar();
        // Props spawn only on card maps. The distance goal is checked here only on distance maps,
        // and miss goals are checked in ShowPass.
        if(isProp)
        {
            spawnParent.SpawnProp();
        }
        else if(isDis)
        {
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateImgDis(distance, targetDistance);
            // The win sequence is pause and hide the HUD, show the win screen, compute coins with
            // the award, credit the player, fill in the result, then unlock the map whose Id is
            // one higher.
            if (distance >= targetDistance && !over)
            {
                GamePause(false);
                ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show(true, false);

                CluConis(true);
                PlayerManager.Instance.AddCoins(coins);
                ViewPresenterMono<OverViewPresenter, OverView>.Instance.UpdateOverInfo(score, coins, distance, miss, highSpeedAll, missCoins, distanceCoins, highSpeedAllCoins, awardCoins);
                MapManager.Instance.mapList[MapManager.Instance.currentMap.Id + 1].Locked = false;
            }
        }
        ChangeCameraPosition();
    }

    /// <summary>
    /// Resumes through GamePause(true), reloads the active scene and zeroes the same counters as
    /// LoadMaps. Goal flags and targets keep their current values.
    /// </summary>
    public void ReStartGame()
    {
        GamePause(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetDefController();
        lineCarControl.rigi.isKinematic = false;
        lineCarControl.collider.isTrigger = false;

        passTime = MapManager.Instance.currentMap.passTime;
        breforeTen = true;
        timer = 1.0f;

        score = 0;
        coins = 0;
        distance = 0;
        yellow = 0;
        green = 0;
        blue = 0;
        miss = 0;
        highSpeedAll = 0;
        highSpeedOnce = 0;
        missCoins = 0;
        distanceCoins = 0;
        highSpeedAllCoins = 0;
        awardCoins = 0;
        over = false;
    }
    public void GameOver()
    {
        
    }

    /// <summary>
    /// isPlaying true resumes by enabling input, GamePlay, the countdown and engine audio and showing
    /// the HUD; false freezes them all and hides the HUD, which is how every win screen is put up.
    /// </summary>
    public void GamePause(bool isPlaying)
    {        
        InputSystem.inputSystem.enabled = isPlaying;        
        GamePlay.Instance.enabled = isPlaying;
        GamePlay.Instance.countDown.enabled = isPlaying;
        lineCarControl.lineCarAudio.source.enabled = isPlaying;
        
        // Both the active and the inactive AI lists get the state, so every pooled AI car matches
        // the pause state.
        for (int i = 0; i < PoolW.Instance.caraiActive.Count; i++)
        {
            PoolW.Instance.caraiActive[i].State = isPlaying;
        }
        for (int i = 0; i < PoolW.Instance.caraiNoActive.Count; i++)
        {
            PoolW.Instance.caraiNoActive[i].State = isPlaying;
        }

        if(isPlaying)
        {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowPanel();
        }
        else
        {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.HidePanel();
        }        
    }


    /// <summary>
    /// 显示妙-得分
    /// </summary>
    /// <param name="x">AI车的X坐标</param>
    public void ShowPass(float x)
    {
        // Pass side is chosen by x: true when the AI car's x is greater than the player's.
        if(x > lineCarControl.transform.position.x)
        {
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowPass(true);
        }
        else
        {
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowPass(false);
        }

        // Example: timer at 0.5 becomes 0.65, so the next clock second arrives 0.15 s later.
        timer += 0.15f;
        miss++;
        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateMiss(targetMiss - miss);
        // Ends the level only on miss maps, once the pass count reaches the target and the run is
        // not over.
        if(miss >= targetMiss && isMiss && !over)
        {
            GamePause(false);
            ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show(true, false);

            CluConis(true);
            PlayerManager.Instance.AddCoins(coins);
            ViewPresenterMono<OverViewPresenter, OverView>.Instance.UpdateOverInfo(score, coins, distance, miss, highSpeedAll, missCoins, distanceCoins, highSpeedAllCoins, awardCoins);
            MapManager.Instance.mapList[MapManager.Instance.currentMap.Id + 1].Locked = false;
        }
    }

    /// <summary>
    /// Called from GameUpdate. It ticks passTime in whole seconds, carrying the remainder in timer.
    /// </summary>
    public void UpdateTime()
    {
        if(!addTime)
        {
            // Adding 1 back instead of resetting keeps the overshoot. Example: timer 0.02 minus a
            // 0.05 frame gives -0.03, so passTime drops by one and timer becomes 0.97.
            timer -= Time.deltaTime;
            if (timer <= 0.0f)
            {
                passTime -= 1;
                timer += 1.0f;
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateTime(passTime);
                // Fires once, when the clock first reaches 10 or less. The HUD warning is turned
                // on only if its cs component is not already enabled.
                if (passTime <= 10 && breforeTen)
                {
                    breforeTen = false;
                    GamePlay.Instance.countDown.Play();
                    if (!ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.cs.enabled)
                    {
                        ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.BreforTen(true);
                    }
                }
                // over is set after CarTimeOver, and the test on it keeps the timeout from firing
                // again on later ticks.
                if (passTime <= 0 && !over)
                {
                    GamePlay.Instance.countDown.Stop();
                    ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.cs.enabled = false;
                    CarTimeOver();
                    over = true;
                }
            }            
        }
        else
        {
            // Counts up five times as fast, so each added second takes 0.2 s of real time.
            timer += Time.deltaTime * 5;
            if (timer >= 1.0f)
            {
                passTime += 1;
                timer -= 1.0f;
                ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateTime(passTime);
            }
        }
    }

    /// <summary>
    /// Loss by collision. It pays coins without the award, shows the result panel, returns the hit
    /// AI car through the pool, then calls GameManager.GameOver.
    /// </summary>
    public void CarCollisionOver(GameObject obj)
    {
        lineCarControl.lineCarAudio.source.enabled = false;
        CluConis(false);
        PlayerManager.Instance.AddCoins(coins);
        ViewPresenterMono<OverViewPresenter, OverView>.Instance.UpdateOverInfo(score, coins, distance, miss, highSpeedAll, missCoins, distanceCoins, highSpeedAllCoins, awardCoins);

        ViewPresenterMono<OverViewPresenter, OverView>.Instance.ShowPanel();        
        
        PoolW.Instance.HideAICar(obj);
        GameManager.GameOver();
    }

    /// <summary>
    /// Loss by time. The result screen is shown with Show(false, true), where wins use Show(true,
    /// false).
    /// </summary>
    private void CarTimeOver()
    {
        lineCarControl.lineCarAudio.source.enabled = false;
        CluConis(false);
        PlayerManager.Instance.AddCoins(coins);
        ViewPresenterMono<OverViewPresenter, OverView>.Instance.UpdateOverInfo(score, coins, distance, miss, highSpeedAll, missCoins, distanceCoins, highSpeedAllCoins, awardCoins);

        ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show(false, true);  
    }

    /// <summary>
    /// b true starts a boost and b false ends it.
    /// </summary>
    public void CarFull(bool b)
    {        
        lineCarControl.useFull = b;
        if (b)
        {            
            // A boost needs fuel in the tank. It plays the boost sound, raises MaxSpeed by 20 and
            // brings the flame into view.
            if(lineCarControl.Fuel > 0)
            {
                lineCarControl.fullAudioSource.Play();
                lineCarControl.MaxSpeed += 20;
                if(!lineCarControl.isMoto)
                {
                    lineCarControl.flame.transform.localPosition = Vector3.zero;
                }
                else
                {
                    lineCarControl.flame.gameObject.SetActive(true);
                }
            }
            else
            {
                // With an empty tank the press is refused, so no speed is added and useFull ends
                // up false.
                lineCarControl.useFull = false;
            }
        }
        else
        {
            lineCarControl.fullAudioSource.Stop();
            if (!lineCarControl.isMoto)
            {
                lineCarControl.flame.transform.localPosition = new Vector3(0, 0, 0.4f);
            }
            else
            {
                lineCarControl.flame.SetActive(false);
            }
            // The 20 is taken back whenever the press added it, even if the tank ran dry since.
            if (useFull)
            {
                lineCarControl.MaxSpeed -= 20;
            }
        }        
        // GameUpdate burns fuel while this is set.
        useFull = lineCarControl.useFull;
    }

    /// <summary>
    /// 广告继续游戏
    /// </summary>
    public void CotinueGame()
    {
        // Resumes after an ad. It clears over, recentres the body, restores physics and restarts
        // the engine sound.
        GamePlay.Instance.gameObject.SetActive(true);
        over = false;
        lineCarControl.Body.transform.localPosition = Vector3.zero;
        lineCarControl.rigi.isKinematic = false;
        lineCarControl.collider.isTrigger = false;
        lineCarControl.lineCarAudio.source.Play();
    }

    /// <summary>
    /// Motorbikes never have their camera moved here.
    /// </summary>
    private void ChangeCameraPosition()
    {
        if(lineCarControl.isMoto)
        {
            return;
        }
        // On the first frame after a view change the container is only reparented, and easing
        // starts on the next frame.
        if (lineCarControl.cameraContnier.parent != tran)
        {
            lineCarControl.cameraContnier.parent = tran;
        }
        else if(Vector3.Distance(lineCarControl.cameraContnier.localPosition, Vector3.zero) > 0.001f)
        {
            // Each frame closes Time.deltaTime times 10 of the remaining gap, about a sixth at 60
            // fps. Rotation also eases only while the position is more than 0.001 from the parent.
            lineCarControl.cameraContnier.localPosition = Vector3.Lerp(lineCarControl.cameraContnier.transform.localPosition, Vector3.zero, Time.deltaTime * 10);
            lineCarControl.cameraContnier.rotation = Quaternion.Lerp(lineCarControl.cameraContnier.rotation, tran.rotation, Time.deltaTime * 10);
        }
                
    }

    public void SetCameraParent()
    {        
        // Cycles through the views 0, 1, 2, 3 and back to 0.
        currentCameraParentIndex++;
        if (currentCameraParentIndex == cameraParent.Count)
        {
            currentCameraParentIndex = 0;
        }        
        tran = cameraParent[currentCameraParentIndex];

        SetCarBodyRotate(currentCameraParentIndex);
    }

    /// <summary>
    /// No range check: index must be 0 to 3, or the list indexer throws.
    /// </summary>
    public void SetCameraParent(int index)
    {
        tran = cameraParent[index];
        SetCarBodyRotate(index);
    }

    /// <summary>
    /// Sets the body tilt for each camera view. A motorbike always gets -15 on Z, and indexes
    /// outside 0 to 3 leave the values unchanged.
    /// </summary>
    private void SetCarBodyRotate(int index)
    {
        switch(index)
        {
            case 0:
                lineCarControl.bodyRotationY = 3;
                lineCarControl.bodyRotationX = 0;
                if(lineCarControl.isMoto)
                {
                    lineCarControl.bodyRotationZ = -15;
                }
                else
                {
                    lineCarControl.bodyRotationZ = 1.5f;
                }                
                break;
            case 1:
                lineCarControl.bodyRotationY = 4;
                lineCarControl.bodyRotationX = 2;
                if (lineCarControl.isMoto)
                {
                    lineCarControl.bodyRotationZ = -15;
                }
                else
                {
                    lineCarControl.bodyRotationZ = 4;
                }
                break;
            case 2:
                lineCarControl.bodyRotationY = 5;
                lineCarControl.bodyRotationX = 2;
                if (lineCarControl.isMoto)
                {
                    lineCarControl.bodyRotationZ = -15;
                }
                else
                {
                    lineCarControl.bodyRotationZ = 4;
                }
                break;
            case 3:
                lineCarControl.bodyRotationY = 4;
                lineCarControl.bodyRotationX = 2;
                if (lineCarControl.isMoto)
                {
                    lineCarControl.bodyRotationZ = -15;
                }
                else
                {
                    lineCarControl.bodyRotationZ = 4;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 单次氮气加速时间
    /// </summary>
    public void HighSpeedOnce()
    {
        // Measures the current unbroken stretch at speed 80 or above, not the boost state, and
        // shows or hides the HUD readout to match.
        if(lineCarControl.CurrentSpeed >=80)
        {
            highSpeedOnce += Time.deltaTime;
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.UpdateHighSpeed(highSpeedOnce);
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowOrHideHighSpeed(true);
        }
        else
        {
            highSpeedOnce = 0;
            ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance.ShowOrHideHighSpeed(false);
        }                
    }   

    /// <summary>
    /// 通关判断
    /// </summary>
    public void CheckPass()
    {
        // Only checks the counts, so callers have to update yellow, green and blue first. It
        // applies only on card maps that are not over.
        if (yellow >= targetYellow && green >= targetGreen && blue >= targetBlue && isProp && !over)
        {
            GamePause(false);
            ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show(true, false);

            CluConis(true);
            PlayerManager.Instance.AddCoins(coins);
            ViewPresenterMono<OverViewPresenter, OverView>.Instance.UpdateOverInfo(score, coins, distance, miss, highSpeedAll, missCoins, distanceCoins, highSpeedAllCoins, awardCoins);
            MapManager.Instance.mapList[MapManager.Instance.currentMap.Id + 1].Locked = false;
        }
    }

    /// <summary>
    /// Example: distance 1234.5, miss 7, highSpeedAll 12.9 and a win with award 100 give score 123,
    /// missCoins 70, distanceCoins 12 and highSpeedAllCoins 60. The int cast happens before the
    /// times 5, so 12.9 counts as 12. coins is replaced with 242, not added to.
    /// </summary>
    private void CluConis(bool isWin)
    {
        score = (int)(distance * 0.1f);
        missCoins = miss * 10;
        distanceCoins = (int)(distance * 0.01f);
        highSpeedAllCoins = (int)highSpeedAll * 5;
        if(isWin)
        {
            awardCoins = MapManager.Instance.currentMap.award;
        }
        else
        {
            awardCoins = 0;
        }
        coins = missCoins + distanceCoins + highSpeedAllCoins + awardCoins;
        PlayerManager.Instance.player.Score += score;
    }
}
