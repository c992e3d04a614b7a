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
        var screen = new Dictionary<GameObject, (bool, string, string)>();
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

    // Prints what differs from what was last printed: the objects shown, hidden or removed, their
    // texts and looks, and the balls in play. A scene loaded anew prints as at the start.
    static void Print(Dictionary<GameObject, (bool, string, string)> screen)
    {
        var objects = Host.Objects.Where(o => o.tag != "ball").ToList();
        if (!screen.Keys.Any(objects.Contains))
        {
            screen.Clear();
            ballsInPlay = null;
        }
        var shown = new List<string>();
        var hidden = new List<string>();
        var removed = screen.Keys.Where(o => !objects.Contains(o)).ToList();
        foreach (var gameObject in objects)
        {
            bool known = screen.TryGetValue(gameObject, out var before);
            var now = (gameObject.activeInHierarchy, gameObject.GetComponent<Text>()?.text, known ? before.Item3 : "");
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
            string look = Look(gameObject);
            if (now.Item1 && look != now.Item3)
            {
                Console.WriteLine("  look " + gameObject.name + ": " + (look.Length == 0 ? "plain" : look));
                now.Item3 = look;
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
        if (removed.Count > 0)
        {
            Console.WriteLine("  removed: " + string.Join(", ", removed.Select(o => o.name)));
            removed.ForEach(o => screen.Remove(o));
        }
        var colours = Host.Balls.Select(b => Name(b.GetComponent<SpriteRenderer>().color)).ToList();
        string balls = colours.Count + (colours.Count > 0 ? " (" + string.Join(", ", colours.GroupBy(c => c).Select(g => g.Count() + " " + g.Key)) + ")" : "");
        if (balls != ballsInPlay)
        {
            Console.WriteLine("  balls in play: " + balls);
            ballsInPlay = balls;
        }
    }

    static string ballsInPlay;

    // Where an object is and how it looks, where that differs from a plain object. Reads the
    // shared material, so that no renderer gets a material of its own by being printed.
    static string Look(GameObject gameObject)
    {
        var parts = new List<string>();
        string position = gameObject.transform.position.ToString();
        string scale = gameObject.transform.localScale.ToString();
        if (position != "(0.00, 0.00, 0.00)")
        {
            parts.Add("at " + position);
        }
        if (scale != "(1.00, 1.00, 1.00)")
        {
            parts.Add("scale " + scale);
        }
        var renderer = gameObject.GetComponent<SpriteRenderer>();
        if (renderer != null)
        {
            Describe(parts, renderer.sprite, renderer.color);
            if (renderer.sharedMaterial != null && renderer.sharedMaterial.color != Color.white)
            {
                parts.Add("material " + Name(renderer.sharedMaterial.color));
            }
        }
        var image = gameObject.GetComponent<Image>();
        if (image != null)
        {
            Describe(parts, image.sprite, image.color);
            if (image.fillAmount != 1f)
            {
                parts.Add("fill " + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture));
            }
        }
        return string.Join(", ", parts);
    }

    static void Describe(List<string> parts, Sprite sprite, Color colour)
    {
        if (sprite != null)
        {
            parts.Add("sprite " + sprite.name);
        }
        if (colour != Color.white)
        {
            parts.Add(Name(colour));
        }
    }

    // A colour by Unity's name where it equals one, else as Color prints.
    static string Name(Color colour)
    {
        var names = new[] { "white", "yellow", "green", "cyan", "blue", "magenta", "red" };
        return names.FirstOrDefault(n => (Color)typeof(Color).GetProperty(n).GetValue(null) == colour) ?? colour.ToString();
    }
}
