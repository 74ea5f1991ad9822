/*
 * Builds test scenes: New resets the Engine with 32 fixed scene names, an optional builder and a
 * level. Make, Camera and Ship then add tagged, positioned objects. Run advances the Engine in
 * fixed 1/60 s frames, and Speed reads a body's velocity magnitude. The assembly attribute makes
 * tests run one at a time.
 */
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds test scenes with the stand-in engine, as the Inspector would.</summary>
static class World
{
    /// <summary>
    /// Holds the names Scene0 through Scene31, passed to Engine.Reset on every New.
    /// </summary>
    public static readonly string[] Scenes = Enumerable.Range(0, 32).Select(i => "Scene" + i).ToArray();

    public static void New(int level = 0, System.Action<int> builder = null)
    {
        Engine.Reset(Scenes, builder, level);
    }

    public static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        // Objects created with active false, such as the menus and way texts, start hidden.
        g.SetActive(active);
        return g;
    }

    public static void Run(int frames)
    {
        // Run(60), for example, steps 60 frames of 1/60 s each, which is one simulated second.
        for (int i = 0; i < frames; i++) Engine.Frame(1 / 60f);
    }

    public static Camera Camera()
    {
        var g = Make("Main Camera", "MainCamera");
        g.AddComponent<AudioListener>();
        return g.AddComponent<Camera>();
    }

    /// <summary>The ship of a level, tagged Player, with its Crash menus, texts, explosion and sounds.</summary>
    public static Crash Ship(float x, float y, Vector2 velocity)
    {
        var ship = Make("Ship", "Player", x, y);
        ship.AddComponent<Rigidbody2D>().velocity = velocity;
        ship.AddComponent<SpriteRenderer>();
        ship.AddComponent<PolygonCollider2D>();
        var crash = ship.AddComponent<Crash>();
        crash.finish_menu = Menu("FinishMenu");
        crash.crash_menu = Menu("CrashMenu");
        crash.pause_menu = Menu("PauseMenu");
        // Only the pause menu starts active; the finish and crash menus stay hidden.
        crash.pause_menu.SetActive(true);
        crash.blue_way_text = Make("BlueText", active: false);
        crash.purple_way_text = Make("PurpleText", active: false);
        crash.red_way_text = Make("RedText", active: false);
        crash.explosion = Engine.Prefab("Explosion");
        crash.explosion.AddComponent<ExplosionController>();
        // All three AudioSources sit on the ship object itself.
        crash.crash_sound = ship.AddComponent<AudioSource>();
        crash.lost_signal = ship.AddComponent<AudioSource>();
        crash.win_signal = ship.AddComponent<AudioSource>();
        return crash;
    }

    static GameObject Menu(string name)
    {
        var menu = Make(name, active: false);
        menu.AddComponent<CanvasGroup>();
        return menu;
    }

    public static float Speed(Rigidbody2D body)
    {
        // Gives the Euclidean length of the velocity, so (3, 4) gives 5.
        return Mathf.Sqrt(body.velocity.x * body.velocity.x + body.velocity.y * body.velocity.y);
    }
}
