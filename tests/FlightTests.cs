/*
 * Exercises ship launching, gravity, planet orbits, fuel, crashes, finishing and route markers
 * through the World harness. Each test builds a scene with World.New, adds objects and components,
 * advances frames with World.Run and then asserts on positions, velocities, saved PlayerPrefs and
 * which objects are active. Mouse input is faked by setting Input.mousePosition from the camera's
 * WorldToScreenPoint and pressing or releasing between frames, so every press, drag and release
 * needs a run before its effect can be checked. Several tests lower Time.timeScale to check that
 * motion halts at reduced speed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests
{
    [Fact]
    public void DragFromTheDetectorLaunchesTheShipOnce()
    {
        // Scene for level 1; the ship is made without coordinates, and the first press below is
        // aimed at the origin so that it lands on the ship.
        World.New(1);
        var cam = World.Camera();
        var ship = World.Make("Ship", "Player");
        var body = ship.AddComponent<Rigidbody2D>();
        var start = ship.AddComponent<StartVelocity>();
        var controller = ship.AddComponent<SpaceshipController>();
        var detector = World.Make("LaunchDetector");
        detector.AddComponent<Collider2D>();
        var launch = detector.AddComponent<LaunchDetector>();
        launch.launch_sound = detector.AddComponent<AudioSource>();
        launch.nitro = World.Make("Nitro", active: false);
        // One frame before any input, so the new components have started before the press arrives.
        World.Run(1);

        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(0, 0, 0));
        Input.PressMouse();
        World.Run(1);
        // Moving the held mouse to (6,3) is the drag; its direction and length set both the
        // heading and the launch speed checked below.
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(6, 3, 0));
        World.Run(1);
        Assert.True(controller.was_omd_called);
        // The ship is turned toward the drag: atan2(3,6) is about 26.57 degrees, and 90 is taken
        // off that heading.
        Assert.Equal(Math.Atan2(3, 6) * 180 / Math.PI - 90, ship.transform.rotation.eulerAngles.z, 2);

        Input.ReleaseMouse();
        World.Run(1);
        // The (6,3) drag becomes a velocity of (2,1), a third of the drag vector on each axis, and
        // the same value is stored as start_speed.
        Assert.Equal(2f, body.velocity.x, 3);
        Assert.Equal(1f, body.velocity.y, 3);
        Assert.True(start.is_launched);
        Assert.Equal(2f, start.start_speed.x, 3);
        // Release also shows the nitro, plays the launch sound and clears the flag that was set
        // while the mouse was held.
        Assert.True(launch.nitro.activeSelf && launch.launch_sound.isPlaying && !controller.was_omd_called);

        // A second drag, made after launch and with the game at half speed, must not relaunch; the
        // velocity keeps its x of 2.
        Time.timeScale = 0.5f;
        Input.mousePosition = cam.WorldToScreenPoint(ship.transform.position);
        Input.PressMouse();
        World.Run(1);
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(-9, 0, 0));
        Input.ReleaseMouse();
        World.Run(1);
        Assert.False(controller.was_omd_called);
        Assert.Equal(2f, body.velocity.x, 3);
    }

    [Fact]
    public void PlanetsAndStarsPullTheShipOnlyAtNormalSpeed()
    {
        World.New(1);
        World.Make("Planet", "Planet", 0, 0);
        World.Make("Star", "Star", 0, 4);
        var ship = World.Make("Ship", "Player", 2, 0);
        var body = ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<SpaceshipController>();
        World.Run(1);

        // Planet: G / r^4 = 1/16 toward (0,0); star: 20 / 20^2 = 0.05 toward (0,4).
        double sq5 = Math.Sqrt(5);
        // The star lies along (−2,4) from the ship at (2,0), a unit direction of (−1,2)/√5, so its
        // 0.05 splits into −0.05/√5 on x and 0.1/√5 on y.
        Assert.Equal(-1 / 16.0 - 0.05 / sq5, body.velocity.x, 4);
        Assert.Equal(0.1 / sq5, body.velocity.y, 4);
        // The ship is turned to face its velocity, with the same 90-degree offset as in the launch
        // test.
        Assert.Equal(Math.Atan2(body.velocity.y, body.velocity.x) * 180 / Math.PI - 90, ship.transform.rotation.eulerAngles.z, 2);

        // At half speed three more frames leave the velocity unchanged, so neither body pulls the
        // ship.
        Time.timeScale = 0.5f;
        var before = body.velocity;
        World.Run(3);
        Assert.Equal(before, body.velocity);
    }

    [Fact]
    public void PlanetOrbitsItsEllipseAndStopsWhilePaused()
    {
        World.New(1);
        World.Make("Sun", "Star").AddComponent<Rigidbody2D>();
        var planet = World.Make("Planet", "Planet", 2, 0);
        var body = planet.AddComponent<Rigidbody2D>();
        var orbit = planet.AddComponent<PlanetController>();
        orbit.focus_planet = GameObject.FindGameObjectWithTag("Star");
        orbit.x_radius = 2;
        orbit.y_radius = 1;
        planet.AddComponent<PlanetRotation>();
        // Sixty frames of orbit around the sun at the origin, starting at (2,0) on an ellipse with
        // radii 2 and 1.
        World.Run(60);

        Vector2 p = body.position;
        Assert.True(p.y > 0.1f);
        // The body stays on x²/2² + y²/1² = 1, and a positive y shows it has moved off its start
        // point.
        Assert.Equal(1f, p.x * p.x / 4 + p.y * p.y, 3);
        // PlanetRotation has turned the planet 10 degrees about y over the same 60 frames.
        Assert.Equal(10f, planet.transform.rotation.eulerAngles.y, 1);

        // At a time scale of 0.00001 ten frames must leave the position exactly as it was.
        Time.timeScale = 0.00001f;
        World.Run(10);
        Assert.Equal(p, body.position);
    }

    [Fact]
    public void FuelUpRaisesAndDownLowersTheLaunchSpeed()
    {
        World.New(1);
        var ship = World.Make("Ship", "Player");
        var body = ship.AddComponent<Rigidbody2D>();
        var start = ship.AddComponent<StartVelocity>();
        var gauge = World.Make("Fuel").AddComponent<Image>();
        var fuel = gauge.gameObject.AddComponent<FuelController>();
        World.Run(1);

        // Five frames of Up are enough to fill the gauge to 1.
        fuel.ChangePressedStatus("Up");
        World.Run(5);
        Assert.Equal(1f, gauge.fillAmount);

        body.velocity = start.start_speed = new Vector2(3, 4);
        start.is_launched = true;
        // The launch speed is read here, after start_speed and is_launched are set, so the scaling
        // below is based on |(3,4)| = 5.
        fuel.GetStartVelocity();
        fuel.ChangePressedStatus("Up");
        World.Run(30);
        // Holding Up for 30 frames raises the speed to 1.25 × 5 = 6.25.
        Assert.Equal(5 * 1.25f, World.Speed(body), 1);

        // Calling "Up" again stops the rise before "Down" starts; ten frames of Down bring 6.25
        // into the 3.2–3.45 band.
        fuel.ChangePressedStatus("Up");
        fuel.ChangePressedStatus("Down");
        World.Run(10);
        Assert.InRange(World.Speed(body), 3.2f, 3.45f);

        World.Run(40);
        Assert.Equal(0f, gauge.fillAmount);
        // Forty more frames of Down empty the gauge and leave the speed at 0.5 × 5 = 2.5, the
        // lower end of the range.
        Assert.Equal(2.5f, World.Speed(body), 1);
    }

    [Fact]
    public void TouchingAStarExplodesTheShipAndFadesTheCrashMenuIn()
    {
        World.New(3);
        World.Make("Star", "Star", 0.8f, 0).AddComponent<Collider2D>();
        // World.Ship returns the component that holds the crash and finish sounds and menus,
        // placed at (0,0) and moving at (1,0).
        var crash = World.Ship(0, 0, new Vector2(1, 0));
        var ship = crash.gameObject;
        ship.AddComponent<SpaceshipController>();
        World.Run(1);

        Assert.Equal(0f, World.Speed(ship.GetComponent<Rigidbody2D>()));
        Assert.Null(ship.GetComponent<SpaceshipController>());
        Assert.Null(ship.GetComponent<PolygonCollider2D>());
        Assert.Null(ship.GetComponent<SpriteRenderer>());
        Assert.True(crash.crash_sound.isPlaying && !crash.lost_signal.isPlaying);
        Assert.False(crash.pause_menu.activeSelf);
        var explosion = GameObject.FindObjectOfType<ExplosionController>().transform;
        // The explosion appears where the ship was after one frame at 1 unit per second, 1/60
        // along x.
        Assert.Equal(1 / 60f, explosion.position.x, 4);

        // After 70 frames the crash menu is active and nearly faded in, and the explosion has
        // destroyed itself.
        World.Run(70);
        Assert.True(crash.crash_menu.activeSelf);
        Assert.True(crash.crash_menu.GetComponent<CanvasGroup>().alpha > 0.9f);
        // Destroyed Unity objects compare equal to null, so these checks test destruction, not
        // unset variables.
        Assert.True(explosion == null);
        World.Run(60);
        Assert.True(ship == null);
    }

    [Fact]
    public void TouchingABorderExplodesAtTheOriginWithTheLostSignal()
    {
        World.New(3);
        World.Make("Border", "Border", 5.5f, 3).AddComponent<Collider2D>();
        var crash = World.Ship(5, 3, new Vector2(0, 0));
        World.Run(1);

        Assert.True(crash.lost_signal.isPlaying && !crash.crash_sound.isPlaying);
        // On a border hit the explosion is placed at the origin, not at the ship's (5,3).
        Assert.Equal(new Vector3(0, 0, 0), GameObject.FindObjectOfType<ExplosionController>().transform.position);
    }

    [Fact]
    public void ReachingTheFinishUnlocksTheNextLevelAndFadesTheShipOut()
    {
        World.New(4);
        PlayerPrefs.SetInt("TheLastLevel", 2);
        var planet = World.Make("Target", x: 10);
        var crash = World.Ship(2, 0, new Vector2(0, 0));
        var ship = crash.gameObject;
        var zone = World.Make("Finish", "Finish", 20, 0);
        zone.AddComponent<Collider2D>().radius = 1;
        // The finish zone follows target_planet, so after one frame it sits at the planet's x of
        // 10, far from the ship.
        var follow = zone.AddComponent<CompletedZonePositionController>();
        follow.target_planet = planet;
        follow.ship = ship;
        follow.nitro = World.Make("Nitro");
        World.Run(1);
        Assert.Equal(10f, zone.transform.position.x);

        // Moving the planet to x=3 carries the zone's radius-1 collider over the ship at x=2.
        planet.transform.position = new Vector3(3, 0, 0);
        World.Run(2);
        // Finishing level 4 stores 5 as the last level, replacing the saved 2.
        Assert.Equal(5, PlayerPrefs.GetInt("TheLastLevel"));
        Assert.True(crash.win_signal.isPlaying && crash.finish_menu.activeSelf && !crash.pause_menu.activeSelf);
        Assert.False(follow.nitro.activeSelf);
        Assert.Null(ship.GetComponent<PolygonCollider2D>());

        World.Run(70);
        Assert.True(crash.finish_menu.GetComponent<CanvasGroup>().alpha > 0.9f);
        // The ship's sprite alpha keeps falling past zero during the fade, and the ship is
        // destroyed 60 frames later.
        Assert.True(ship.GetComponent<SpriteRenderer>().color.a < 0);
        World.Run(60);
        Assert.True(ship == null);
    }

    [Fact]
    public void RouteMarkersSaveTheHighestColourAndShowOnTheMap()
    {
        World.New(4);
        PlayerPrefs.SetInt("TheLastLevel", 9);
        PlayerPrefs.SetInt("RedWay4", 1);
        // At 60 units per second the ship moves about 1 unit per frame, reaching the blue way at
        // 2, the purple way at 4 and the finish at 6 within ten frames.
        var crash = World.Ship(0, 0, new Vector2(60, 0));
        var blue = World.Make("BlueWay", x: 2);
        blue.AddComponent<Collider2D>();
        var sink = blue.AddComponent<MapMarkDeath>();
        sink.mark = World.Make("BlueMark", x: 2);
        World.Make("PurpleWay", x: 4).AddComponent<Collider2D>();
        World.Make("Finish", "Finish", 6, 0).AddComponent<Collider2D>();
        var map = World.Make("Map").AddComponent<MapMarksController>();
        map.blue_mark = World.Make("BlueMapMark");
        map.purple_mark = World.Make("PurpleMapMark");
        map.red_mark = World.Make("RedMapMark");
        var button = World.Make("Level4Button").AddComponent<GiftsCheck>();
        button.num_of_button = "4";
        button.blue_gift = World.Make("BlueGift", active: false);
        button.purple_gift = World.Make("PurpleGift", active: false);
        button.red_gift = World.Make("RedGift", active: false);
        World.Run(10);

        Assert.Equal(1, PlayerPrefs.GetInt("PurpleWay4"));
        // Only the highest colour reached is saved: purple is stored and the blue touched before
        // it is not.
        Assert.Equal(0, PlayerPrefs.GetInt("BlueWay4"));
        Assert.True(crash.purple_way_text.activeSelf && !crash.blue_way_text.activeSelf);
        // Finishing level 4 leaves the saved 9 in place instead of lowering it to 5.
        Assert.Equal(9, PlayerPrefs.GetInt("TheLastLevel"));
        // The map shows only the mark for blue, the one colour not saved for level 4, since purple
        // was just saved and red was already set.
        Assert.True(map.blue_mark.activeSelf && !map.purple_mark.activeSelf && !map.red_mark.activeSelf);
        Assert.True(sink.mark.transform.position.z < -0.05f);
        // The level 4 button shows the gifts for purple and red, the saved routes, and hides blue.
        Assert.True(!button.blue_gift.activeSelf && button.purple_gift.activeSelf && button.red_gift.activeSelf);
    }
}
