using UnityEngine;
using Xunit;

public class Player2Tests
{
    [Fact]
    public void CursorMovesUpAtSpeedYSquared()
    {
        Play.Playing();
        Input.SetAxis("joystick 2 y", 1);
        Program.Run(1);
        Assert.Equal(2.25, Play.Get<Transform>("Cursor").localPosition.y, 0.1);
    }

    [Fact]
    public void BombIsGoneOneSecondAfterItAppears()
    {
        Play.Playing();
        Play.Tap("joystick 2 button 0");
        Program.Run(0.9f);
        Assert.NotNull(GameObject.Find("FireBomb"));
        Program.Run(0.2f);
        Assert.Null(GameObject.Find("FireBomb"));
    }
}
