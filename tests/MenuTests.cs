/*
 * Checks the menu scenes, starting at scene 0, or at 2 for the death screen. Each test points the
 * right hand at a named button and pulls the trigger, then checks which boards show, the death and
 * volume settings, the printed scene changes, and quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Job01_OptionsOpenAndLeadBack()
    {
        var p = new Play(0);
        // Just after start, the main menu shows and the options board is hidden; the options and
        // back buttons swap the two.
        p.Do("wait 0.1", "press Trigger");
        Assert.True(p.Obj("MainMenu").activeSelf);
        Assert.False(p.Obj("OptionsBoard").activeSelf);
        p.Do("move RightHand OptionsButton", "press Trigger");
        Assert.True(p.Obj("OptionsBoard").activeSelf);
        Assert.False(p.Obj("MainMenu").activeSelf);
        p.Do("move RightHand BackButton", "press Trigger");
        Assert.True(p.Obj("MainMenu").activeSelf);
        Assert.False(p.Obj("OptionsBoard").activeSelf);
    }

    [Fact]
    public void Job02_DeathSettingTogglesAndReachesTheCottage()
    {
        var p = new Play(0);
        // Each trigger on the death button flips the setting: No, then Yes, then No again. The
        // final No carries into the cottage, where a cut costs no health.
        p.Do("move RightHand OptionsButton", "press Trigger", "move RightHand DeathButton", "press Trigger", "wait 0.1");
        Assert.Equal("Death: No", p.Get<Text>("DeathText").text);
        Assert.False(p.Get<gameSettings>("GameSettings").isReal);
        p.Do("press Trigger", "wait 0.1");
        Assert.Equal("Death: Yes", p.Get<Text>("DeathText").text);
        p.Do("press Trigger", "move RightHand BackButton", "press Trigger", "move RightHand StartButton", "press Trigger", "wait 0.1");
        Assert.Contains("♪ Curses", p.Do("move Axe Body"));
        Assert.Equal(100f, p.Get<playerInteract>("Body").pHealt);
    }

    [Fact]
    public void Job03_VolumeStepsAndStaysWithinOne()
    {
        var p = new Play(0);
        p.Do("move RightHand OptionsButton", "press Trigger", "move RightHand VolumeDown");
        // One step down plays a test sound and gives 0.9. Two steps up stop at 1, not 1.1, and the
        // listener volume follows.
        Assert.Contains("♪ TestSound", p.Do("press Trigger"));
        Assert.Equal(0.9f, p.Get<volumeManager>("VolumeManager").volume, 4);
        p.Do("move RightHand VolumeUp", "press Trigger", "press Trigger");
        Assert.Equal(1f, p.Get<volumeManager>("VolumeManager").volume, 4);
        Assert.Equal(1f, AudioListener.volume, 4);
    }

    [Fact]
    public void Job03_VolumeStopsAtZero()
    {
        var p = new Play(0);
        p.Do("move RightHand OptionsButton", "press Trigger", "move RightHand VolumeDown");
        // Twelve steps of 0.1 down from 1 would reach -0.2, but the volume must stay at zero or
        // above, within 0.01.
        for (int i = 0; i < 12; i++) p.Do("press Trigger");
        Assert.True(p.Get<volumeManager>("VolumeManager").volume > -0.01f);
    }

    [Fact]
    public void Job04_ScenesChangeFromMenuCottageAndDeath()
    {
        var p = new Play(0);
        // Start leads to scene 1, the in-game menu leads back to scene 0, and the death screen's
        // restart leads to scene 1.
        Assert.Contains("scene 1", p.Do("move RightHand StartButton", "press Trigger"));
        p.Do("press ApplicationMenu");
        Assert.Contains("scene 0", p.Do("move RightHand BackToMenu", "press Trigger"));
        p = new Play(2);
        Assert.Contains("scene 1", p.Do("move RightHand RestartButton", "press Trigger"));
    }

    [Fact]
    public void Job05_QuitEndsTheGame()
    {
        var p = new Play(0);
        // Quit prints quit and sets the host's flag, and after that, commands print nothing.
        Assert.Contains("quit", p.Do("move RightHand QuitButton", "press Trigger"));
        Assert.True(Host.QuitRequested);
        Assert.Equal("", p.Do("show MainMenu"));
    }
}
