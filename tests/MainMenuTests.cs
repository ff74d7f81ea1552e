/*
 * Drives the main menu through the Play base, which resets statics and preferences before the
 * constructor starts scene 0. Each test sends typed commands (clicks at screen coordinates, keys,
 * waits, platform changes) and checks GUI calls, scene objects, the log and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    public MainMenuTests() => Host.Start(0);

    [Fact]
    public void MenuShowsBackgroundButtonsAndToggles()
    {
        foreach (var part in new[] { "mainMenuBG", "buttonsBg", "play", "help", "more apps", "share", "music off", "sound on" })
            Assert.True(Shown(part), part);
    }

    [Fact]
    public void MusicToggleFlipsThePreferenceAndTheMusicOffObject()
    {
        // With empty preferences the menu starts with music off.
        Assert.True(Scene("Music Off").activeInHierarchy);
        Do("click 1190 86", "wait 0.1");
        // The preference is stored as the string "True" or "False", not as a bool.
        Assert.Equal("True", PlayerPrefs.GetString("Music On"));
        Assert.False(Scene("Music Off").activeInHierarchy);
        Assert.True(Shown("music on"));
        Do("click 1190 86", "wait 0.1");
        Assert.Equal("False", PlayerPrefs.GetString("Music On"));
        Assert.True(Scene("Music Off").activeInHierarchy);
    }

    [Fact]
    public void SoundToggleStartsFromTheSavedStatusAndFlipsIt()
    {
        // Restarting after saving makes the menu read this status at startup; the constructor's
        // start saw empty preferences.
        PlayerPrefs.SetString("Sound Status", "False");
        Host.Start(0);
        Assert.False(MainMenuUI.isSoundOff);
        Do("click 1190 180", "wait 0.1");
        Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
        Assert.True(MainMenuUI.isSoundOff);
        // "Sound Status" "True" pairs with isSoundOff true, a hidden "Sound Off" object and a
        // "sound off" label.
        Assert.False(Scene("Sound Off").activeInHierarchy);
        Assert.True(Shown("sound off"));
        Do("click 1190 180", "wait 0.1");
        Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
        Assert.False(MainMenuUI.isSoundOff);
        Assert.True(Scene("Sound Off").activeInHierarchy);
    }

    [Fact]
    public void PlayLoadsGamePlay()
    {
        Do("click 290 324", "wait 0.1");
        // Level index 1 is the gameplay scene, so menu objects are gone.
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Scene("Player Tank"));
        Assert.Null(Scene("Main Menu"));
    }

    [Fact]
    public void HelpScreenGoesBackOnAnyKeyOrClick()
    {
        Do("click 290 396", "wait 0.1");
        Assert.True(Shown("helpText"));
        Assert.False(Shown("play"));
        Do("key Space", "wait 0.1");
        Assert.True(Shown("play"));
        // The click at 10 10 hits no button, showing that any click returns from help.
        Do("click 290 396", "wait 0.1", "click 10 10", "wait 0.1");
        Assert.True(Shown("play"));
    }

    [Fact]
    public void MoreAppsAndShareOpenTheirAddresses()
    {
        Do("click 290 468", "click 290 540");
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio"));
        Assert.True(Logged("OpenURL http://www.facebook.com/sharer.php?u="));
    }

    [Fact]
    public void EscapeTogglesTheExitPromptWhoseQuitEndsTheRunOutsideTheEditor()
    {
        Do("key Escape", "wait 0.1");
        Assert.True(Shown("DO YOU WANT TO EXIT"));
        Do("key Escape", "wait 0.1");
        Assert.True(Shown("play"));
        // The button at 820 468 only dismisses the prompt.
        Do("key Escape", "click 820 468", "wait 0.1");
        Assert.False(Shown("DO YOU WANT TO EXIT"));
        // Play sets the editor platform, where quitting is only logged.
        Do("key Escape", "click 480 468");
        Assert.False(Engine.QuitRequested);
        Assert.True(Logged("ignored in the editor"));
        Do("platform Android", "click 480 468");
        Assert.True(Engine.QuitRequested);
    }
}
