/*
 * Tests player 2, the cursor driven by pad 2 that drops bombs: cursor speed, bounds and
 * recentring, which button drops which bomb, the bomb interval and limit, and bomb lifetime. Each
 * test starts from Play.Playing; the cursor is read through its localPosition, bombs are found by
 * object name, and the private bombs list is read by reflection.
 */
using System.Collections.Generic;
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
        // One second of full upward stick must carry the cursor 2.25 units, which is 1.5 squared.
        Assert.Equal(2.25, Play.Get<Transform>("Cursor").localPosition.y, 0.1);
    }

    [Fact]
    public void CursorStopsPastItsBoundsAndXRecentresIt()
    {
        Play.Playing();
        Transform cursor = Play.Get<Transform>("Cursor");
        foreach (int side in new[] { 1, -1 })
        {
            // The cursor starts one unit inside each bound and is pushed outward for a second,
            // first to the top right and then to the bottom left; it may end at most 0.1 past 400
            // and 250.
            cursor.localPosition = new Vector3(399 * side, 249 * side);
            Input.SetAxis("joystick 2 x", side);
            Input.SetAxis("joystick 2 y", side);
            Program.Run(1);
            Assert.InRange(cursor.localPosition.x * side, 400, 400.1);
            Assert.InRange(cursor.localPosition.y * side, 250, 250.1);
        }
        // Button 2 must put the cursor back at the local origin within one frame.
        Play.Tap("joystick 2 button 2");
        Assert.Equal(Vector3.zero, cursor.localPosition);
    }

    [Fact]
    public void ADropsAFireBombAndBAnIceBombAtTheCursor()
    {
        Play.Playing();
        Play.Tap("joystick 2 button 0");
        Assert.Equal(Play.Get<Transform>("Cursor").position, GameObject.Find("FireBomb").transform.position);
        Program.Run(0.5f);
        // The half second after the fire bomb lets the interval pass, so B can drop an ice bomb.
        Play.Tap("joystick 2 button 1");
        Assert.NotNull(GameObject.Find("IceBomb"));
    }

    [Fact]
    public void BombsKeepTheirIntervalAndFiveAtMostUntilTwoSecondsPass()
    {
        Play.Playing();
        Player2Control control = Play.Get<Player2Control>("Cursor");
        int Bombs() => ((List<GameObject>)Play.Field(control, "bombs").GetValue(control)).Count;
        Play.Tap("joystick 2 button 0");
        Play.Tap("joystick 2 button 1");
        // A and B on consecutive frames make only one bomb, since the second press falls inside
        // the interval.
        Assert.Equal(1, Bombs());
        for (int shot = 0; shot < 5; shot++)
        {
            // 0.55 seconds between presses clears the interval, so five more shots are tried after
            // the first, yet the list must hold five at most.
            Program.Run(0.55f);
            Play.Tap("joystick 2 button 0");
        }
        Assert.Equal(5, Bombs());
        // After two idle seconds the next shot must start the count over at one.
        Program.Run(2);
        Play.Tap("joystick 2 button 1");
        Assert.Equal(1, Bombs());
    }

    [Fact]
    public void BombIsGoneOneSecondAfterItAppears()
    {
        Play.Playing();
        Play.Tap("joystick 2 button 0");
        // The bomb must still exist 0.9 seconds after it is dropped and be gone by 1.1 seconds.
        Program.Run(0.9f);
        Assert.NotNull(GameObject.Find("FireBomb"));
        Program.Run(0.2f);
        Assert.Null(GameObject.Find("FireBomb"));
    }
}
