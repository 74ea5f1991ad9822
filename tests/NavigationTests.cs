/*
 * Covers scene loading and the Escape key: ChangeScene's guarded and plain loads, the other
 * loaders, level resets, and BackButtonEvent pausing, returning to the menu or quitting. A load is
 * requested by a call and shows in Application.loadedLevel after a frame. The saved TheLastLevel
 * decides which levels ChangeScene.LoadScene may open, and 0.00001 is the time scale the Escape
 * pause sets, which the loaders tested here put back to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NavigationTests
{
    [Fact]
    public void LoadSceneLoadsOnlyUnlockedLevels()
    {
        // With no level given the scene starts at level 0, as the first assertion shows.
        World.New();
        var menu = World.Make("Menu").AddComponent<ChangeScene>();
        menu.LoadScene(5);
        World.Run(1);
        // Level 5 is refused while no last level is saved.
        Assert.Equal(0, Application.loadedLevel);

        PlayerPrefs.SetInt("TheLastLevel", 5);
        menu.LoadScene(5);
        World.Run(1);
        Assert.Equal(5, Application.loadedLevel);

        PlayerPrefs.SetInt("TheLastLevel", 0);
        // Levels 31 and 1 load even with the last level at 0.
        menu.LoadScene(31);
        World.Run(1);
        Assert.Equal(31, Application.loadedLevel);
        menu.LoadScene(1);
        World.Run(1);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OtherLoadersLoadTheirSceneOpenTheAddressAndAddTheMenuOnce()
    {
        World.New(3);
        var menu = World.Make("Menu").AddComponent<ChangeScene>();
        Time.timeScale = 0.00001f;
        // From level 3 the next level is 4, and the time scale is put back to 1.
        menu.LoadNextLevel();
        World.Run(1);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);

        menu.LoadSceneStringKey("Scene7");
        World.Run(1);
        Assert.Equal(7, Application.loadedLevel);
        menu.LeaveGame();
        Assert.True(Application.quitRequested);

        var paused = World.Make("PauseMenu");
        // The pause is set before MenuSceneLoader's first frame, which must still add exactly one
        // copy of its menu.
        paused.AddComponent<PauseTheGame>().pause_game();
        var loader = paused.AddComponent<SceneAndURLLoader>();
        var ui = Engine.Prefab("MenuUI");
        World.Make("MenuLoader").AddComponent<MenuSceneLoader>().menuUI = ui;
        World.Run(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "MenuUI(Clone)");

        loader.LoadURL("https://example.org");
        Assert.Equal("https://example.org", Application.openedURL);
        loader.SceneLoad("Scene2");
        // SceneLoad resets the time scale at once; the load itself shows only after the next
        // frame.
        Assert.Equal(1f, Time.timeScale);
        World.Run(1);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ResetAndLevelResetReloadTheLevel()
    {
        var loads = new List<int>();
        // The callback records the level on every scene build: once for New and once for each
        // reload.
        World.New(6, loads.Add);
        var reset = World.Make("Reset").AddComponent<Reset>();
        Time.timeScale = 0.00001f;
        reset.LevelReset();
        World.Run(1);
        Assert.Equal(1f, Time.timeScale);

        // OnPointerClick is called with null event data and still reloads level 6.
        World.Make("Restart").AddComponent<LevelReset>().OnPointerClick(null);
        World.Run(1);
        Assert.Equal(new[] { 6, 6, 6 }, loads);
    }

    static BackButtonEvent Back(out GameObject pauseMenu)
    {
        var back = World.Make("Back").AddComponent<BackButtonEvent>();
        // The pause menu starts hidden and carries a ChangeScene for the menu load.
        back.mp = pauseMenu = World.Make("PauseMenu", active: false);
        pauseMenu.AddComponent<ChangeScene>();
        back.fader = World.Make("Fader", active: false);
        return back;
    }

    static void Escape()
    {
        // The key stays held after this frame until ReleaseKey, so a second Escape without a
        // release is not a new press.
        Input.PressKey(KeyCode.Escape);
        World.Run(1);
    }

    [Fact]
    public void EscapePausesTheLevelThenGoesToTheMenuWhileTheGiftTurns()
    {
        World.New(4);
        var back = Back(out var pauseMenu);
        var gift = World.Make("Gift").AddComponent<GiftRotation>();
        World.Run(1);

        // The first Escape on a level shows the pause menu and fader and drops the time scale to
        // 0.00001.
        Escape();
        Assert.True(pauseMenu.activeSelf && back.fader.activeSelf);
        Assert.Equal(0.00001f, Time.timeScale);
        float angle = gift.transform.rotation.eulerAngles.z;
        Escape();
        // A held key does nothing more: after 60 frames the level is still 4.
        World.Run(59);
        Assert.Equal(4, Application.loadedLevel);
        // The gift keeps turning while paused, 30 degrees over those 60 frames.
        Assert.Equal(angle + 30f, gift.transform.rotation.eulerAngles.z, 0);

        Input.ReleaseKey(KeyCode.Escape);
        World.Run(1);
        // After a release, Escape while paused loads the menu at level 0 and restores the time
        // scale to 1.
        Escape();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EscapeQuitsTheMainMenuOnlyFromItsPanelAndLeavesScene31()
    {
        World.New(0);
        var back = Back(out _);
        back.mmp = World.Make("MainPanel", active: false);
        World.Run(1);
        // On the main menu, Escape quits only while the main panel is active.
        Escape();
        Assert.False(Application.quitRequested);
        back.mmp.SetActive(true);
        Input.ReleaseKey(KeyCode.Escape);
        World.Run(1);
        Escape();
        Assert.True(Application.quitRequested);

        World.New(31);
        Back(out _);
        World.Run(1);
        // On level 31 Escape goes straight to the menu at level 0.
        Escape();
        Assert.Equal(0, Application.loadedLevel);
    }
}
