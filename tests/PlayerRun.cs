using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the player (the start) on a data folder with typed commands and returns what it printed.
/// </summary>
static class PlayerRun
{
    public const string ToMenu = "send Logo LogoAnimaPlay\nwait 0.5\n";

    /// <summary>
    /// A new data folder, with these saved PlayerPrefs lines if given.
    /// </summary>
    public static string NewData(string prefs = null)
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        if (prefs != null)
        {
            File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
        }
        return dir;
    }

    /// <summary>
    /// From the logo through the menu into level n, unlocking it with the kept cheat if needed.
    /// </summary>
    public static string ToLevel(int n)
    {
        string unlock = n > 1 ? "click UnLock51\nwait 0.5\n" : "";
        return ToMenu + unlock + "click \"LevelUI/SeleLevUI/Level/Level " + n + "\"\nwait 0.6\n";
    }

    public static string Run(string commands, string data = null)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
        start.ArgumentList.Add("--data");
        start.ArgumentList.Add(data ?? NewData());
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(commands + "\nquit\n");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000));
            return output;
        }
    }

    /// <summary>
    /// Every line the show commands printed for this path, in order.
    /// </summary>
    public static string[] Lines(string output, string start)
    {
        return Array.FindAll(output.Split('\n'), l => l.StartsWith(start + ":"));
    }

    /// <summary>
    /// The line a show or pref command printed for this path or key.
    /// </summary>
    public static string Line(string output, string start)
    {
        foreach (string line in output.Split('\n'))
        {
            if (line.StartsWith(start + ":") || line.StartsWith(start + "="))
            {
                return line.TrimEnd('\r');
            }
        }
        return "(none for " + start + ")";
    }
}

/// <summary>
/// The player in this process, for a test that changes saved values while the game runs.
/// </summary>
class LiveGame
{
    public readonly string data = PlayerRun.NewData();

    public LiveGame()
    {
        UnityEngine.Android.HbCUnity.adsFail = false;
        Do(() => Program.Start(data));
    }

    public string Do(string commands)
    {
        return Do(() =>
        {
            foreach (string line in commands.Split('\n'))
            {
                Program.Execute(line);
            }
        });
    }

    static string Do(System.Action action)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
