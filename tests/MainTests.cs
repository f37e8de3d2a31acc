using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests
{
    static Transform Player => GameObject.FindWithTag("Player").transform;

    [Fact]
    public void PlayersAreHeldDuringTheBannersOnly()
    {
        Play.MainScene();
        Input.SetKey("right", true);
        Input.SetAxis("joystick 2 x", 1);
        Program.Run(2);
        Assert.Equal(0, Player.position.x);
        Assert.Equal(0, Play.Get<Transform>("Cursor").localPosition.x);
        Program.Run(1);
        Assert.True(Player.position.x > 1);
        Assert.True(Play.Get<Transform>("Cursor").localPosition.x > 1);
    }

    [Fact]
    public void GoalEndsTheRoundWithThePlayersHpInTheRanking()
    {
        Play.Playing();
        Player.position = Play.Get<Transform>("Goal").position;
        Program.Run(0.5f);
        Assert.Equal("FINISH", Play.Get<Text>("Banner").text);
        Program.Run(1.5f);
        Assert.Equal("Ranking", Engine.sceneName);
        Assert.Equal("1位：1000", Play.Get<Text>("Rank1").text);
    }
}
