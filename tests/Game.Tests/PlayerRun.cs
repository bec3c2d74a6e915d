/*
 * Runs the built Player as a child process with a command script (fresh static state every run)
 * and reads its output, and the show lines in it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

public static class PlayerRun
{
    /// <summary>
    /// Plays scene n with the commands of script. PlayerPrefs go to a fresh file unless UNITY_PREFS
    /// is given, and the run is offline unless UNITY_OFFLINE or UNITY_HOSTS is given.
    /// </summary>
    public static List<string> Run(int scene, string script, params (string name, string value)[] env)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
        start.ArgumentList.Add(scene.ToString(CultureInfo.InvariantCulture));
        start.Environment["UNITY_PREFS"] = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        if (!env.Any(e => e.name == "UNITY_OFFLINE" || e.name == "UNITY_HOSTS")) start.Environment["UNITY_OFFLINE"] = "1";
        foreach ((string name, string value) in env) start.Environment[name] = value;
        using (Process p = Process.Start(start))
        {
            p.StandardInput.Write(script.Replace("\r", ""));
            p.StandardInput.Close();
            var output = p.StandardOutput.ReadToEndAsync();
            var errors = p.StandardError.ReadToEndAsync();
            Assert.True(p.WaitForExit(240000), "the Player did not end");
            Assert.Equal("", errors.Result);
            return output.Result.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToList();
        }
    }

    /// <summary>The last show line of the object.</summary>
    public static string Shown(this List<string> lines, string name)
    {
        string line = lines.LastOrDefault(l => l.StartsWith(name + ": pos "));
        Assert.True(line != null, "no show line for " + name + " in:\n" + string.Join("\n", lines));
        return line;
    }

    /// <summary>The n-th show line (from 0) of the object.</summary>
    public static string Shown(this List<string> lines, string name, int n)
    {
        return lines.Where(l => l.StartsWith(name + ": pos ")).ElementAt(n);
    }

    /// <summary>The world position of a show line.</summary>
    public static float[] Pos(string line) { return Triple(line, " pos ("); }

    public static float[] Scale(string line) { return Triple(line, " scale ("); }

    public static float Angle(string line)
    {
        string rest = line.Substring(line.IndexOf(" angle ") + 7);
        return float.Parse(rest.Substring(0, rest.IndexOf(' ')), CultureInfo.InvariantCulture);
    }

    public static bool Active(string line) { return line.Split(" | ")[0].EndsWith(" active"); }

    /// <summary>The state a component shows, such as "AudioSource playing" or "tk2dButton off".</summary>
    public static string Component(string line, string type)
    {
        string part = line.Split(" | ").Skip(1).FirstOrDefault(p => p == type || p.StartsWith(type + " "));
        Assert.True(part != null, type + " not in " + line);
        return part;
    }

    static float[] Triple(string line, string key)
    {
        int at = line.IndexOf(key) + key.Length;
        string inner = line.Substring(at, line.IndexOf(')', at) - at);
        return inner.Split(',').Select(s => float.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
    }
}
