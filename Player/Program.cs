/*
 * The start: loads a scene by build index, then plays it from commands read one a line on
 * standard input, until quit, the end of input or Application.Quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Invariant culture keeps number parsing and printing the same on every machine, so "0.5"
        // is read as a half even where the locale's decimal mark is a comma.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // UTF8Encoding(false) writes no byte-order mark at the start of the output.
        Console.OutputEncoding = new UTF8Encoding(false);
        Engine.Out = Console.Out;
        Engine.Builder = Scenes.Build;
        // Scene 0 is loaded when no argument is given; a first argument that is not an integer
        // makes int.Parse throw before any command is read.
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        // QuitRequested is checked before each read, so a quit raised while a command runs ends
        // the loop without reading another line.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            List<string> words = Split(line);
            if (words.Count == 0) continue;
            // "quit" ends the loop whatever words follow it.
            if (words[0] == "quit") break;
            Run(words);
        }
        Console.Out.Flush();
    }

    /// <summary>
    /// Splits on whitespace outside double quotes, and the quotes themselves are dropped: show "big
    /// hole" gives [show, big hole], and "" gives one empty word because any is set. An unclosed
    /// quote runs to the end of the line.
    /// </summary>
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line)
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
            }
            else { word.Append(c); any = true; }
        }
        if (any) words.Add(word.ToString());
        return words;
    }

    static void Run(List<string> w)
    {
        string command = w[0];
        float number;
        switch (command)
        {
            // A guard that fails (wrong word count, or a number that doesn't parse, as in "wait
            // x") drops out of the switch to the unknown-command line.
            case "wait" when w.Count == 2 && float.TryParse(w[1], out number):
                Frames(number);
                return;
            case "tap" when w.Count == 2:
                // Touch prints its own message and gives null on failure. Otherwise one frame runs
                // with the touch held, then the release and one more frame.
                if (Touch(w[1]) != null) { Frames(0f); Engine.Release(); Frames(0f); }
                return;
            case "hold" when w.Count == 3 && float.TryParse(w[2], out number):
                if (Touch(w[1]) != null) { Frames(0f); Frames(number); Engine.Release(); Frames(0f); }
                return;
            case "drag" when w.Count == 3:
                Drag(w[1], w[2]);
                return;
            case "key" when w.Count == 2 && w[1] == "escape":
                Engine.Key(KeyCode.Escape, true);
                Frames(0f);
                Engine.Key(KeyCode.Escape, false);
                return;
            // The optional fourth word must be an integer. It is passed as the argument, and the
            // last flag tells Send whether an argument was given at all.
            case "send" when w.Count == 3 || (w.Count == 4 && int.TryParse(w[3], out _)):
                GameObject target = Named(w[1]);
                if (target != null && !Engine.Send(target, w[2], w.Count == 4 ? (object)int.Parse(w[3]) : null, w.Count == 4))
                    Console.WriteLine("no receiver: " + w[1] + " " + w[2]);
                return;
            case "load" when w.Count == 2 && int.TryParse(w[1], out int n):
                Engine.Load(n);
                return;
            case "show" when w.Count == 2:
                GameObject shown = Named(w[1]);
                if (shown != null) Console.WriteLine(Engine.Describe(shown));
                return;
        }
        Console.WriteLine("unknown command: " + string.Join(" ", w));
    }

    /// <summary>Runs S seconds of game time; 0 runs one frame.</summary>
    static void Frames(float seconds)
    {
        // The frame count is rounded with banker's rounding and is at least 1. With FrameTime
        // 0.02, 0.5 s gives 25 frames and 0 gives 1.
        int count = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
        for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
    }

    /// <summary>An object of the scene by name, the active one first; a line is printed where there is none.</summary>
    static GameObject Named(string name)
    {
        // OrderBy is stable, so the first active match in Engine.Objects order wins, and an
        // inactive object is taken only when no active one has the name.
        GameObject go = Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (go == null) Console.WriteLine("no object: " + name);
        return go;
    }

    static GameObject Touch(string name)
    {
        GameObject go = Named(name);
        // A missing object gives null here with only Named's "no object" line. "cannot touch" is
        // printed only when Engine.Touch refuses an object that exists.
        if (go == null || Engine.Touch(go)) return go;
        Console.WriteLine("cannot touch: " + name);
        return null;
    }

    /// <summary>Touches NAME, moves the touch onto TO over 0.5 s, and lifts.</summary>
    static void Drag(string name, string to)
    {
        Vector3 end;
        // A TO of two comma-separated numbers is a world point; anything else is looked up as an
        // object name. The target is resolved before touching, so a missing target leaves no touch
        // held.
        string[] xy = to.Split(',');
        if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y)) end = new Vector3(x, y, 0f);
        else
        {
            GameObject target = Named(to);
            if (target == null) return;
            end = target.transform.position;
        }
        GameObject go = Touch(name);
        if (go == null) return;
        Vector3 start = go.transform.position;
        Frames(0f);
        const int steps = 30;
        // Steps start at 1, so the first frame already moves 1/30 of the way, and the last lands
        // exactly on end.
        for (int i = 1; i <= steps && !Engine.QuitRequested; i++)
        {
            Engine.MoveTouch(Vector3.Lerp(start, end, (float)i / steps));
            Engine.Frame();
        }
        Engine.Release();
        Frames(0f);
    }
}
