using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Runs the game from its start command (the example), with typed commands on standard input, in a
// fresh working directory, and hands back what it printed.
public static class GameRun
{
    public const string TutorialDone = "{ \"PlayTutorial\": 0 }";
    public const string ToLevelMenu = "wait 3\nclick PlayButton LoadLevelMenu\nwait 1\n";

    public static string NewDirectory(string prefsJson = null)
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        if (prefsJson != null) File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), prefsJson);
        return dir;
    }

    public static string Play(string commands, string prefsJson = TutorialDone, string internet = "lan", string dir = null)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = dir ?? NewDirectory(prefsJson),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["STANDIN_INTERNET"] = internet;
        using (Process game = Process.Start(start))
        {
            game.StandardInput.Write(commands);
            game.StandardInput.Close();
            string output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            Assert.DoesNotContain("Exception", output);
            return output;
        }
    }

    // Sector N's level from the level menu, on the difficulty already chosen.
    public static string PlayLevel(int buildIndex)
    {
        string name = "Level" + buildIndex.ToString("00");
        return "click " + name + " ChangeSceneIndex " + buildIndex + "\nclick " + name + " ShowScreen 1\nclick PlayLevelButton LoadLevel\nwait 1\n";
    }

    // What the game printed after the n-th echo of a command, up to the next command.
    public static string After(this string output, string command, int occurrence = 1)
    {
        string since = output.Since(command, occurrence);
        int end = since.IndexOf("\n> ", StringComparison.Ordinal);
        return end < 0 ? since : since.Substring(0, end + 1);
    }

    // Everything the game printed after the n-th echo of a command.
    public static string Since(this string output, string command, int occurrence = 1)
    {
        int at = -1;
        for (int i = 0; i < occurrence; i++) at = output.IndexOf("> " + command + "\n", at + 1, StringComparison.Ordinal);
        Assert.True(at >= 0, "no command " + command);
        return output.Substring(at + command.Length + 3);
    }

    public static string Line(this string output, string objectName)
    {
        Match m = Regex.Match(output, @"^ *" + Regex.Escape(objectName) + @"(\s.*)?$", RegexOptions.Multiline);
        Assert.True(m.Success, "no line for " + objectName);
        return m.Value;
    }
}
