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

    public static GameObject Player => GameObject.FindWithTag("Player");

    public static Template_Manage Temple => Player.GetComponent<Template_Manage>();

    /// <summary>Presses the key for one frame.</summary>
    public static void Tap(string key) => Hold(key, 0);

    public static void Hold(string key, float seconds)
    {
        Input.SetKey(key, true);
        Program.Run(seconds);
        Input.SetKey(key, false);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static FieldInfo Field(object target, string name)
    {
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }
}
