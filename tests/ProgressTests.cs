/*
 * Checks that progress and settings outlive the program, and that the game's rules hold when their
 * classes are called directly. ProgressTests runs the host twice on one folder; RuleTests builds
 * Player, Map, GameMgr and a car in-process, with GAME_DATA_DIR set first so the stub's
 * persistentDataPath points at a fresh folder.
 */
using System;
using UnityEngine;
using Xunit;
using static Screens;

public class ProgressTests
{
    [Fact]
    public void WonMapCoinsAndSettingsSurviveARestartOfTheProgram()
    {
        string dir = HostRun.NewDataDir();
        // WinDistance was recorded with seed 1, and 1 is passed here; the 12 s wait lets the
        // results screen come up before OverView/btnLevel.
        string won = Of(HostRun.Run(RaceTests.WinDistance + "wait 12;click OverView/btnLevel;wait 0.1;show;click btnBack;click btnSet;"
            + "click btnSound;click btnMirrors;select dropCamera 1;select dropControl 2;quit", dir, 1))[0];
        string[] s = Of(HostRun.Run("click btnLevel;show;click btnBack;click btnSet;show", dir));
        // Winning map 0 opened button 1; the restart must show it open with the same coins.
        Assert.Equal("1 <open>", Line(won, "1"));
        Assert.Equal(Line(won, "txtPlayerCoin"), Line(s[0], "txtPlayerCoin"));
        Assert.Equal("1 <open>", Line(s[0], "1"));
        Assert.Equal("txtSound \"off\"", Line(s[1], "txtSound"));
        Assert.Equal("txtMirrors \"off\"", Line(s[1], "txtMirrors"));
        Assert.Equal("dropCamera [dropdown 1]", Line(s[1], "dropCamera"));
        Assert.Equal("dropControl [dropdown 2]", Line(s[1], "dropControl"));
    }
}

/// <summary>
/// Game rules, called directly; the preferences live in a data folder of this class's own.
/// </summary>
public class RuleTests
{
    static RuleTests()
    {
        // Runs before the class's first test, so every Player and Map here saves into this folder.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", HostRun.NewDataDir());
    }

    [Fact]
    public void PlayerRecordsKeepTheBestTimeAndTheMostStarsUnderTheirKeys()
    {
        Player player = new Player();
        Assert.Equal(1000, player.Coins);
        Assert.Equal(10, player.Tickets);
        Assert.Equal(1, player.level);
        Assert.Equal(0, player.GetBestTime(7));
        // Best time keeps the smaller value: 30 stays after 40, 20 replaces it; stars keep the
        // larger, so 2 stays after 1.
        player.SetBestTime(30, 7);
        player.SetBestTime(40, 7);
        Assert.Equal(30, player.GetBestTime(7));
        player.SetBestTime(20, 7);
        Assert.Equal(20, player.GetBestTime(7));
        player.SetStars(2, 7);
        player.SetStars(1, 7);
        Assert.Equal(2, player.GetStars(7));
        player.level = 4;
        player.Score = 55;
        player.Year = 2026;
        // No save call is made, so the setters must store values for a new Player to read back.
        Player again = new Player();
        Assert.Equal(4, again.level);
        Assert.Equal(55, again.Score);
        Assert.Equal(2026, again.Year);
    }

    [Fact]
    public void MapLockAndScoreAreReadBackByANewMapOfThatId()
    {
        Map map = new Map(5);
        Assert.True(map.Locked);
        map.Locked = false;
        map.Score = 70;
        Assert.False(new Map(5).Locked);
        Assert.Equal(70, new Map(5).Score);
        Assert.True(new Map(6).Locked);
    }

    [Fact]
    public void BoostTakesItsTwentyBackOnReleaseOnlyWhenThePressAddedThem()
    {
        new GameMgr();
        GameObject go = new GameObject("car");
        LineCarControl car = go.AddComponent<LineCarControl>();
        car.fullAudioSource = go.AddComponent<AudioSource>();
        car.flame = new GameObject("flame");
        car.MaxSpeed = 120;
        car.Fuel = 5;
        GameMgr.Instance.CarFull(true);
        Assert.True(GameMgr.Instance.useFull);
        Assert.Equal(140, car.MaxSpeed);
        car.Fuel = -0.01f;
        GameMgr.Instance.CarFull(false);
        Assert.False(GameMgr.Instance.useFull);
        Assert.Equal(120, car.MaxSpeed);
        // Pressing with fuel below zero adds nothing, so the later release must leave 120, not
        // 100.
        GameMgr.Instance.CarFull(true);
        car.Fuel = 5;
        GameMgr.Instance.CarFull(false);
        Assert.Equal(120, car.MaxSpeed);
    }
}
