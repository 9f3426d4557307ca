using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs the player as a process of its own, as Unity's player would be, on typed commands.
internal static class Player
{
    public static string NewDataFolder()
    {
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
            process.StandardInput.Write(commands.Replace(";", "\n") + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.DoesNotContain("Exception", output);
            return output;
        }
    }

    // The blocks printed by `show`, in order.
    public static string[] Shows(string output)
    {
        string[] parts = output.Split("state: ");
        return parts[1..];
    }
}
