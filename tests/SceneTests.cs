/*
 * Tests moving between the Title, Main and Ranking scenes: Start on a pad loads Main, the title
 * prompt's alpha pulses, Back or Escape quits, the ranking prompt shows after a delay, and
 * GameManager's GoTo methods set its scene and end flags. Engine.sceneName and Engine.quit report
 * the loaded scene and the quit request.
 */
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
        // Main is loaded by the same frame as the Start press, and READY shows a tenth of a second
        // later.
        Assert.Equal("Main", Engine.sceneName);
        Program.Run(0.1f);
        Assert.Equal("READY", Play.Get<Text>("Banner").text);
    }

    [Fact]
    public void TitlePromptPulsesBetweenItsColours()
    {
        Play.Title();
        Program.Run(0.5f);
        Image prompt = Play.Get<Image>("PressStart");
        Assert.True(prompt.enabled);
        // The prompt's alpha reads 0.5 at half a second, 0 at one second and 1 at two seconds.
        Assert.Equal(0.5, prompt.color.a, 0.05);
        Program.Run(0.5f);
        Assert.Equal(0, prompt.color.a, 0.05);
        Program.Run(1);
        Assert.Equal(1, prompt.color.a, 0.05);
    }

    [Fact]
    public void BackOnAnyPadOrEscapeQuitsInEveryScene()
    {
        Play.Title();
        // Quitting is checked in Title with Escape, in Main with Back on pad 2 and in Ranking with
        // Back on pad 4.
        Play.Tap("escape");
        Assert.True(Engine.quit);
        Play.MainScene();
        Play.Tap("joystick 2 button 6");
        Assert.True(Engine.quit);
        Play.Title();
        // Ranking is reached straight from Title through GoToRankingScene, and one frame lets it
        // load before the key is tapped.
        GameManager.instance.GoToRankingScene();
        Program.Run(0);
        Play.Tap("joystick 4 button 6");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RankingPromptShowsAfterTwoSecondsAndStartGoesBackToTitle()
    {
        Play.Title();
        GameManager.instance.GoToRankingScene();
        Program.Run(1);
        // The ranking prompt must stay hidden at one second and show by 2.1 seconds; Start on pad
        // 3 then leads back to Title.
        Assert.False(Play.Get<Image>("PressStart").enabled);
        Program.Run(1.1f);
        Assert.True(Play.Get<Image>("PressStart").enabled);
        Play.Hold("joystick 3 button 7", 0.1f);
        Assert.Equal("Title", Engine.sceneName);
        Assert.True(GameManager.instance.inTitleScene);
    }

    [Fact]
    public void EachGoToSetsOneSceneFlagAndOnlyRankingKeepsTheEndFlags()
    {
        Play.Title();
        GameManager game = GameManager.instance;
        (bool, bool, bool, bool, bool) Flags() => (game.inTitleScene, game.inMainScene, game.inRankingScene, game.isAtGoal, game.isTimeup);
        // Both end flags are set before each GoTo: going to Ranking keeps them, while going to
        // Main or Title clears them.
        game.isAtGoal = game.isTimeup = true;
        game.GoToRankingScene();
        Assert.Equal((false, false, true, true, true), Flags());
        game.GoToMainScene();
        Assert.Equal((false, true, false, false, false), Flags());
        game.isAtGoal = game.isTimeup = true;
        game.GoToTitleScene();
        Assert.Equal((true, false, false, false, false), Flags());
    }
}
