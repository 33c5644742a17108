/*
 * Checks the start of a run: the splash hands over to a start menu that resets saved progress,
 * Quit ends the run, and unknown commands are rejected.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLeadsToStartMenuWhichResetsProgress()
    {
        PlayerPrefs.SetInt("Potion", 4);
        PlayerPrefs.SetInt("PlayerHP", 20);
        PlayerPrefs.SetInt("BattleCount", 2);
        PlayerPrefs.SetInt("BossBattle", 1);
        // The splash lasts between 0.9 and 1.1 s, and the menu must overwrite every seeded value.
        Play.Run("Splash", "wait 0.9");
        Assert.Equal("Splash", Play.Scene);

        string screen = Play.Do("wait 0.2", "show");
        Assert.Contains("scene: StartMenu", screen);
        Assert.Contains("PlayerPrefs: Potion=1 PlayerHP=500 BattleCount=0 BossBattle=0", screen);

        Play.Do("press Start");
        Assert.Equal("BattlePrototype", Play.Scene);
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Play.Run("StartMenu", "wait 0.1");
        // Game.Do returns false once the run has quit.
        Assert.False(Game.Do("press Quit"));
        Assert.True(Host.quit);
    }

    [Fact]
    public void UnknownCommandsAndNamesPrintOneLineAndChangeNothing()
    {
        Play.Run("StartMenu", "wait 0.1");
        string said = Play.Do("press Nope", "dance", "key Q", "wait soon", "load Nowhere");
        // Each of the five bad commands prints one line, and the scene stays put.
        Assert.Equal(5, said.Trim().Split('\n').Length);
        Assert.Equal("StartMenu", Play.Scene);
    }
}
