/*
 * Starts the game with no other commands and checks the first screen and its music.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsOnlyTheMenuWithItsTenButtonsAndPlaysTheGarageMusic()
    {
        string output = HostRun.Run("show;quit");
        string screen = Screens.Of(output)[0];
        Assert.Contains("Audio: BGM0", output);
        // Each screen header starts a line, so exactly one header means only the menu is showing.
        Assert.Equal(new[] { "[MenuView]" }, Regex.Matches(screen, @"^\[\w+\]", RegexOptions.Multiline).Select(m => m.Value));
        Assert.Equal(10, Regex.Matches(screen, @"\[button\]").Count);
    }
}
