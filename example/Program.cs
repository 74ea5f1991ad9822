// The start: does the engine's part with the stand-in of stubs/. It loads the main menu, presses
// its level button, builds level 1 from the game's components with their Inspector values (art and
// sounds are blank placeholders), drags the ship toward the aim point given as "x y" and runs
// frames of 1/60 s until the finish or crash menu shows or 20 s have passed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Length of one simulated frame; the stub engine scales it by Time.timeScale, so 60 calls
    /// cover one second of game time only while the scale stays 1.
    /// </summary>
    const float Frame = 1 / 60f;
    /// <summary>
    /// Set by Build when level 1 is built. It stays null until then, so the loop in Main must run
    /// only after the level load has gone through.
    /// </summary>
    static Crash crash;

    static void Main(string[] args)
    {
        float x = 0, y = 0;
        var style = NumberStyles.Float;
        var culture = CultureInfo.InvariantCulture;
        // Parsing with the invariant culture makes "2.5" read the same under any locale. A failed
        // TryParse sets its output to 0, so both coordinates are reset together rather than
        // keeping one parsed value.
        if (args.Length < 2 || !float.TryParse(args[0], style, culture, out x) || !float.TryParse(args[1], style, culture, out y))
        {
            x = 5; y = 5;
            Console.WriteLine("No readable aim point (x y) given: aiming at the default, 5 5.");
        }

        // Clears every object, save and setting, then builds scene 0, the main menu, by calling
        // Build(0).
        Engine.Reset(new[] { "MainMenu", "Level1" }, Build);
        Engine.Frame(Frame);
        GameObject.FindObjectOfType<ChangeScene>().LoadScene(1);
        // Two frames are needed: the stub applies a pending level load only at the end of a frame,
        // and the new level's components get Awake and Start in the frame after.
        Engine.Frame(Frame);
        Engine.Frame(Frame);

        var ship = GameObject.FindGameObjectWithTag("Player");
        var body = ship.GetComponent<Rigidbody2D>();
        // With the default camera at the origin (orthographic size 5, 800x600 pixels), one pixel
        // spans 1/60 unit, so the ship at (-5, 0) maps to screen (100, 300).
        Input.mousePosition = Camera.main.WorldToScreenPoint(ship.transform.position);
        Input.PressMouse();
        Engine.Frame(Frame);
        // The default aim (5, 5) maps to screen (700, 600). The release two lines on reaches the
        // same object that got the press.
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Engine.Frame(Frame);
        Input.ReleaseMouse();
        Engine.Frame(Frame);

        // Up to 1200 frames, which is 20 s at 60 frames a second. The loop stops early once either
        // end menu is active.
        for (int i = 1; i <= 20 * 60 && !crash.finish_menu.activeSelf && !crash.crash_menu.activeSelf; i++)
        {
            Engine.Frame(Frame);
            // Prints a report every 60th frame, once per second of game time. The speed is the
            // length of the velocity vector, worked out from its components.
            if (i % 60 == 0)
                Console.WriteLine(string.Format(culture, "{0,2} s: ship at ({1:F2}, {2:F2}), speed {3:F2}",
                    i / 60, body.position.x, body.position.y, Mathf.Sqrt(body.velocity.x * body.velocity.x + body.velocity.y * body.velocity.y)));
        }
        Console.WriteLine(crash.finish_menu.activeSelf ? "Finished." : crash.crash_menu.activeSelf ? "Crashed." : "Still flying after 20 s.");
        // A key that was never saved prints 0, since the stub's GetInt returns 0 for missing keys.
        Console.WriteLine("TheLastLevel: " + PlayerPrefs.GetInt("TheLastLevel"));
        foreach (var route in new[] { "BlueWay1", "PurpleWay1", "RedWay1" })
            Console.WriteLine(route + ": " + PlayerPrefs.GetInt(route));
    }

    /// <summary>
    /// The object starts in the current scene at z 0. A Collider2D is added only for a positive
    /// radius, so the default radius of 0 leaves the object with no collider.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", float radius = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        if (radius > 0) g.AddComponent<Collider2D>().radius = radius;
        return g;
    }

    /// <summary>
    /// Inactive objects get no calls and are skipped by tag searches until they are set active.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var g = Make(name);
        g.SetActive(false);
        return g;
    }

    static GameObject Menu(string name)
    {
        var g = Hidden(name);
        g.AddComponent<CanvasGroup>();
        return g;
    }

    /// <summary>
    /// The stub engine calls this on every scene load, passing the scene index. Index 0 builds the
    /// menu; any other index builds this level-1 layout.
    /// </summary>
    static void Build(int level)
    {
        // Tagged MainCamera so that Camera.main finds it. It is built anew for each scene, because
        // a load destroys every object that is not kept.
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        if (level == 0)
        {
            var music = Make("Music");
            music.AddComponent<AudioSource>();
            music.AddComponent<AudioStayAlive>();
            Make("Menu").AddComponent<ChangeScene>();
            return;
        }

        // Placed at (-5, 0), where the launch detector's collider also sits.
        var ship = Make("Ship", -5, 0, "Player");
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<SpriteRenderer>();
        ship.AddComponent<StartVelocity>();
        ship.AddComponent<SpaceshipController>();
        var skins = ship.AddComponent<Customization>();
        skins.skins = Enumerable.Range(0, 15).Select(i => new Sprite()).ToArray();
        skins.nitros = Enumerable.Range(0, 15).Select(i => Hidden("ShipNitro" + i)).ToArray();
        crash = ship.AddComponent<Crash>();
        crash.finish_menu = Menu("FinishMenu");
        crash.crash_menu = Menu("CrashMenu");
        crash.pause_menu = Menu("PauseMenu");
        crash.blue_way_text = Hidden("BlueWayText");
        crash.purple_way_text = Hidden("PurpleWayText");
        crash.red_way_text = Hidden("RedWayText");
        // Built outside the scene, so it runs no frames until a copy is instantiated.
        crash.explosion = Engine.Prefab("Explosion");
        crash.explosion.AddComponent<ExplosionController>();
        crash.crash_sound = ship.AddComponent<AudioSource>();
        crash.lost_signal = ship.AddComponent<AudioSource>();
        crash.win_signal = ship.AddComponent<AudioSource>();

        // A collider of radius 0.6 around (-5, 0) holds the point the mouse presses at in Main.
        var detector = Make("LaunchDetector", -5, 0, radius: 0.6f);
        // Make only sets z to 0, so z is set afterwards. At z -1 this collider is the front one
        // that the stub's mouse picks among colliders holding the pressed point.
        detector.transform.position = new Vector3(-5, 0, -1);
        var launch = detector.AddComponent<LaunchDetector>();
        launch.launch_sound = detector.AddComponent<AudioSource>();
        launch.nitro = Hidden("Nitro");

        var star = Make("Star", 0, -4, "Star", 0.6f);
        // The stub reports an overlap only when at least one side has a Rigidbody2D.
        star.AddComponent<Rigidbody2D>();
        var planet = Make("Planet", 2, -4, "Planet", 0.3f);
        planet.AddComponent<Rigidbody2D>();
        var orbit = planet.AddComponent<PlanetController>();
        orbit.focus_planet = star;
        // The orbit centre is the star's position. The planet starts at centre + x_radius, that is
        // (0 + 2, -4).
        orbit.focus = new Vector2(0, -4);
        orbit.x_radius = 2;
        orbit.y_radius = 1.5f;
        planet.AddComponent<PlanetRotation>();

        var target = Make("TargetPlanet", 5, 2, "Planet", 0.4f);
        // Sits at the same point as the target planet, with radius 1.
        var finish = Make("FinishZone", 5, 2, "Finish", 1);
        var zone = finish.AddComponent<CompletedZonePositionController>();
        zone.target_planet = target;
        zone.ship = ship;
        zone.nitro = launch.nitro;

        var blue = Make("BlueWay", 0, 1.5f, radius: 0.4f);
        var marks = Make("MapMarks").AddComponent<MapMarksController>();
        // The chained assignment gives MapMarkDeath.mark and marks.blue_mark the same BlueMark
        // object.
        marks.blue_mark = blue.AddComponent<MapMarkDeath>().mark = Make("BlueMark", 0, 1.5f);
        marks.purple_mark = Make("PurpleMark");
        marks.red_mark = Make("RedMark");
        var ways = Make("Ways", tag: "Way").AddComponent<WaysTarget>();
        ways.purple = Hidden("PurpleWay");
        ways.red = Hidden("RedWay");
        Make("VideoButton").AddComponent<AdsController>();

        Make("Fuel").AddComponent<Image>().gameObject.AddComponent<FuelController>();
        // The borders are four large circles whose inner edges lie at x = -60 + 52 = -8 and x = 8,
        // and y = 56 - 50 = 6 and y = -6. Together they enclose a field about 16 by 12 units with
        // rounded corners. They have no Rigidbody2D, so they register overlaps only with objects
        // that have one.
        Make("LeftBorder", -60, 0, "Border", 52);
        Make("RightBorder", 60, 0, "Border", 52);
        Make("TopBorder", 0, 56, "Border", 50);
        Make("BottomBorder", 0, -56, "Border", 50);
    }
}
