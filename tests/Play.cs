using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the scenes as the start builds them.</summary>
static class Play
{
    public static void Title()
    {
        GameManager.instance = null;
        Program.Start();
    }

    /// <summary>Title, then Start on pad 1: Main is loaded and its first frame not yet run.</summary>
    public static void MainScene()
    {
        Title();
        Tap("joystick 1 button 7");
    }

    /// <summary>Main past its READY and GO banners, and past player 2's first shot interval.</summary>
    public static void Playing()
    {
        MainScene();
        Program.Run(3.2f);
    }

    /// <summary>Presses the key for one frame.</summary>
    public static void Tap(string key)
    {
        Input.SetKey(key, true);
        Program.Run(0);
        Input.SetKey(key, false);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static object Field(object target, string name)
    {
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }
}
