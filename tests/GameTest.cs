using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the app anew on the example's scene, with the engine and every static reset.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset(typeof(UiManager).Assembly);
        Host.Load(Scene.Build);
    }

    // A fault in any script is logged as an exception, as Unity does.
    public void Dispose()
    {
        Assert.Empty(Host.Calls.Where(call => call.StartsWith("exception")));
    }

    // The next start of the app, with what was saved.
    protected static void Relaunch()
    {
        Host.Load(Scene.Build);
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.Null(Program.Run(command));
        }
    }

    protected static GameObject Find(string name)
    {
        return Host.Objects.First(o => o.name == name);
    }

    protected static T Script<T>() where T : Component
    {
        return Find(typeof(T).Name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static GameObject Ball(int number)
    {
        return Find("ball" + number);
    }

    protected static Rigidbody2D Body(GameObject ball)
    {
        return ball.GetComponent<Rigidbody2D>();
    }

    protected static Color Colour(GameObject ball)
    {
        return ball.GetComponent<SpriteRenderer>().color;
    }

    protected static int Count(string call)
    {
        return Host.Calls.Count(c => c.StartsWith(call));
    }
}
