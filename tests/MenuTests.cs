/*
 * Checks the menu side: rewarded ads opening routes, hidden video buttons on early levels, level
 * locks and a dragged background, skin browsing, language, music and muting, save clearing,
 * background ships, light effects and scene utilities. The fields ways and button are static and
 * are refilled by AdsLevel, which World.New takes as a callback; the harness calls it with the
 * level on each scene build, including reloads, as the NavigationTests reset test records.
 * SkinScreen and MusicScene are fixture builders used the same way. Fake services such as
 * Advertisement.isLoaded, result and shown, PlayerPrefs and Input are set directly before frames
 * are run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Static so the test body can reach objects made inside the callback; each scene build
    /// overwrites them with the new scene's objects.
    /// </summary>
    static WaysTarget ways;
    static AdsController button;

    /// <summary>
    /// The level argument is ignored; the same routes and video button are built for every level.
    /// </summary>
    static void AdsLevel(int level)
    {
        ways = World.Make("Ways", "Way").AddComponent<WaysTarget>();
        ways.purple = World.Make("PurpleWay", active: false);
        ways.red = World.Make("RedWay", active: false);
        button = World.Make("VideoButton").AddComponent<AdsController>();
    }

    [Fact]
    public void RewardVideoOpensTheRoutesForTheLevel()
    {
        // Level 5 gives the video button a level whose reward is saved under the key "5".
        World.New(5, AdsLevel);
        World.Run(1);
        Assert.True(button.gameObject.activeSelf);
        // With no ad loaded, ShowAds shows nothing and opens no route.
        Advertisement.isLoaded = false;
        button.ShowAds();
        Assert.Empty(Advertisement.shown);
        Assert.False(ways.purple.activeSelf);

        Advertisement.isLoaded = true;
        // A skipped ad is shown and counted in Advertisement.shown but earns no reward, so the key
        // stays 0 and the button stays.
        Advertisement.result = ShowResult.Skipped;
        button.ShowAds();
        Assert.Equal(0, PlayerPrefs.GetInt("5"));
        Assert.True(!ways.purple.activeSelf && button.gameObject.activeSelf);

        Advertisement.result = ShowResult.Finished;
        button.ShowAds();
        // The list holds the skipped show and the finished one, both with the rewarded video
        // placement.
        Assert.Equal(new[] { "rewardedVideo", "rewardedVideo" }, Advertisement.shown);
        // Only a finished ad saves 1 under the level key, shows both routes and hides the button.
        Assert.Equal(1, PlayerPrefs.GetInt("5"));
        Assert.True(ways.purple.activeSelf && ways.red.activeSelf && !button.gameObject.activeSelf);

        // After reloading level 5 the callback rebuilds fresh objects, and the saved key alone
        // brings back the open routes and the hidden button.
        Application.LoadLevel(5);
        World.Run(2);
        Assert.True(ways.purple.activeSelf && ways.red.activeSelf && !button.gameObject.activeSelf);
    }

    [Fact]
    public void VideoButtonsHideOnLevelsOneToThree()
    {
        foreach (int level in new[] { 1, 2, 3 })
        {
            // Each pass builds a new scene through AdsLevel, so ways and button point at that
            // level's objects.
            World.New(level, AdsLevel);
            var agree = World.Make("AgreeButton").AddComponent<AdsAgree>();
            World.Run(1);
            Assert.False(button.gameObject.activeSelf || agree.gameObject.activeSelf);
            // Both routes are shown on levels 2 and 3 but not on level 1, while the buttons hide
            // on all three.
            Assert.Equal(level != 1, ways.purple.activeSelf && ways.red.activeSelf);
        }
        // One call to test.Show gives exactly one entry in Advertisement.shown, which held nothing
        // before it.
        World.Make("Test").AddComponent<test>().Show();
        Assert.Equal(new[] { "" }, Advertisement.shown);
    }

    [Fact]
    public void LevelButtonsLockAndTheBackgroundDragsWithinLimits()
    {
        World.New(0);
        var cam = World.Camera();
        // Button 5 is locked while the last level is 4 and unlocked once it is 5.
        var level = World.Make("Level5").AddComponent<LockController>();
        level.num_of_button = 5;
        level.lock_image = World.Make("Lock");
        level.unlock_image = World.Make("Unlock");
        var background = World.Make("Background", x: -10);
        // The radius-20 collider around x=−10 covers the origin, where the drag begins.
        background.AddComponent<Collider2D>().radius = 20;
        background.AddComponent<LevelsChoosenBackground>();
        PlayerPrefs.SetInt("TheLastLevel", 4);
        World.Run(1);
        Assert.True(level.lock_image.activeSelf && !level.unlock_image.activeSelf);
        PlayerPrefs.SetInt("TheLastLevel", 5);
        World.Run(1);
        Assert.True(!level.lock_image.activeSelf && level.unlock_image.activeSelf);

        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(0, 0, 0));
        Input.PressMouse();
        World.Run(1);
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(-2, 3, 0));
        World.Run(1);
        // Dragging from (0,0) to (−2,3) moves the background 2 left to −12, while its y stays 0.
        Assert.Equal(new Vector3(-12, 0, 0), background.transform.position);
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(5, 0, 0));
        World.Run(1);
        // Dragging to x=5, which would put the background at −5, leaves it at −12.
        Assert.Equal(-12f, background.transform.position.x, 3);
        Input.ReleaseMouse();
        World.Run(1);
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(-4, 0, 0));
        World.Run(1);
        // After release, mouse moves no longer drag the background.
        Assert.Equal(-12f, background.transform.position.x, 3);
    }

    static CustomFinder SkinScreen()
    {
        var finder = World.Make("Finder").AddComponent<CustomFinder>();
        // Fifteen skins; necessity[i] has i in x, and the blue text below shows that x as the blue
        // routes a skin needs.
        finder.skins = Enumerable.Range(0, 15).Select(i => new Sprite()).ToArray();
        finder.necessity = Enumerable.Range(0, 15).Select(i => new Vector3(i, 0, 0)).ToArray();
        finder.ship_names = Enumerable.Range(0, 15).Select(i => "Ship " + i).ToArray();
        finder.rus_ship_names = Enumerable.Range(0, 15).Select(i => "Корабль " + i).ToArray();
        finder.spaceship_skin = World.Make("Skin");
        finder.spaceship_skin.AddComponent<RectTransform>();
        finder.spaceship_skin.AddComponent<Image>();
        finder.lock_picture = World.Make("Lock");
        finder.blue_text = World.Make("Blue").AddComponent<Text>();
        finder.purple_text = World.Make("Purple").AddComponent<Text>();
        finder.red_text = World.Make("Red").AddComponent<Text>();
        finder.ship_name = World.Make("Name").AddComponent<Text>();
        finder.mute = World.Make("Mute", active: false);
        finder.unmute = World.Make("Unmute", active: false);
        return finder;
    }

    [Fact]
    public void SkinBrowsingWrapsAndChoosesOnlyUnlockedSkins()
    {
        World.New(0);
        // One saved blue route (level 3) and the Russian setting, so skins 0 and 1 are open and
        // names come from rus_ship_names.
        PlayerPrefs.SetInt("BlueWay3", 1);
        PlayerPrefs.SetInt("IsRussian", 1);
        var finder = SkinScreen();
        World.Run(1);
        Assert.Same(finder.skins[0], finder.spaceship_skin.GetComponent<Image>().sprite);
        Assert.False(finder.lock_picture.activeSelf);

        // Skin 1 needs 1 blue route and one is saved, so browsing to it also chooses it.
        finder.CurrentSkin(1);
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenSpaceship"));
        finder.CurrentSkin(1);
        // Skin 2 needs 2, so it shows the lock, keeps skin 1 chosen and reports 1/2 blue routes.
        Assert.True(finder.lock_picture.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenSpaceship"));
        Assert.Equal("1/2", finder.blue_text.text);
        Assert.Equal("Корабль 2", finder.ship_name.text);
        finder.CurrentSkin(-3);
        // Stepping −3 from skin 2 wraps −1 round to 14.
        Assert.Equal(14, PlayerPrefs.GetInt("CurrentSpaceship"));
        finder.CurrentSkin(1);
        // Stepping +1 from 14 wraps 15 round to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentSpaceship"));

        World.New(1);
        // In a level scene Customization reads the chosen index 1 to pick the sprite and which
        // nitro to show.
        PlayerPrefs.SetInt("ChoosenSpaceship", 1);
        World.Camera();
        var ship = World.Make("Ship", "Player").AddComponent<Customization>();
        ship.gameObject.AddComponent<SpriteRenderer>();
        ship.skins = finder.skins;
        ship.nitros = Enumerable.Range(0, 15).Select(i => World.Make("Nitro" + i, active: false)).ToArray();
        World.Run(1);
        Assert.Same(finder.skins[1], ship.GetComponent<SpriteRenderer>().sprite);
        Assert.True(ship.nitros[1].activeSelf && !ship.nitros[0].activeSelf);
        // A PolygonCollider2D is added to the ship after the sprite is set.
        Assert.NotNull(ship.GetComponent<PolygonCollider2D>());
    }

    [Fact]
    public void LanguageSwitchFlipsThePhrasesAndTheLevelIndicator()
    {
        World.New(4);
        PlayerPrefs.SetInt("IsRussian", 1);
        var language = World.Make("Language").AddComponent<MultiLanguage>();
        language.english_phrases = new[] { World.Make("Play") };
        language.russian_phrases = new[] { World.Make("Играть", active: false) };
        var indicator = World.Make("Indicator").AddComponent<Text>();
        indicator.gameObject.AddComponent<LevelIndicator>();
        World.Run(1);
        Assert.True(!language.english_phrases[0].activeSelf && language.russian_phrases[0].activeSelf);
        // With the Russian setting the indicator shows the Russian level text for level 4.
        Assert.Equal("Уровень: 4", indicator.text);

        // SwitchLanguage saves 0 and flips the phrase objects at once, without a frame.
        language.SwitchLanguage();
        Assert.Equal(0, PlayerPrefs.GetInt("IsRussian"));
        Assert.True(language.english_phrases[0].activeSelf && !language.russian_phrases[0].activeSelf);
        Application.LoadLevel(4);
        World.Run(1);
        World.Make("Indicator").AddComponent<Text>().gameObject.AddComponent<LevelIndicator>();
        World.Run(1);
        // After reloading level 4 a new indicator reads the saved English setting; it is the only
        // Text left in the scene.
        Assert.Equal("Level: 4", GameObject.FindObjectOfType<Text>().text);
    }

    static void MusicScene(int level)
    {
        // The camera comes first because the listener checks below read Camera.main.
        World.Camera();
        World.Make("ListenerActivator").AddComponent<ListenerActivator>();
        var music = World.Make("Music", "Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioStayAlive>();
    }

    [Fact]
    public void MutingIsSavedAndOneMusicPlayerSurvivesSceneLoads()
    {
        // music_started is static and survives between tests, so it is cleared before building a
        // scene that must start the music.
        AudioStayAlive.music_started = false;
        World.New(0, MusicScene);
        var finder = SkinScreen();
        World.Run(1);
        var music = GameObject.FindGameObjectWithTag("Music");
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        // On scene 0 the music plays and the camera's AudioListener is enabled.
        Assert.True(Camera.main.GetComponent<AudioListener>().enabled);

        // MuteUnmute saves Muted as 1, pauses all audio through AudioListener.pause and shows the
        // mute object instead of unmute.
        finder.MuteUnmute();
        Assert.Equal(1, PlayerPrefs.GetInt("Muted"));
        Assert.True(AudioListener.pause && finder.mute.activeSelf && !finder.unmute.activeSelf);

        Application.LoadLevel(1);
        World.Run(2);
        // Level 1 builds another music object through MusicScene, yet only the first one remains.
        Assert.Same(music, GameObject.FindGameObjectsWithTag("Music").Single());
        // On level 1 the camera's listener is left disabled.
        Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
    }

    [Fact]
    public void ClearSavesWipesAllProgress()
    {
        World.New(0);
        PlayerPrefs.SetInt("TheLastLevel", 7);
        PlayerPrefs.SetInt("RedWay3", 1);
        // ClearSaves needs no call; its first frame wipes the saved level and the route keys.
        World.Make("Clear").AddComponent<ClearSaves>();
        World.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("TheLastLevel") + PlayerPrefs.GetInt("RedWay3"));
    }

    [Fact]
    public void BackgroundShipsFlyInFromAnEdgeAndLeaveOrExplode()
    {
        World.New(0);
        World.Camera();
        var prefab = Engine.Prefab("BackgroundShip");
        prefab.tag = "Player";
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Collider2D>().radius = 0.2f;
        // Eight skins to choose from; the test only checks that one was assigned.
        prefab.AddComponent<RandomSpaceship>().skins = Enumerable.Range(0, 8).Select(i => new Sprite()).ToArray();
        prefab.AddComponent<CrashRndmSpaceship>().explosion = Engine.Prefab("Explosion");
        var launcher = World.Make("Launcher");
        launcher.AddComponent<RandomLaunch>().spaceship = prefab;
        // Two frames let the launcher spawn one ship from the prefab.
        World.Run(2);

        var ship = GameObject.FindObjectOfType<RandomSpaceship>().gameObject;
        Vector3 p = ship.transform.position;
        // w is the half width of a view 5 units high at an 800/600 aspect, about 6.67.
        float w = 5 * 800 / 600f;
        // The ship starts just outside the view, at most 2.1 beyond it on x or y.
        Assert.True(System.Math.Abs(p.x) > w || System.Math.Abs(p.y) > 5);
        Assert.True(System.Math.Abs(p.x) < w + 2.1f && System.Math.Abs(p.y) < 7.1f);
        var v = ship.GetComponent<Rigidbody2D>().velocity;
        // Its velocity brings it back inside the view within three seconds.
        Assert.InRange(p.x + v.x * 3, -w - 0.1f, w + 0.1f);
        Assert.InRange(p.y + v.y * 3, -5.1f, 5.1f);
        Assert.NotNull(ship.GetComponent<SpriteRenderer>().sprite);

        var star = World.Make("Star", "Star", p.x, p.y);
        star.AddComponent<Collider2D>();
        // A star placed at the ship destroys it on contact and leaves an Explosion clone.
        World.Run(1);
        Assert.True(ship == null);
        var explosion = GameObject.FindGameObjectsWithTag("Untagged").First(g => g.name == "Explosion(Clone)");
        // The explosion is gone after 121 frames, about two seconds.
        World.Run(121);
        Assert.True(explosion == null);

        launcher.SetActive(false);
        star.SetActive(false);
        // With spawning and the star off, a ship at w+3.5 is beyond the spawn band and is removed
        // within two frames, while the one at the origin stays.
        var gone = Object.Instantiate(prefab, new Vector3(w + 3.5f, 0, 0), Quaternion.identity);
        Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
        World.Run(2);
        Assert.True(gone == null);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        // ClearScreenFromBeetle removes every ship tagged Player, including the one left at the
        // origin.
        World.Make("Remover").AddComponent<RemoveSpaceships>().ClearScreenFromBeetle();
        World.Run(1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
    }

    [Fact]
    public void NitroLightsShareOneColourAndLeaveATrail()
    {
        World.New(0);
        // Helper that makes an object with a Light, since RandomColor and both animations work on
        // lights.
        GameObject Light(string name) { var g = World.Make(name); g.AddComponent<Light>(); return g; }
        var colour = World.Make("Nitro").AddComponent<RandomColor>();
        colour.nitro_big = Light("NitroBig");
        colour.nitro_small = Light("NitroSmal");
        colour.nitro_anim = Light("NitroAnim");
        colour.nitro_big.AddComponent<RandomNitroAnimation>();
        var anim = colour.nitro_anim.AddComponent<NitroAnimation>();
        anim.nitro_big = colour.nitro_big;
        anim.track_particle = Engine.Prefab("Particle");
        anim.track_particle.AddComponent<Light>();
        World.Run(14);

        // After 14 frames the three nitro lights share one colour.
        var c = colour.nitro_big.GetComponent<Light>().color;
        Assert.Equal(c, colour.nitro_small.GetComponent<Light>().color);
        Assert.Equal(c, colour.nitro_anim.GetComponent<Light>().color);
        // RandomNitroAnimation moves the big nitro in depth, but by no more than 0.1.
        Assert.InRange(colour.nitro_big.transform.position.z, -0.1f, 0.1f);
        // Exactly one trail particle has been spawned, lit in the same colour, and it destroys
        // itself within 60 frames.
        var particle = GameObject.FindGameObjectsWithTag("Untagged").Single(g => g.name == "Particle(Clone)");
        Assert.Equal(c, particle.GetComponent<Light>().color);
        World.Run(60);
        Assert.True(particle == null);
    }

    [Fact]
    public void GlowsFlickerInDepthAndTheFlareRisesThenGoes()
    {
        World.New(0);
        var sun = World.Make("Sun", x: 1, y: 2);
        var glow = World.Make("Glow", x: 3, y: 3);
        glow.AddComponent<TheSunGlow>();
        var sunGlow = World.Make("SunGlow").AddComponent<TheSunGlowPosition>();
        sunGlow.is_it_sun_glow = true;
        sunGlow.the_sun = sun;
        var flare = World.Make("Flare").AddComponent<SpaceshipInstantFlareController>();
        flare.spaceship = World.Make("Ship", x: 4, y: 5);
        World.Run(1);
        // The sun is moved after the first frame, so the sun glow must follow it to (6,7).
        sun.transform.position = new Vector3(6, 7, 0);
        float top = 0;
        for (int i = 0; i < 10; i++)
        {
            World.Run(1);
            top = System.Math.Max(top, flare.transform.position.z);
            // The glow flickers in depth within ±0.5, and the sun glow only between −0.5 and 0.
            Assert.InRange(glow.transform.position.z, -0.5f, 0.5f);
            Assert.InRange(sunGlow.transform.position.z, -0.5f, 0f);
        }
        // Flicker changes only z; the glow keeps its x and y, and the flare stays on the ship at
        // (4,5).
        Assert.Equal(new Vector2(3, 3), (Vector2)glow.transform.position);
        Assert.Equal(new Vector2(6, 7), (Vector2)sunGlow.transform.position);
        Assert.Equal(new Vector2(4, 5), (Vector2)flare.transform.position);
        // Over ten frames the flare rises to z 4 or more, and 30 frames later it has destroyed
        // itself.
        Assert.True(top >= 4);
        World.Run(30);
        Assert.True(flare == null);
    }

    /// <summary>
    /// Receiver for PlaceTargetWithMouse; SetTarget is private, so it cannot be called directly
    /// from another class and must be reached by name.
    /// </summary>
    class Target : MonoBehaviour
    {
        public Transform target;
        void SetTarget(Transform t) { target = t; }
    }

    [Fact]
    public void SceneUtilitiesSwitchCamerasAddAnEventSystemAndPlaceTheTarget()
    {
        World.New(0);
        var cam = World.Camera();
        cam.transform.position = new Vector3(0, 0, -10);
        var switcher = World.Make("Switch").AddComponent<CameraSwitch>();
        switcher.objects = new[] { World.Make("A"), World.Make("B", active: false), World.Make("C", active: false) };
        switcher.text = World.Make("Label").AddComponent<Text>();
        var checker = World.Make("Checker").AddComponent<EventSystemChecker>();
        checker.eventSystem = Engine.Prefab("EventSystem");
        checker.eventSystem.AddComponent<EventSystem>();
        var box = World.Make("Box");
        box.transform.position = new Vector3(0, 0, 10);
        box.transform.localScale = new Vector3(2, 2, 2);
        box.AddComponent<BoxCollider>();
        var placer = World.Make("Placer").AddComponent<UnityStandardAssets.SceneUtils.PlaceTargetWithMouse>();
        placer.setTargetOn = World.Make("Character");
        var target = placer.setTargetOn.AddComponent<Target>();
        World.Run(1);
        // At start the label shows the first object's name, A.
        Assert.Equal("A", switcher.text.text);
        // With no EventSystem in the scene, the checker instantiates its prefab.
        Assert.NotNull(GameObject.FindObjectOfType<EventSystem>());

        switcher.NextCamera();
        Assert.Equal("B", switcher.text.text);
        Assert.True(!switcher.objects[0].activeSelf && switcher.objects[1].activeSelf);
        switcher.NextCamera();
        // Two more steps from B go through C and wrap back to A.
        switcher.NextCamera();
        Assert.Equal("A", switcher.text.text);
        switcher.gameObject.SetActive(false);
        // While disabled the switch still steps to B; the blanked label is written again once it
        // is enabled and a frame runs.
        switcher.NextCamera();
        switcher.text.text = "";
        switcher.gameObject.SetActive(true);
        World.Run(1);
        Assert.Equal("B", switcher.text.text);

        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(0.5f, 0, 0));
        Input.PressMouse();
        World.Run(1);
        // The click ray hits the box's near face at z=9 (centre 10, half depth 1 after scaling by
        // 2), and the placer ends 1.5 in front of it at 7.5.
        Assert.Equal(new Vector3(0.5f, 0, 7.5f), placer.transform.position);
        // The character's target is pointed at the placer's transform.
        Assert.Same(placer.transform, target.target);

        World.New(0);
        var second = World.Make("Checker").AddComponent<EventSystemChecker>();
        second.eventSystem = checker.eventSystem;
        // An EventSystem already exists here, so the checker must not add a second one.
        World.Make("EventSystem").AddComponent<EventSystem>();
        World.Run(2);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<EventSystem>() != null);
    }
}
