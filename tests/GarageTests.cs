/*
 * Drives the menu, level map, settings, quit and store screens through HostRun.Run, which takes a
 * script of commands split by semicolons and returns the program's console output. The tests read
 * Of's result as one snapshot per show command, in script order, and Line as the snapshot line
 * that begins with a control's name, or null when that control is absent. Runs on one folder from
 * HostRun.NewDataDir or HostRun.DataDir share their saved choices.
 */
using Xunit;
using static Screens;

public class GarageTests
{
    [Fact]
    public void PlayAndLevelOpenTheLevelMapAndBackReturnsToTheMenu()
    {
        // The snapshots show the map after btnPlay, the menu after btnBack and the map again after
        // btnLevel, so both menu buttons lead to one screen.
        string[] s = Of(HostRun.Run("click btnPlay;show;click btnBack;show;click btnLevel;show"));
        Assert.StartsWith("[MapView]", s[0]);
        Assert.StartsWith("[MenuView]", s[1]);
        Assert.DoesNotContain("[MapView]", s[1]);
        Assert.StartsWith("[MapView]", s[2]);
    }

    [Fact]
    public void LevelMapShowsEachLockAndTheChosenMapsGoals()
    {
        // Button 0 is open and 1 locked; selecting button 2 shows map ID 3, and as that map is
        // locked its btnPlay is not interactable.
        string[] s = Of(HostRun.Run("click btnLevel;show;click 2;show;click 1;show"));
        Assert.Equal("0 <open>", Line(s[0], "0"));
        Assert.Equal("1 <locked>", Line(s[0], "1"));
        Assert.Equal("imgGameTypeDistance <distance>", Line(s[0], "imgGameTypeDistance"));
        Assert.Null(Line(s[0], "imgGameTypeProp"));
        Assert.Equal("txtPlayerCoin \"1000\"", Line(s[0], "txtPlayerCoin"));
        Assert.Equal("btnPlay [button]", Line(s[0], "btnPlay"));
        Assert.Equal("txtYellowNum \"2\"", Line(s[1], "txtYellowNum"));
        Assert.Equal("txtMapID \"3\"", Line(s[1], "txtMapID"));
        Assert.Equal("imgScene <coast>", Line(s[1], "imgScene"));
        Assert.Equal("txtAward \"200\"", Line(s[1], "txtAward"));
        Assert.Null(Line(s[1], "imgGameTypeDistance"));
        Assert.Equal("btnPlay [button, not interactable]", Line(s[1], "btnPlay"));
        // The counts sit inside rich-text colour tags, so Contains is used instead of an exact
        // match.
        Assert.Contains("OverTake <color=#28ff00ff>5</color> Cars In <color=#28ff00ff>60</color> Seconds", Line(s[2], "txtMiss"));
        Assert.Equal("imgWeather <cloudy>", Line(s[2], "imgWeather"));
        Assert.Equal("txtType \"TWO WAY\"", Line(s[2], "txtType"));
    }

    [Fact]
    public void DraggingTheMapMovesItWithinItsBounds()
    {
        // The first drag lands where it was sent; the second overshoots and is held at (-1200, 0),
        // the limits in x and y.
        string[] s = Of(HostRun.Run("click btnLevel;drag imgMaps -300 -50;show;drag imgMaps -3000 500;show"));
        Assert.EndsWith("at (-300, -50, 0)", Line(s[0], "imgMaps"));
        Assert.EndsWith("at (-1200, 0, 0)", Line(s[1], "imgMaps"));
    }

    [Fact]
    public void PlayOnAnOpenMapLoadsItsRace()
    {
        string output = HostRun.Run("click btnPlay;click MapView/btnPlay;show");
        Assert.Contains("Audio: BGM1", output);
        Assert.StartsWith("[GameView]", Of(output)[0]);
    }

