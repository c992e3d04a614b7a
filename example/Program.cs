using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: loads the scene and plays Unity's part. Each line of the input is what Unity
/// would pass on (a button press, a ball entering or touching an object, a drag, time passing, the
/// phone's network); after it the program prints what changed on the screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Called += call => Console.WriteLine("  " + call);
        Host.Load(Scene.Build);
        var screen = new Dictionary<GameObject, (bool, string)>();
        Print(screen);
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }
            string error = Run(line);
            if (error != null)
            {
                Console.WriteLine("  ? " + error);
            }
            Print(screen);
        }
    }

    /// <summary>
    /// Runs one command; returns what was wrong with it, or null.
    /// </summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "click" when words.Length >= 2:
                return Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
            case "enter" when words.Length == 3:
            case "hit" when words.Length == 3:
                var target = GameObject.Find(words[1]);
                var others = words[2] == "all" ? Host.Balls : new[] { GameObject.Find(words[2]) }.Where(o => o != null);
                if (target == null || !others.Any())
                {
                    return "no shown object " + (target == null ? words[1] : words[2]);
                }
                foreach (var other in others)
                {
                    if (words[0] == "enter")
                    {
                        Host.Enter(target, other);
                    }
                    else
                    {
                        Host.Hit(target, other);
                    }
                }
                return null;
            case "drag" when words.Length == 4:
                var dragged = GameObject.Find(words[1]);
                if (dragged == null)
                {
                    return "no shown object " + words[1];
                }
                Host.Drag(dragged, new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)));
                return null;
            case "wait" when words.Length == 2:
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return null;
            case "offline":
                Application.internetReachability = NetworkReachability.NotReachable;
                return null;
            case "online":
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                return null;
        }
        return "unknown command";
    }

    // A button press: the scene's button calls Script.method with its argument.
    static string Click(string target, string argument)
    {
        var names = target.Split('.');
        var type = typeof(UiManager).Assembly.GetType(names[0]);
        var method = type?.GetMethod(names.Last());
        var holder = Host.Objects.FirstOrDefault(o => o.name == names[0]);
        if (method == null || holder == null || names.Length != 2)
        {
            return "no button calls " + target;
        }
        var arguments = method.GetParameters().Select(p => argument == null ? (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null) : Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture));
        Host.Send(holder.GetComponent(type), method.Name, arguments.ToArray());
        Host.Settle();
        return null;
    }

    // Prints the shown objects and texts that differ from what was last printed.
    static void Print(Dictionary<GameObject, (bool, string)> screen)
    {
        var shown = new List<string>();
        var hidden = new List<string>();
        foreach (var gameObject in Host.Objects.Where(o => o.tag != "ball"))
        {
            var now = (gameObject.activeInHierarchy, gameObject.GetComponent<Text>()?.text);
            bool known = screen.TryGetValue(gameObject, out var before);
            if (now.Item1 && (!known || !before.Item1))
            {
                shown.Add(gameObject.name);
            }
            if (!now.Item1 && known && before.Item1)
            {
                hidden.Add(gameObject.name);
            }
            if (now.Item1 && !string.IsNullOrEmpty(now.Item2) && (!known || before.Item2 != now.Item2 || !before.Item1))
            {
                Console.WriteLine("  text " + gameObject.name + ": " + now.Item2);
            }
            screen[gameObject] = now;
        }
        if (shown.Count > 0)
        {
            Console.WriteLine("  shown: " + string.Join(", ", shown));
        }
        if (hidden.Count > 0)
        {
            Console.WriteLine("  hidden: " + string.Join(", ", hidden));
        }
        int balls = Host.Balls.Count();
        if (balls != ballsInPlay)
        {
            Console.WriteLine("  balls in play: " + balls);
            ballsInPlay = balls;
        }
    }

    static int ballsInPlay = -1;
}
