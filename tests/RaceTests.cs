/*
 * Plays races through the host and checks the HUD, the car and the results screen from the show
 * snapshots. Play reaches a race from the main menu; WinDistance is a recorded input that wins the
 * distance map with traffic from seed 1, so runs using it pass 1 to HostRun.Run. As the assertions
 * use them, Number reads a control's number and Road one coordinate of the car's road position.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Screens;

public class RaceTests
{
    /// <summary>
    /// MapView/btnPlay names the map screen's button, since the menu has a btnPlay too.
    /// </summary>
    public const string Play = "click btnPlay;click MapView/btnPlay;";

    /// <summary>
    /// Map 1 (distance) won with UNITY_RANDOM_SEED 1, steering round the traffic.
    /// </summary>
    public const string WinDistance = Play + "wait 0;press btnThrottleW;wait 11.5833;press btnSteerLeft;wait 0.4667;release btnSteerLeft;"
        + "wait 0.7;press btnSteerLeft;wait 0.4667;release btnSteerLeft;wait 3.3833;press btnSteerRight;wait 0.4667;release btnSteerRight;"
        + "wait 4.6667;press btnSteerRight;wait 0.4667;release btnSteerRight;wait 1.8667;press btnSteerLeft;wait 0.4667;release btnSteerLeft;";

    [Fact]
    public void RaceStartsWithTheMapsGoalTheCarsStatsAndTheSavedSettings()
    {
        // The folder presets map 3 open, camera 2, mirrors off and control 1; control 1 shows the
        // G throttle, not the W one, and after 7 s the speed reaches the car's top of 120.
        string dir = HostRun.DataDir("STR_MAPLOCKED3=False", "STR_CAMERA=2", "STR_MIRRORS=False", "STR_CONTROL=1");
        string output = HostRun.Run("click btnLevel;click 3;click MapView/btnPlay;show;press btnThrottleG;wait 7;show", dir);
        string[] s = Of(output);
        Assert.Contains("Audio: BGM1", output);
        Assert.Equal("txtTime \"70\"", Line(s[0], "txtTime"));
        Assert.Equal("imgDis <distance> fill=0.00", Line(s[0], "imgDis"));
        Assert.Null(Line(s[0], "imgProp"));
        Assert.Null(Line(s[0], "txtovertakes"));
        Assert.NotNull(Line(s[0], "btnThrottleG"));
        Assert.Null(Line(s[0], "btnThrottleW"));
        Assert.Contains("view=2 lights=on mirror=off", s[0]);
        Assert.Equal(120, Number(s[1], "txtCurrentSpeed"));
    }

    [Fact]
    public void PedalsAndSteeringDriveTheCarAndTheHudFollows()
    {
        string[] s = Of(HostRun.Run(Play + "press btnThrottleW;wait 2;show;press btnBrakeW;wait 0.5;show;release btnBrakeW;release btnThrottleW;"
            + "wait 0.5;show;press btnSteerLeft;wait 0.2;show;wait 3;show"));
        Assert.True(Number(s[0], "txtCurrentSpeed") > 40 && Number(s[0], "txtCurrentGear") > 1);
        Assert.True(Number(s[1], "txtCurrentSpeed") < Number(s[0], "txtCurrentSpeed") - 20);
        Assert.True(Number(s[1], "txtCurrentGear") < Number(s[0], "txtCurrentGear"));
        Assert.True(Number(s[2], "txtCurrentSpeed") < Number(s[1], "txtCurrentSpeed"));
        // The distance shown is road z cut to a whole number, so 37.8 shows 37.
        Assert.Equal((int)Road(s[2], "z"), Number(s[2], "txtDis"));
        Assert.True(Road(s[3], "x") < 1.5f && Road(s[3], "x") > -1);
        // Steering left for 3 s stops at x = -5.
        Assert.Equal(-5, Road(s[4], "x"));
    }

    [Fact]
    public void BoostAddsTwentyWhileItBurnsFuelAndReleaseTakesThemBack()
    {
        string[] s = Of(HostRun.Run(Play + "press btnThrottleW;wait 5;press btnFull;wait 2;show;wait 4;show;release btnFull;wait 1;show;wait 5;show"));
        // The boost lifts 120 to 140 and keeps it after the gauge reads -0.00; only the release
        // brings back 120, after which the gauge refills to 0.12.
        Assert.Equal(140, Number(s[0], "txtCurrentSpeed"));
        Assert.Equal("imgFull <fuel> fill=0.59", Line(s[0], "imgFull"));
        Assert.Equal(140, Number(s[1], "txtCurrentSpeed"));
        Assert.Equal("imgFull <fuel> fill=-0.00", Line(s[1], "imgFull"));
        Assert.Equal(120, Number(s[2], "txtCurrentSpeed"));
        Assert.Equal("imgFull <fuel> fill=0.12", Line(s[3], "imgFull"));
    }

    [Fact]
    public void HornPlaysAndTheCameraButtonCyclesTheFourViewsWithTheirTilt()
    {
        string output = HostRun.Run(Play + "click btnHorn;click btnCamera;show;click btnCamera;show;click btnCamera;show;click btnCamera;show");
        string[] s = Of(output);
        Assert.Contains("Audio: medium_horn_0", output);
        // Each click moves to the next of four views, 1, 2, 3 and back to 0, changing the tilt
        // triple; with no saved settings, lights stay off and the mirror on.
        Assert.Contains("view=1 lights=off mirror=on tilt=2/4/4", s[0]);
        Assert.Contains("view=2 lights=off mirror=on tilt=2/5/4", s[1]);
        Assert.Contains("view=3 lights=off mirror=on tilt=2/4/4", s[2]);
        Assert.Contains("view=0 lights=off mirror=on tilt=0/3/1.5", s[3]);
    }

    [Fact]
    public void TimeCountsDownWarnsInTheLastTenSecondsAndRunsOutToOver()
    {
        string output = HostRun.Run(Play + "wait 1;show;wait 49.5;show;wait 11;show");
        string[] s = Of(output);
        Assert.Equal(59, Number(s[0], "txtTime"));
        Assert.Contains("Audio: ClockTicking", output);
        // After 50.5 s of the 60 s limit the clock reads 10, inside the last ten seconds when the
        // ticking sound plays.
        Assert.Matches("txtTime \"10\" x1", Line(s[1], "txtTime"));
        Assert.Equal("txtTitle \"OVER\"", Line(s[2], "txtTitle"));
        // Running out of time gives the OVER screen with no award.
        Assert.Equal("txtAwardc \"0\"", Line(s[2], "txtAwardc"));
    }

    [Fact]
    public void TrafficComesAheadInLanesAndPassingItWinsTheOvertakeMap()
    {
        string dir = HostRun.DataDir("STR_MAPLOCKED1=False");
        // After 12 s of throttle the overtake counter is below 5; 18 s later the map is complete,
        // and two btnLevel clicks 2.5 s apart reach the map where button 2 is open.
        string[] s = Of(HostRun.Run("click btnLevel;click 1;click MapView/btnPlay;show;press btnThrottleW;wait 12;show;wait 18;show;"
            + "click btnLevel;wait 2.5;click btnLevel;show", dir));
        Assert.Equal("txtMiss \"5\"", Line(s[0], "txtMiss"));
        MatchCollection cars = Regex.Matches(s[1], "ai car x=(\\S+) ahead=(\\S+)");
        Assert.InRange(cars.Count, 1, 6);
        // Traffic sits only on the four lane centres, ±1.5 and ±4.5, and none lies more than 10
        // behind the car.
        Assert.All(cars, m => Assert.Contains(m.Groups[1].Value, new[] { "-4.5", "-1.5", "1.5", "4.5" }));
        Assert.All(cars, m => Assert.True(float.Parse(m.Groups[2].Value) > -10));
        Assert.True(Number(s[1], "txtMiss") < 5);
        Assert.Contains("txtPassScore", s[1]);
        Assert.Equal("txtTitle \"COMPLETE\"", Line(s[2], "txtTitle"));
        Assert.Equal("txtAwardc \"150\"", Line(s[2], "txtAwardc"));
        Assert.Equal("2 <open>", Line(s[3], "2"));
    }

    [Fact]
    public void CardsDrivenThroughCountInTheirColourAndWinTheCardMap()
    {
        string dir = HostRun.DataDir("STR_MAPLOCKED2=False");
        string output = HostRun.Run("click btnPlay;wait 0;click 2;wait 0;click MapView/btnPlay;show;press btnThrottleW;wait 0.0333;"
            + "press btnSteerLeft;wait 0.4667;release btnSteerLeft;wait 4.7667;show;press btnSteerRight;wait 0.4667;release btnSteerRight;wait 0.7;"
            + "press btnSteerLeft;wait 0.4667;release btnSteerLeft;wait 0.7;press btnSteerRight;wait 0.4667;release btnSteerRight;wait 0.5833;"
            + "press btnSteerLeft;wait 0.4667;release btnSteerLeft;wait 5;show", dir, 1);
        string[] s = Of(output);
        Assert.Equal("txtYellow \"0/2\"", Line(s[0], "txtYellow"));
        Assert.Equal("txtBlue \"0/1\"", Line(s[0], "txtBlue"));
        Assert.Contains("Audio: dq", output);
        // After the first steer at least one yellow card of the 2 has been passed; the pattern
        // allows 1 or 2.
        Assert.Matches("txtYellow \"[12]/2\"", Line(s[1], "txtYellow"));
        Assert.Equal("txtTitle \"COMPLETE\"", Line(s[2], "txtTitle"));
    }

    [Fact]
    public void DistanceFillsTheBarAndReachingItWinsTheDistanceMap()
    {
        // Replace shortens one wait slightly and puts a show there, giving a mid-race snapshot.
        string[] s = Of(HostRun.Run(WinDistance.Replace("wait 3.3833;", "wait 3.3667;show;") + "wait 12;show", null, 1));
        Assert.InRange(Number(s[0], "txtDis") / 800, 0.2f, 0.9f);
        // The bar's fill is distance over the 800 goal, so 400 gives 0.50.
        Assert.Equal("imgDis <distance> fill=" + (Number(s[0], "txtDis") / 800).ToString("0.00"), Line(s[0], "imgDis"));
        Assert.Equal("txtTitle \"COMPLETE\"", Line(s[1], "txtTitle"));
        Assert.Equal("txtAwardc \"100\"", Line(s[1], "txtAwardc"));
    }

    [Fact]
    public void HighSpeedTimeShowsAboveEightyAndPaysWholeSeconds()
    {
        string[] s = Of(HostRun.Run(Play + "press btnThrottleW;wait 3;show;wait 4.5;show;press btnBrakeW;wait 1.5;show;wait 55;show"));
        Assert.Null(Line(s[0], "imgHighSpeed"));
        Assert.InRange(Number(s[1], "txtHighSpeed"), 4, 5);
        Assert.Null(Line(s[2], "imgHighSpeed"));
        float high = Number(s[3], "txtHighSpeed");
        // High-speed time is shown with its fraction but pays 5 per whole second, so 7.6 s pays
        // 35.
        Assert.Equal((int)high * 5, Number(s[3], "txthightspeedc"));
        Assert.NotEqual(high, (int)high);
    }
}
