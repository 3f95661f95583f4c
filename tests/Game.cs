using System;
using System.IO;
using Xunit;
using UnityEngine;

/// <summary>A host driven as a player drives it, with what the tests read of its scene.</summary>
public class Game
{
    public readonly StringWriter Out = new StringWriter();
    public readonly Host Host;

    public Game() { Host = new Host(Out); }

    /// <summary>Runs the commands; false once the game has quit.</summary>
    public bool Do(params string[] lines)
    {
        foreach (var line in lines)
            if (!Host.Run(line)) return false;
        return true;
    }

    /// <summary>From the title, through the map's city pick, into a level, past its tap.</summary>
    public void EnterLevel(int level)
        => Do("wait 1", "click start", "wait 7", "click BG", "wait 1", "click BT" + level, "click confirm", "wait 7", "click BG", "wait 0.1");

    /// <summary>Runs frames until done holds, for at most that many seconds.</summary>
    public void Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 30 && !done(); i++) Do("wait 0.0334");
        Assert.True(done());
    }

    public static GameObject[] Foes() => GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
    public static Vector3 Position(string name) => Find(name).transform.position;
    public static Vector3 Scale(string name) => Find(name).transform.localScale;
    public static Vector2 Size(string name) => Get<RectTransform>(name).sizeDelta;
    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
