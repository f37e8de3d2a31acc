/*
 * Tests player 1's controls and temperature: walking by stick or arrow keys, heating and cooling
 * by pad buttons or keys, jumping, state changes with their gravity and animator, and the meter
 * grade. The temperature is read and set through the Template_Manage on the player, and
 * Template_Manage.State gives the state number. Each test starts from Play.Playing, with the body
 * resting at y 0.5.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    static Transform Body => Play.Player.transform;

    [Fact]
    public void StickWalksFlipsAnimatesAndDriftsTheTemperatureToNeutral()
    {
        Play.Playing();
        // Holding x for half a second heats the body first, so the walk afterwards can show the
        // temperature drifting back.
        Play.Hold("x", 0.5f);
        float heated = Play.Temple.GetTemple(0);
        Input.SetAxis("joystick 1 x", -1);
        Program.Run(0.5f);
        // Half a second at full left stick ends at x -1.5, three units a second, and the
        // temperature must fall by 15 over the same half second.
        Assert.Equal(-1.5, Body.position.x, 0.01);
        Assert.True(Play.Player.GetComponent<SpriteRenderer>().flipX);
        Assert.True(Play.Player.GetComponent<Animator>().GetBool("walk"));
        Assert.Equal(heated - 15, Play.Temple.GetTemple(0));
        Input.SetAxis("joystick 1 x", 0);
        Program.Run(0);
        Assert.False(Play.Player.GetComponent<Animator>().GetBool("walk"));
    }

    [Fact]
    public void PadXHeatsWithARedTintAndYCoolsWithABlueOne()
    {
        Play.Playing();
        Material material = Play.Player.GetComponent<SpriteRenderer>().material;
        Input.SetKey("joystick 1 button 2", true);
        Program.Run(0.5f);
        // The tint is compared with raw channel values of 255, not 0 to 1; it lasts only while a
        // button is held, and one frame after release the colour is white again.
        Assert.Equal((165f, new Color(255, 0, 0)), (Play.Temple.GetTemple(0), material.color));
        Input.SetKey("joystick 1 button 2", false);
        Play.Hold("joystick 1 button 3", 1);
        // Holding button 3 for one second takes the temperature from 165 to 135, 30 a second.
        Assert.Equal((135f, new Color(0, 0, 255)), (Play.Temple.GetTemple(0), material.color));
        Program.Run(0);
        Assert.Equal(Color.white, material.color);
    }

    [Fact]
    public void ArrowKeysStepTheBodyEachFrameLeftBeforeRight()
    {
        Play.Playing();
        Input.SetKey("left", true);
        Input.SetKey("right", true);
        Program.Run(0.5f);
        // With left and right both held the body moves left at the stick's speed; once left is
        // released it walks back to x 0 in the same half second.
        Assert.Equal(-1.5, Body.position.x, 0.01);
        Input.SetKey("left", false);
        Program.Run(0.5f);
        Assert.Equal(0, Body.position.x, 0.01);
        Input.SetKey("right", false);
        Play.Hold("up", 0.5f);
        Assert.True(Body.position.y > 3);
    }

    [Fact]
    public void AOrUpJumps()
    {
        Play.Playing();
        Play.Tap("joystick 1 button 0");
        Program.Run(0.3f);
        Assert.True(Body.position.y > 1.5);
        // The one-second wait lets the body land before up is tried, so the second jump starts
        // from the floor.
        Program.Run(1);
        Play.Tap("up");
        Program.Run(0.3f);
        Assert.True(Body.position.y > 1.5);
    }

    [Fact]
    public void NoSecondJumpBeforeAFloorAndNoneInTheLiquidState()
    {
        Play.Playing();
        Play.Tap("up");
        Program.Run(0.3f);
        // A press in mid-air must not add height: half a second after the first jump y stays
        // between 2 and 2.5.
        Play.Tap("joystick 1 button 0");
        Program.Run(0.2f);
        Assert.InRange(Body.position.y, 2, 2.5);
        Program.Run(1);
        // Raising the temperature by 200 puts the body in the liquid state, where the jump button
        // leaves it at rest on y 0.5.
        Play.Temple.SetTemple(200, true);
        Program.Run(0);
        Play.Tap("joystick 1 button 0");
        Program.Run(0.3f);
        Assert.Equal(0.5, Body.position.y, 0.01);
    }

    [Fact]
    public void ZAndXSetTheStateWithItsGravityAndAnimatorAndTheStickSwimsInLiquid()
    {
        Play.Playing();
        Play.Hold("z", 2);
        Assert.Equal("solid", Play.Player.GetComponent<Animator>().runtimeAnimatorController.name);
        Play.Hold("x", 5);
        Assert.Equal("liquid", Play.Player.GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Equal(0, Play.Player.GetComponent<Rigidbody2D>().gravityScale);
        Input.SetAxis("joystick 1 y", 1);
        Program.Run(0.5f);
        // With gravity at 0 in liquid, half a second of full upward stick takes y from 0.5 to 2,
        // three units a second.
        Assert.Equal(2, Body.position.y, 0.05);
    }

    [Fact]
    public void MeterShowsTheGradeOfTheTemperature()
    {
        Play.Playing();
        // The meter shows temple4 at the start and one grade higher after a second of heating.
        Assert.Equal("temple4", Play.Get<RawImage>("TempleMeter").texture.name);
        Play.Hold("x", 1);
        Assert.Equal("temple5", Play.Get<RawImage>("TempleMeter").texture.name);
    }

    [Fact]
    public void TemperatureStaysInItsBoundsAndSetsStateGravityAndGrade()
    {
        Play.Playing();
        (float, int, float, string) At(float value)
        {
            // At reaches an absolute temperature through SetTemple's amount and direction, runs
            // one frame, then returns the temperature, state, gravity scale and meter texture
            // name.
            float now = Play.Temple.GetTemple(0);
            Play.Temple.SetTemple(Math.Abs(value - now), value > now);
            Program.Run(0);
            return (Play.Temple.GetTemple(0), Template_Manage.State, Play.Player.GetComponent<Rigidbody2D>().gravityScale, Play.Get<RawImage>("TempleMeter").texture.name);
        }
        // From the start temperature, -100 lowers it by more than its value, so it stops at 0; 600
        // from 499 would be 600 but stops at 500.
        Assert.Equal((0f, 1, 1f, "temple0"), At(-100));
        Assert.Equal((0.5f, 1, 1f, "temple1"), At(0.5f));
        Assert.Equal((50f, 1, 1f, "temple2"), At(50));
        Assert.Equal((50.5f, 0, 1f, "temple2"), At(50.5f));
        // The table shows state 1 with gravity 1 up to 50, state 0 from 50.5 to 299.5 and state 2
        // with gravity 0 from 300, while the grade climbs from temple0 at 0 to temple10 at 499.
        Assert.Equal((300f, 2, 0f, "temple7"), At(300));
        Assert.Equal((299.5f, 0, 1f, "temple6"), At(299.5f));
        Assert.Equal((499f, 2, 0f, "temple10"), At(499));
        Assert.Equal((500f, 2, 0f, "temple10"), At(600));
    }
}
