/*
 * Runs scripted sessions of the game through HostRun and checks the screen dumps and log lines
 * that come back, covering crash results, the results buttons, and the pause menu. Each script
 * chains commands separated by semicolons, and every show adds one dump, so the array from Of is
 * indexed in the order the shows appear. The third Run argument fixes the seed, which is what
 * keeps the Crash timing repeatable.
 */
using Xunit;
using static Screens;

public class ResultsTests
{
    /// <summary>
    /// With UNITY_RANDOM_SEED 3, driving straight on map 1 hits an AI car after about 9.3 s.
    /// </summary>
    const string Crash = RaceTests.Play + "press btnThrottleW;wait 9.5;";

    [Fact]
    public void CrashStopsTheCarAndASecondLaterShowsTheCrashedOver()
    {
        // The dump taken right at the crash must show the car at speed 0, and a second later its z
        // must not have moved, so the car stays stopped while the OVER screen appears.
        string output = HostRun.Run(Crash + "show;wait 1;show", null, 3);
        string[] s = Of(output);
        Assert.Contains("Audio: Collsion", output);
        Assert.Contains("SDK: game-over ad", output);
        Assert.Equal("imgBroken <broken>", Line(s[0], "imgBroken"));
        Assert.Null(Line(s[0], "imgCrashed"));
        Assert.Equal(0, Road(s[0], "speed"));
        Assert.Equal("txtTitle \"OVER\"", Line(s[1], "txtTitle"));
        Assert.NotNull(Line(s[1], "btnFree"));
        Assert.DoesNotContain("[GameView]", s[1]);
        Assert.Equal(Road(s[0], "z"), Road(s[1], "z"));
    }

    [Fact]
    public void CancelAnimatesTheResultsAndFreeContinuesTheRun()
    {
        // The first dump is taken just after Cancel, while btnMenu is still not interactable; two
        // seconds later the results have finished animating and the button is enabled.
        string[] s = Of(HostRun.Run(Crash + "wait 1;click btnCancel;show;wait 2;show", null, 3));
        Assert.Equal("btnMenu [button, not interactable]", Line(s[0], "btnMenu"));
        Assert.Equal("txtAwardc \"0\"", Line(s[1], "txtAwardc"));
        Assert.Equal("btnMenu [button]", Line(s[1], "btnMenu"));
        Assert.Equal("btnNext [button, not interactable]", Line(s[1], "btnNext"));
        // The coin total must equal the sum of the three counters shown beside it.
        Assert.Equal(Number(s[1], "txtdisc") + Number(s[1], "txtmissc") + Number(s[1], "txthightspeedc"), Number(s[1], "txtCoins"));
        // This runs the crash a second time, with Free clicked in place of Cancel, so play can be
        // compared before and after that click.
        s = Of(HostRun.Run(Crash + "wait 1;show;click btnFree;wait 1;show", null, 3));
        Assert.StartsWith("[GameView]", s[1]);
        Assert.DoesNotContain("[OverView]", s[1]);
        Assert.True(Road(s[1], "z") > Road(s[0], "z"));
        // No line for the AI car at x=1.5 may report a negative ahead value once the run
        // continues.
        Assert.DoesNotContain("ai car x=1.5 ahead=-", s[1]);
    }

    [Fact]
    public void ResultsButtonsGoOnAfterAWinOrAnEnd()
    {
        // Seed 1 with WinDistance ends the run by winning instead of crashing, and each results
        // button should leave its own SDK or OpenURL line in the log.
        string output = HostRun.Run(RaceTests.WinDistance + "wait 12;click btnRank;click btnRate;click btnShare;click btnTG;click btnNext;wait 0.1;show", null, 1);
        Assert.Contains("SDK: leaderboard", output);
        Assert.Contains("OpenURL: market://details?id=com.traffic.racing.dd", output);
        Assert.Contains("SDK: share", output);
        Assert.Contains("OpenURL: market://details?id=" + AdsIds.game1, output);
        Assert.Equal("txtMiss \"5\"", Line(Of(output)[0], "txtMiss"));
        // After Restart the timer is back at 60 and z is back at 0.
        string[] s = Of(HostRun.Run(Crash + "wait 1;click btnCancel;wait 2;click btnRestart;wait 0.1;show", null, 3));
        Assert.Equal(60, Number(s[0], "txtTime"));
        Assert.Equal(0, Road(s[0], "z"));
        s = Of(HostRun.Run(Crash + "wait 1;click btnCancel;wait 2;click btnMenu;wait 0.1;show", null, 3));
        Assert.DoesNotContain("[GameView]", s[0]);
        s = Of(HostRun.Run(Crash + "wait 1;click btnCancel;wait 2;click OverView/btnLevel;wait 0.1;show", null, 3));
        Assert.StartsWith("[MapView]", s[0]);
    }

    [Fact]
    public void PauseStopsPlayAndShowsTheRunAndResumeGoesOn()
    {
        // Play runs 8 s and then pauses for 3 s, during which both dumps must match. One more
        // second after Resume gives 60 − 8 − 1 = 51 on the timer, so time spent paused is not
        // counted.
        string[] s = Of(HostRun.Run(RaceTests.Play + "press btnThrottleW;wait 8;click btnPause;show;wait 3;show;click btnResume;wait 1;show"));
        Assert.StartsWith("[PauseView]", s[0]);
        Assert.Equal("txtDistance \"0.2KM\"", Line(s[0], "txtDistance"));
        Assert.Matches("txtHightSpeed \"4.\\dSEC\"", Line(s[0], "txtHightSpeed"));
        Assert.Equal(s[0], s[1]);
        Assert.StartsWith("[GameView]", s[2]);
        Assert.True(Road(s[2], "z") > Road(s[1], "z") + 30);
        Assert.InRange(Number(s[2], "txtTime"), 51, 52);
    }

    [Fact]
    public void PauseMenuAsksBeforeQuitOrRestartAndSwitchesTheSettings()
    {
        // Sound is clicked twice, but the third dump is taken between the clicks and so reads off.
        // Control option 2 must carry through Restart, which s[3] shows as btnThrottleA in place
        // of btnThrottleW.
        string output = HostRun.Run(RaceTests.Play + "press btnThrottleW;wait 3;click btnPause;click btnShowQuit;show;click btnNoQuit;click btnShowRestart;show;"
            + "click btnNoRestart;click btnShowSet;click PauseView/btnMirrors;click PauseView/btnSound;select PauseView/dropCamera 3;"
            + "select PauseView/dropControl 2;show;click PauseView/btnSound;click btnCloseSet;click btnRank;click btnTG;"
            + "click btnShowRestart;click btnYesRestart;wait 0.1;show;click btnPause;click btnShowQuit;click btnYesQuit;wait 0.1;show");
        string[] s = Of(output);
        Assert.NotNull(Line(s[0], "btnYesQuit"));
        Assert.Null(Line(s[1], "btnYesQuit"));
        Assert.NotNull(Line(s[1], "btnYesRestart"));
        Assert.Equal("txtMirrors \"off\"", Line(s[2], "txtMirrors"));
        Assert.Equal("txtSound \"off\"", Line(s[2], "txtSound"));
        Assert.Contains("view=3 lights=off mirror=off", s[2]);
        Assert.Contains("SDK: leaderboard", output);
        Assert.Contains("OpenURL: market://details?id=" + AdsIds.game1, output);
        Assert.Equal(0, Road(s[3], "z"));
        Assert.NotNull(Line(s[3], "btnThrottleA"));
        Assert.Null(Line(s[3], "btnThrottleW"));
        Assert.StartsWith("[MapView]", s[4]);
    }
}
