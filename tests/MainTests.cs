/*
 * Drives a round of the Main scene from its banners to the Ranking scene: READY and GO banners
 * with the time label, players held still while the banners show, the goal ending the round, and
 * the time gauge running out. Text reads a UI Text by object name, and tuples let one assert check
 * several labels at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests
{
    static string Text(string name) => Play.Get<Text>(name).text;

    [Fact]
    public void ReadyThenGoThenTheTimeCountsFromZero()
    {
        Play.MainScene();
        Program.Run(1.9f);
        // READY still shows at 1.9 seconds and GO at 2.1, so the switch falls between them; by 3.6
        // seconds the label must read 1.1 give or take 0.1, so counting starts near 2.5 seconds,
        // later than GO appears.
        Assert.Equal(("READY", "READY"), (Text("Banner"), Text("Banner2")));
        Program.Run(0.2f);
        Assert.Equal(("GO", "GO", "0.0sec"), (Text("Banner"), Text("Banner2"), Text("TimeLabel")));
        Program.Run(1.5f);
        Assert.Equal(("", ""), (Text("Banner"), Text("Banner2")));
        Assert.Equal(1.1, float.Parse(Text("TimeLabel").Replace("sec", "")), 0.1);
    }

    [Fact]
    public void PlayersAreHeldDuringTheBannersOnly()
    {
        Play.MainScene();
        Input.SetKey("right", true);
        Input.SetAxis("joystick 2 x", 1);
        // Player 1's right key and pad 2's stick are both held through two seconds of banners;
        // neither body nor cursor may move until the next second.
        Program.Run(2);
        Assert.Equal(0, Play.Player.transform.position.x);
        Assert.Equal(0, Play.Get<Transform>("Cursor").localPosition.x);
        Program.Run(1);
        Assert.True(Play.Player.transform.position.x > 1);
        Assert.True(Play.Get<Transform>("Cursor").localPosition.x > 1);
    }

    [Fact]
    public void GoalEndsTheRoundWithThePlayersHpInTheRanking()
    {
        Play.Playing();
        Play.Player.transform.position = Play.Get<Transform>("Goal").position;
        // Half a second after the player is placed on the goal, FINISH shows; the time label must
        // then stay frozen, and by two seconds in all the Ranking scene is loaded.
        Program.Run(0.5f);
        Assert.Equal("FINISH", Text("Banner"));
        string time = Text("TimeLabel");
        Program.Run(0.9f);
        Assert.Equal(time, Text("TimeLabel"));
        Program.Run(0.6f);
        Assert.Equal("Ranking", Engine.sceneName);
        Assert.Equal(("1P WIN!", "win1p"), (Text("Result"), Play.Get<RawImage>("ResultImage").texture.name));
        // 1000 is the player's HP untouched by any zone, shown as the first rank entry.
        Assert.Equal("1位：1000", Text("Rank1"));
        Assert.Equal(5, GameManager.instance.scores.Count);
    }

    [Fact]
    public void GaugeDrainsBlendsThenFlashesAndTimesUpWhenEmpty()
    {
        Play.Playing();
        Image gauge = Play.Get<Image>("Gauge");
        MainUIManager2 ui = Play.Get<MainUIManager2>("Canvas2");
        Assert.InRange(gauge.fillAmount, 0.98, 0.999);
        // Right after the banners the gauge is almost full, and its red channel tracks timeCount
        // over 60 while green is 1 and blue 0.
        Assert.Equal(ui.timeCount / 60, gauge.color.r, 0.01);
        Assert.Equal((1f, 0f), (gauge.color.g, gauge.color.b));
        ui.timeCount = 50;
        Program.Run(0.1f);
        Assert.True(gauge.color.b > 0 || gauge.color.g < 1);
        Assert.False(GameManager.instance.isTimeup);
        // A timeCount of 60 must raise isTimeup within a tenth of a second, and 1.6 seconds later
        // the Ranking scene names player 2 the winner.
        ui.timeCount = 60;
        Program.Run(0.1f);
        Assert.True(GameManager.instance.isTimeup);
        Program.Run(1.6f);
        Assert.Equal(("2P WIN!", "win2p"), (Text("Result"), Play.Get<RawImage>("ResultImage").texture.name));
    }
}