    [Fact]
    public void SettingsSwitchSoundAndMirrorsAndKeepEveryChoice()
    {
        string dir = HostRun.NewDataDir();
        // btnMirrors is clicked twice and ends on, btnSound once and ends off.
        string[] s = Of(HostRun.Run("click btnSet;show;click btnSound;click btnMirrors;select dropCamera 2;select dropControl 1;show;"
            + "click btnMirrors;show;click SetView/btnClose;show;quit", dir));
        Assert.Equal("txtSound \"on\"", Line(s[0], "txtSound"));
        Assert.Equal("txtMirrors \"on\"", Line(s[0], "txtMirrors"));
        Assert.Equal("txtSound \"off\"", Line(s[1], "txtSound"));
        Assert.Equal("txtMirrors \"off\"", Line(s[1], "txtMirrors"));
        Assert.Equal("txtMirrors \"on\"", Line(s[2], "txtMirrors"));
        Assert.DoesNotContain("[SetView]", s[3]);
        string output = HostRun.Run("click btnSet;show;click btnPlay;click MapView/btnPlay;show", dir);
        s = Of(output);
        Assert.Equal("txtSound \"off\"", Line(s[0], "txtSound"));
        Assert.Equal("dropCamera [dropdown 2]", Line(s[0], "dropCamera"));
        Assert.Equal("dropControl [dropdown 1]", Line(s[0], "dropControl"));
        Assert.StartsWith("[GameView]", s[1]);
        // The race starts music, yet no Audio: line may appear: the stub logs a clip only while
        // AudioListener.volume is above 0, so the saved sound off must be applied.
        Assert.DoesNotContain("Audio:", output);
    }

    [Fact]
    public void QuitDialogAsksAndYesEndsTheProgramAndMoreLinksTheOtherGames()
    {
        string output = HostRun.Run("click btnExit;show;click btnNo;show;click btnExit;click ShareView/btnClose;show;"
            + "click btnMore;show;click btnLeft;click btnRight;click btnExit;click btnYes;show");
        string[] s = Of(output);
        Assert.Equal("txtTitle \"QUIT\"", Line(s[0], "txtTitle"));
        Assert.NotNull(Line(s[0], "btnYes"));
        Assert.DoesNotContain("[ShareView]", s[1]);
        Assert.DoesNotContain("[ShareView]", s[2]);
        Assert.Equal("txtTitle \"MORE\"", Line(s[3], "txtTitle"));
        Assert.Null(Line(s[3], "btnYes"));
        Assert.Null(Line(s[3], "btnNo"));
        Assert.Contains("OpenURL: market://details?id=" + AdsIds.game1, output);
        Assert.Contains("OpenURL: market://details?id=" + AdsIds.game2, output);
        // Nothing follows the echo of click btnYes, so the final show never printed and s holds
        // four snapshots.
        Assert.EndsWith("> click btnYes\n", output);
    }

    [Fact]
    public void StoreCallsReachTheSdk()
    {
        // The folder presets the saved score to 80, which the leaderboard call reports.
        string output = HostRun.Run("click btnRate;click btnShare;click btnRank;click btnGame1", HostRun.DataDir("STR_TYPESCORE=80"));
        Assert.Contains("OpenURL: market://details?id=com.traffic.racing.dd", output);
        Assert.Contains("SDK: share", output);
        Assert.Contains("SDK: leaderboard, score 80", output);
        Assert.Contains("OpenURL: market://details?id=" + AdsIds.game1, output);
    }

    [Fact]
    public void FreeCoinsVideoGivesCoinsThatTheMapShows()
    {
        // Each free-coins video adds 200: 1000 to 1200 from the menu, then 1400 from the map's
        // button.
        string[] s = Of(HostRun.Run("click btnGetFree;click btnLevel;show;click MapView/btnGetFree;show"));
        Assert.Equal("txtPlayerCoin \"1200\"", Line(s[0], "txtPlayerCoin"));
        Assert.Equal("txtPlayerCoin \"1400\"", Line(s[1], "txtPlayerCoin"));
    }
}
