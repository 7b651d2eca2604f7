using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the built host as a child process, as a player starts it, with a data folder of its own and
/// a fixed traffic seed, and returns what it printed.
/// </summary>
static class HostRun
{
    public static string NewDataDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// A data folder whose saved preferences hold the given "KEY=value" lines.
    /// </summary>
    public static string DataDir(params string[] prefs)
    {
        string dir = NewDataDir();
        File.WriteAllLines(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
        return dir;
    }

    public static string Run(string commands, string dataDir = null, int seed = 2)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        string dir = dataDir ?? NewDataDir();
        start.Environment["GAME_DATA_DIR"] = dir;
        start.Environment["UNITY_RANDOM_SEED"] = seed.ToString();
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(commands.Replace(";", "\n") + "\n");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (dataDir == null) Directory.Delete(dir, true);
            return output;
        }
    }
}

static class Screens
{
    /// <summary>
    /// What each show printed, in order.
    /// </summary>
    public static string[] Of(string output)
    {
        string[] parts = output.Split("> show\n");
        string[] shows = new string[parts.Length - 1];
        for (int i = 1; i < parts.Length; i++)
        {
            int end = parts[i].IndexOf("\n> ");
            shows[i - 1] = end < 0 ? parts[i] : parts[i].Substring(0, end + 1);
        }
        return shows;
    }

    /// <summary>
    /// The line of a shown widget, e.g. Line(screen, "txtTime") is "  txtTime \"60\"".
    /// </summary>
    public static string Line(string screen, string name)
    {
        foreach (string line in screen.Split('\n'))
        {
            if (line.StartsWith("  " + name + " ")) return line.Trim();
        }
        return null;
    }

    /// <summary>
    /// The number in a shown text, e.g. Number(screen, "txtTime") is 60.
    /// </summary>
    public static float Number(string screen, string name)
    {
        return float.Parse(Line(screen, name).Split('"')[1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A value of the road line, e.g. Road(screen, "z") is the car's z.
    /// </summary>
    public static float Road(string screen, string key)
    {
        Match m = Regex.Match(screen, "road: .*\\b" + key + "=([-0-9.]+)");
        return float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
    }
}
