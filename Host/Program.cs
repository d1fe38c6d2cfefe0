// The start: does Unity's part. Loads Scene_Title, then reads commands from standard input, one a line,
// echoes each and runs one frame after it (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one run of the game. The constructor prepares the engine and loads the first scene, and
/// each Run call applies one text command and then advances a frame. Ended turns true once the
/// engine raises its Quit event.
/// </summary>
public class Session
{
    public bool Ended { get; private set; }

    public Session(string firstScene = "Scene_Title")
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        // When GAME_SEED is set, it seeds Unity's random generator so shuffles repeat from run to
        // run. An unset or empty variable leaves the seed alone, and a non-integer value makes
        // int.Parse throw out of the constructor.
        string seed = Environment.GetEnvironmentVariable("GAME_SEED");
        if (!string.IsNullOrEmpty(seed)) UnityEngine.Random.InitState(int.Parse(seed));
        // The scene builder is attached before LoadNow so that the first scene is built through
        // Scenes.Build.
        Engine.SceneBuilder = Scenes.Build;
        Engine.Quit += () => Ended = true;
        Engine.LoadNow(firstScene);
        Engine.Frame();
    }

    /// <summary>Runs one command, then a frame.</summary>
    public void Run(string line)
    {
        // The line is split only at its first space. For example, "type Name hello world" gives
        // the command "type" and the rest "Name hello world". A line with no space leaves rest
        // empty.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap": Tap(rest); break;
            case "type":
                // The first word names the object, and everything after it, spaces included,
                // becomes the text. "type NameField" alone sets the text to empty.
                string[] parts = rest.Split(' ', 2);
                GameObject.Find(parts[0]).GetComponent<InputField>().text = parts.Length > 1 ? parts[1] : "";
                break;
            case "scroll":
                string[] bar = rest.Split(' ');
                // The value is parsed with the invariant culture, so the decimal separator is
                // always a dot, as in "scroll Bar 0.5".
                GameObject.Find(bar[0]).GetComponent<Scrollbar>().value = float.Parse(bar[1], CultureInfo.InvariantCulture);
                break;
            // The key name must match a KeyCode member exactly, for example "Escape"; Enum.Parse
            // throws otherwise.
            case "key": Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
            case "swipe":
                // A left swipe runs from x 600 to x 100, and any other word runs from 100 to 600,
                // both at y 640.
                float from = rest == "left" ? 600 : 100, to = rest == "left" ? 100 : 600;
                // The press is given both as a touch and as mouse button 0. A frame runs so that
                // scripts see the Began state first, and the release set below is seen in the
                // frame Run ends with.
                Input.touches = new[] { new Touch { position = new Vector2(from, 640), phase = TouchPhase.Began } };
                Input.mousePosition = new Vector3(from, 640); Input.mouseDown.Add(0);
                Engine.Frame();
                Input.touches = new[] { new Touch { position = new Vector2(to, 640), phase = TouchPhase.Ended } };
                Input.mousePosition = new Vector3(to, 640); Input.mouseUp.Add(0);
                break;
            case "wait": Engine.RunFor(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "show": Console.Write(Show()); break;
            case "add": Engine.Place(FindType(rest)); break;
            // Returning here skips the trailing frame.
            case "quit": Engine.DoQuit(); return;
            // Main catches this and reports it, then goes on with the next line.
            default: throw new ArgumentException("unknown command: " + line);
        }
        Engine.Frame();
    }

    /// <summary>The scene's name, then each active Text and GUI label.</summary>
    public static string Show()
    {
        var lines = new List<string> { "scene: " + Engine.SceneName };
        // Newlines inside a Text are escaped as \n so that each Text stays on a single output
        // line.
        lines.AddRange(Engine.FindAll<Text>().Select(t => t.name + ": " + t.text.Replace("\n", "\\n")));
        lines.AddRange(Engine.Labels.Select(l => "label: " + l));
        return string.Join("\n", lines) + "\n";
    }

    /// <summary>
    /// The target syntax is Type[#n].Method [arg]. For "UI_StageBtn#2.OnBtn 5", the type is
    /// UI_StageBtn, the second active instance is used, the method is OnBtn and the argument is
    /// "5". Without #n the first instance is used.
    /// </summary>
    static void Tap(string target)
    {
        string[] call = target.Split(' ', 2);
        int dot = call[0].LastIndexOf('.');
        string[] typeAndIndex = call[0].Substring(0, dot).Split('#');
        string method = call[0].Substring(dot + 1);
        int n = typeAndIndex.Length > 1 ? int.Parse(typeAndIndex[1]) : 1;
        List<Component> found = Engine.FindAll(FindType(typeAndIndex[0]));
        if (found.Count < n) throw new InvalidOperationException("no active " + call[0].Substring(0, dot));
        Component c = found[n - 1];
        // A tap is refused when Scenes.Shut reports the matching on-screen button as hidden or not
        // interactable, so a command can do only what a player could.
        if (Scenes.Shut(c, method, call.Length > 1 ? call[1] : null)) throw new InvalidOperationException(call[0] + ": its button is hidden or switched off");
        int args = call.Length > 1 ? 1 : 0;
        // The first public method with that name and 0 or 1 parameters is chosen. With one
        // argument, its text is converted to that parameter's type.
        MethodInfo m = c.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == args);
        object[] values = args == 0 ? null : new[] { Convert(call[1], m.GetParameters()[0].ParameterType) };
        // Unwrapping TargetInvocationException rethrows the script's own exception with its
        // original stack, so Engine.Report shows it rather than the reflection wrapper.
        try { m.Invoke(c, values); }
        catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
    }

    /// <summary>
    /// Enums are parsed by member name, and other types go through ChangeType with the invariant
    /// culture, so "3" becomes the int 3.
    /// </summary>
    static object Convert(string value, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, value);
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Types are matched by simple name across the game and engine assemblies, and the first match
    /// wins. An unknown name throws ArgumentException.
    /// </summary>
    static Type FindType(string name)
    {
        return new[] { typeof(Main_Title).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("unknown type: " + name);
    }
}

public static class Program
{
    public static void Main()
    {
        Session session = new Session();
        string line;
        while (!session.Ended && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without an echo. Every other line
            // is echoed with "> " so that the output pairs each command with its results.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { session.Run(line); }
            catch (Exception e) { Engine.Report(e); }
        }
        // Reaching the end of input without a quit command still calls Engine.DoQuit.
        if (!session.Ended) Engine.DoQuit();
    }
}
