/*
 * Checks the level's hazards and moving parts by putting the player body at fixed positions in the
 * running Main scene, advancing simulated time with Program.Run, and reading back HP, the
 * Template_Manage temperature, positions and colours. Every test starts over from Play.Playing or
 * Play.MainScene, so no state carries from one test to the next. HpChange wraps the zone checks:
 * it starts a fresh round, can alter a named zone first, places the body relative to that zone and
 * returns the HP difference over a tenth of a second.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Looked up on each use, because Play.Player searches by tag and a fresh scene brings a new
    /// player object.
    /// </summary>
    static Transform Body => Play.Player.transform;

    [Fact]
    public void FireZoneBurnsAndHeatsAndIceZoneHealsAndCools()
    {
        Play.Playing();
        CharacterStatus status = Play.Player.GetComponent<CharacterStatus>();
        // The body is moved straight to x 4 with no walking; after a tenth of a second the asserts
        // expect lost HP, a temperature above 150 and a faded sprite.
        Body.position = new Vector3(4, 0.5f);
        Program.Run(0.1f);
        Assert.True(status.HP < 1000);
        Assert.True(Play.Temple.GetTemple(0) > 150);
        Assert.True(Play.Player.GetComponent<SpriteRenderer>().color.a < 1);
        (int hp, float temple) = (status.HP, Play.Temple.GetTemple(0));
        // Captured HP and temperature are the baseline for the ice zone at x 8, which must raise
        // HP and lower the temperature from these values.
        Body.position = new Vector3(8, 0.5f);
        Program.Run(0.1f);
        Assert.True(status.HP > hp);
        Assert.True(Play.Temple.GetTemple(0) < temple);
    }

    static int HpChange(string zone, float dx, Action<GameObject> setup = null)
    {
        Play.Playing();
        setup?.Invoke(GameObject.Find(zone));
        // The body goes dx to the side of the zone's centre and 0.5 below it, so dx 0 is straight
        // under the centre and dx 1.5 is off to one side.
        Body.position = GameObject.Find(zone).transform.position + new Vector3(dx, -0.5f);
        int hp = Play.Player.GetComponent<CharacterStatus>().HP;
        Program.Run(0.1f);
        return Play.Player.GetComponent<CharacterStatus>().HP - hp;
    }

    [Fact]
    public void ZoneStrengthGrowsTowardTheCentreAndIsNothingForSmallRadiusOrNegativeValues()
    {
        // Play.Field looks up public and private instance fields alike, so the zone's own value
        // field can be set to -5 without any setter.
        Action<GameObject> fireBelowZero = o => Play.Field(o.GetComponent<FireAction>(), "FireValue").SetValue(o.GetComponent<FireAction>(), -5);
        Action<GameObject> iceBelowZero = o => Play.Field(o.GetComponent<IceAction>(), "IcedValue").SetValue(o.GetComponent<IceAction>(), -5);
        foreach ((string zone, Action<GameObject> belowZero) in new[] { ("FireZone", fireBelowZero), ("IceZone", iceBelowZero) })
        {
            // Abs is used because fire lowers HP and ice raises it; in both zones the change at
            // the centre must be larger than at 1.5 off centre.
            Assert.True(Math.Abs(HpChange(zone, 0)) > Math.Abs(HpChange(zone, 1.5f)));
            // Each HpChange call starts a new round through Play.Playing, so the radius of 0.4 and
            // the -5 value set below do not carry into the next call.
            Assert.Equal(0, HpChange(zone, 0, o => o.GetComponent<CircleCollider2D>().radius = 0.4f));
            Assert.Equal(0, HpChange(zone, 0, belowZero));
        }
    }

    [Fact]
    public void SpikesSendTheBodyBackUnlessSolid()
    {
        Play.Playing();
        // At x 11.5 the body must be sent back to x 0 within a tenth of a second, the same x that
        // the dead line test expects for the spawn.
        Body.position = new Vector3(11.5f, 0.5f);
        Program.Run(0.1f);
        Assert.Equal(0, Body.position.x, 0.01);
        // SetTemple(100, false) lowers the temperature by 100, as At in PlayerTests uses it, and
        // the one frame after it lets the new state apply before the body is placed again.
        Play.Temple.SetTemple(100, false);
        Program.Run(0);
        Body.position = new Vector3(11.5f, 0.5f);
        Program.Run(0.1f);
        Assert.Equal(11.5, Body.position.x, 0.01);
    }

    [Fact]
    public void DeadLineSendsTheBodyBackToTheSpawn()
    {
        Play.Playing();
        // Dropped below the level at x 30; after 1.5 seconds it must be back at (0, 0.5), with y
        // rounded to two places to absorb float drift.
        Body.position = new Vector3(30, -5);
        Program.Run(1.5f);
        Assert.Equal((0, 0.5), (Body.position.x, Math.Round(Body.position.y, 2)));
    }

    [Fact]
    public void WindPushesUpOnlyInTheLiquidState()
    {
        Play.Playing();
        Body.position = new Vector3(15, 0.5f);
        Program.Run(0.5f);
        // With the default state the body rests at y 0.5 at x 15 for half a second; only after the
        // temperature is raised by 200 must it rise above 1.
        Assert.Equal(0.5, Body.position.y, 0.01);
        Play.Temple.SetTemple(200, true);
        Program.Run(0.5f);
        Assert.True(Body.position.y > 1);
    }

    [Fact]
    public void FallingFloorDropsAfterThePlayerLandsOnIt()
    {
        Play.Playing();
        Transform floor = GameObject.Find("FallingFloor").transform;
        // Dropped from y 2.5 at x 18; after one second the floor must still be at 1.5 with the
        // body resting at 2.1, and half a second later the floor must be below 1.4.
        Body.position = new Vector3(18, 2.5f);
        Program.Run(1);
        Assert.Equal((1.5, 2.1), (Math.Round(floor.position.y, 2), Math.Round(Body.position.y, 2)));
        Program.Run(0.5f);
        Assert.True(floor.position.y < 1.4);
    }

    [Fact]
    public void MovingFloorGoesUpAndDownBetweenItsBounds()
    {
        Play.MainScene();
        Transform floor = GameObject.Find("MovingFloor").transform;
        // low starts high and high starts low, so the first sample replaces both; 60 samples of
        // 0.1 seconds cover six seconds from the scene load.
        float low = 9, high = -9;
        for (int i = 0; i < 60; i++)
        {
            Program.Run(0.1f);
            (low, high) = (Math.Min(low, floor.position.y), Math.Max(high, floor.position.y));
        }
        Assert.InRange(high, 2.9, 3.05);
        Assert.InRange(low, 0.45, 0.6);
    }

    [Fact]
    public void DeactivatedPlayerComesBackAtTheStartWithTheCamera()
    {
        Play.Playing();
        GameObject player = Play.Player;
        Transform camera = Camera.main.transform;
        // The camera is detached first so that the last assert can show the respawn puts it back
        // under the player.
        camera.parent = null;
        player.transform.position = new Vector3(5, 0.5f);
        player.SetActive(false);
        // At 2.9 seconds the player must still be inactive; after that it gets at most 12 single
        // frames to come back, so a player that never returns fails the assert instead of hanging
        // the test.
        Program.Run(2.9f);
        Assert.False(player.activeInHierarchy);
        for (int i = 0; i < 12 && !player.activeInHierarchy; i++) Program.Run(0);
        Assert.True(player.activeInHierarchy);
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().material.color);
        Assert.Equal(0, player.transform.position.x);
        Assert.Same(player.transform, camera.parent);
    }

    [Fact]
    public void SightIceFollowsTheMouse()
    {
        Play.Playing();
        // The mouse is given in screen pixels, and the marker must land at world (1, 3, 0);
        // comparing ToString text checks the position rounded to two places.
        Input.mousePosition = new Vector3(740, 460);
        Program.Run(0);
        Assert.Equal("(1.00, 3.00, 0.00)", GameObject.Find("SightIce").transform.position.ToString());
    }

    [Fact]
    public void ProbesMirrorTheCameraAcrossYAndZ()
    {
        Play.Playing();
        // With the body at x 3, both probes take that x, and the two expected positions differ
        // only in the sign of y and z.
        Body.position = new Vector3(3, 0.5f);
        Program.Run(0);
        Assert.Equal("(3.00, -2.00, -10.00)", GameObject.Find("ReflectionProbe").transform.position.ToString());
        Assert.Equal("(3.00, 2.00, 10.00)", GameObject.Find("ReflectionProbe1").transform.position.ToString());
    }
}
