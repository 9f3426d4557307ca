using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Runs the player as a process of its own, as Unity's player would be, on typed commands.
internal static class Player
{
    public static string NewDataFolder()
    {
        // A new folder for each call, so runs never share a GameData.txt unless one is passed in.
        string folder = Path.Combine(Path.GetTempPath(), "nevermeet-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string Run(string commands, string options = "", string data = null)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet",
            "\"" + Path.Combine(AppContext.BaseDirectory, "player.dll") + "\" --data \"" + (data ?? NewDataFolder()) + "\" --seed 7 " + options);
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.UseShellExecute = false;
        using (Process process = Process.Start(start))
        {
            // Each ";" becomes one line of input. Closing the input tells the player no more
            // commands come, so it ends and ReadToEnd returns.
            process.StandardInput.Write(commands.Replace(";", "\n") + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Any exception text printed by the player fails the calling test.
            Assert.DoesNotContain("Exception", output);
            return output;
        }
    }

    // Starts a run from the menu.
    public const string StartRun = "wait 4;click btnStart;";

    // Climbs any of the levels: up, in, up, out, each move given time to end.
    public static string Climb(int cycles)
    {
        return string.Concat(System.Linq.Enumerable.Repeat("key W;wait 1;key D;wait 0.7;key W;wait 1;key A;wait 0.7;", cycles));
    }

    // A role's position in a `show` block: "white" or "black".
    public static (float x, float y) Role(string show, string role)
    {
        // Only whole coordinates match; a fractional one such as 12.5 fails the assert.
        Match m = Regex.Match(show, role + @": \((-?\d+), (-?\d+)\)");
        Assert.True(m.Success, role + " not shown");
        return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
    }

    // A number after its label in a `show` block ("camera: ", "meters: " ...).
    public static int Number(string show, string label)
    {
        Match m = Regex.Match(show, label + @"(-?\d+)");
        Assert.True(m.Success, label + " not shown");
        return int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
    }

    // The blocks printed by `show`, in order.
    public static string[] Shows(string output)
    {
        // Text before the first "state: " is dropped; with no `show` the array is empty.
        string[] parts = output.Split("state: ");
        return parts[1..];
    }
}
