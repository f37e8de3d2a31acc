using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    [Fact]
    public void StartInTitleLoadsMainWithReady()
    {
        Play.Title();
        Play.Tap("joystick 1 button 7");
        Assert.Equal("Main", Engine.sceneName);
        Program.Run(0.1f);
        Assert.Equal("READY", Play.Get<Text>("Banner").text);
    }
}
