using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the scene file would: every script on an object named after
/// it, each public field filled with the object of that name (a few names stand for one object),
/// the balls, the prefabs and what starts hidden.
/// </summary>
public static class Scene
{
    static readonly Dictionary<string, string> SameObject = new Dictionary<string, string>
    {
        { "BallsObj", "BallsOBJ" },
        { "ExtraBal", "prefabballs" },
        { "bestscoreTxt", "bestscoretxt" },
        { "bestscore", "bestscoretxt" },
        { "Scoretxt", "ScoreTxt" },
        { "scoremainscreentxt", "ScoreTxt" },
        { "gemstext", "GemsTxt" },
        { "gemstxt", "GemsTxt" },
        { "MenuBtns", "MenuButtons" },
        { "DragTxt", "dragtxt" },
        { "addbtn", "AddBtn" },
        { "addballstxt", "tenballsaddedtxt" },
        { "TENBALLS_text", "tenballsaddedtxt" },
        { "RightPaddle", "mission_4_pdlRIGHT" },
        { "paddle", "DragUI" }
    };

    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
    {
        { "MissionButtons", 4 }, { "MissionImages", 4 }, { "MissionButtonImages", 4 }, { "ballMaterials", 6 }, { "pdlSprite", 4 },
        { "Paddles", 6 }, { "Balls", 6 }, { "AfterGameOverMissionAppear", 4 }, { "AfterGameOverMissionAppear1", 3 }
    };

    static readonly string[] Hidden =
    {
        "ContinueMenu", "GameOverMenu", "pauseMenu", "settingMenu", "MissionMenu", "purchaseMenu", "SkinMenu", "BallsSkinMenu",
        "PaddleSkinMenu", "helpImage", "STOP_BALLS_PAUSE_MENU", "tenballsaddedtxt", "anytxt", "anyt", "soundOffBtn", "FeaturedOBJ",
        "rotator", "Gameobj", "s"
    };

    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    public static void Build()
    {
        objects.Clear();
        sprites.Clear();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();

        var prefab = Ball("prefabballs");
        Host.Asset(prefab);
        objects["prefabballs"] = prefab;
        objects["CollectGemsPrefab"] = CollectGemsPrefab();
        var gem = new GameObject("GemTriggerObj");
        gem.AddComponent<SpriteRenderer>();
        gem.AddComponent<GemPrefab>();
        Host.Asset(gem);
        objects["GemTriggerObj"] = gem;

        var balls = Get("BallsOBJ");
        balls.transform.parent = Get("gameplay").transform;
        for (int i = 1; i <= 39; i++)
        {
            Ball("ball" + i).transform.parent = balls.transform;
        }
        var arrow = Get("Arrow");
        arrow.tag = "arrow";
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<BoxCollider2D>();
        arrow.transform.parent = Get("ContinueMenu").transform;

        var scripts = new List<MonoBehaviour>();
        var types = typeof(UiManager).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && t != typeof(PathFollower) && t != typeof(GemPrefab));
        foreach (var type in types.Append(typeof(GoogleAnalytics)))
        {
            var holder = Get(type.Name);
            holder.AddComponent<BoxCollider2D>();
            holder.AddComponent<SpriteRenderer>();
            scripts.Add((MonoBehaviour)holder.AddComponent(type));
        }
        foreach (var script in scripts)
        {
            foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                var value = Fill(field.FieldType, field.Name, scripts);
                if (value != null)
                {
                    field.SetValue(script, value);
                }
            }
        }
        foreach (var animated in objects.Where(o => o.Key.StartsWith("Paddles[") || o.Key.StartsWith("Balls[")))
        {
            animated.Value.AddComponent<Animator>();
        }
        Get("LoadingBar").AddComponent<Image>();
        typeof(RaditorSlider).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Get("RaditorSlider").GetComponent<RaditorSlider>(), 25f);
        foreach (var name in Hidden.Concat(objects.Keys.Where(k => k.StartsWith("AfterGameOverMissionAppear"))).ToList())
        {
            Get(name).SetActive(false);
        }
    }

    static object Fill(Type type, string name, List<MonoBehaviour> scripts)
    {
        if (type.IsArray)
        {
            int length = Lengths.TryGetValue(name, out var count) ? count : 0;
            var array = Array.CreateInstance(type.GetElementType(), length);
            for (int i = 0; i < length; i++)
            {
                array.SetValue(Fill(type.GetElementType(), name + "[" + i + "]", scripts), i);
            }
            return array;
        }
        if (type.IsSubclassOf(typeof(MonoBehaviour)) && type.Assembly == typeof(UiManager).Assembly)
        {
            return scripts.First(s => s.GetType() == type);
        }
        if (type == typeof(Sprite))
        {
            if (!sprites.ContainsKey(name))
            {
                sprites[name] = new Sprite { name = name };
            }
            return sprites[name];
        }
        if (type == typeof(GameObject))
        {
            return Get(name);
        }
        if (type.IsSubclassOf(typeof(Component)))
        {
            var holder = Get(name);
            if (type == typeof(Button))
            {
                holder.AddComponent<Image>();
            }
            return holder.GetComponent(type) ?? holder.AddComponent(type);
        }
        return null;
    }

    static GameObject Get(string name)
    {
        if (SameObject.TryGetValue(name, out var same))
        {
            name = same;
        }
        if (!objects.TryGetValue(name, out var found))
        {
            found = new GameObject(name);
            objects[name] = found;
        }
        return found;
    }

    static GameObject Ball(string name)
    {
        var ball = new GameObject(name) { tag = "ball" };
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        ball.AddComponent<TrailRenderer>();
        return ball;
    }

    // The daily reward: a gem that flies a path of three points, then removes the whole prefab.
    static GameObject CollectGemsPrefab()
    {
        var root = new GameObject("CollectGemsPrefab");
        var flyer = new GameObject("Gem");
        flyer.transform.parent = root.transform;
        var follower = flyer.AddComponent<PathFollower>();
        follower.path = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            var point = new GameObject("Point" + (i + 1));
            point.transform.position = new Vector3(i * 2f, 3f + i * 2f, 0f);
            point.transform.parent = root.transform;
            follower.path[i] = point.transform;
        }
        Host.Asset(root);
        return root;
    }
}
