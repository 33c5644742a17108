/*
 * Walks the screens outside battle: character info, title music, victory, defeat and the staff
 * roll. Each test seeds PlayerPrefs where a screen depends on them, runs it through Play, presses
 * named buttons, and checks the active scene, found objects, texts and printed sounds.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    static string Tmp(string name)
    {
        return Play.Get<TMP_Text>(name).text;
    }

    [Fact]
    public void CharacterInfoStepsThroughThreeCharactersAndSkills()
    {
        // Left from Warrior gives Archer, two Rights reach Mage, and two more reach Warrior, so
        // the three cycle Warrior, Mage, Archer and wrap at both ends.
        Play.Run("StartMenu", "wait 0.1", "press CharacterInfo");
        Assert.Equal("CharacterInfo", Play.Scene);
        Assert.Equal("Warrior", Tmp("CharName"));
        Play.Do("press Left");
        Assert.Equal("archer", Play.Get<Image>("Portrait").sprite.name);
        Assert.Equal(new Vector2(240, 320), ((RectTransform)GameObject.Find("Portrait").transform).sizeDelta);
        Assert.Equal("Archer", Tmp("CharName"));
        Assert.Equal("Scissors", Tmp("CharJob"));
        Play.Do("press Right", "press Right");
        Assert.Equal("Mage", Tmp("CharName"));
        Play.Do("press Right", "press Right");
        Assert.Equal("Warrior", Tmp("CharName"));

        Play.Do("press Wizard");
        Assert.Equal("wizard skill", Play.Get<Image>("SkillIcon").sprite.name);
        Assert.Equal(new Color(0.0f, 0.4f, 1.0f, 1.0f), Play.Get<Image>("SkillPanel").color);
        Assert.Equal("闇への誘い", Tmp("SkillName"));
        Play.Do("press Archer");
        Assert.Equal("神罰の矢", Tmp("SkillName"));
        Play.Do("press Sworder");
        Assert.Equal("sworder skill", Play.Get<Image>("SkillIcon").sprite.name);

        Play.Do("press Back");
        Assert.Equal("StartMenu", Play.Scene);
    }

    [Fact]
    public void TitleMusicLivesOnAsOneCopyUntilABattleStarts()
    {
        // The music must survive three trips to the info screen as the very same object and be
        // gone once the battle loads 3.1 s after Start.
        Play.Run("StartMenu", "wait 0.1");
        GameObject music = GameObject.FindWithTag("GameMusic");
        for (int i = 0; i < 3; i++)
        {
            Play.Do("press CharacterInfo", "press Back");
        }
        Assert.Same(music, GameObject.FindGameObjectsWithTag("GameMusic").Single());
        Play.Do("press Start", "wait 3.1");
        Assert.Equal("AnimBattleProto", Play.Scene);
        Assert.Empty(GameObject.FindGameObjectsWithTag("GameMusic"));
    }

    [Fact]
    public void EarlyVictoryShowsAPoseWithItsQuipAndLeadsToTheNextBattle()
    {
        PlayerPrefs.SetInt("BattleCount", 0);
        Play.Run("NormalVictoryScene", "wait 0.02");
        string[] poses = { "WarriorPose", "MagePose", "ArcherPose" };
        // The pose is random, so its index picks the expected quip, and only one of the three show
        // lines may appear.
        int pose = System.Array.FindIndex(poses, p => GameObject.Find(p) != null);
        Assert.InRange(pose, 0, 2);
        Assert.Null(GameObject.Find("BossCutIn"));
        string said = Play.Do("wait 1", "show");
        Assert.Contains("sound: " + new[] { "warrior", "mage", "archer" }[pose] + " win quip", said);
        Assert.Single(new[] { "Aiku: at (-3, 0), speed 1 aiku", "Wizard: speed 1 wizard", "ArcherWin: at (3, 0), speed 1 Archer" }, said.Contains);
        Play.Do("wait 2");
        // By 3 s the side texts sit mirrored beyond x = 5, and by 4 s they have stopped.
        float right = GameObject.Find("RightText").transform.position.x;
        Assert.True(right > 5f && GameObject.Find("LeftText").transform.position.x == -right);
        Play.Do("wait 1");
        Assert.Equal(right, GameObject.Find("RightText").transform.position.x);

        Play.Do("press NextBattle");
        Assert.Equal(1, PlayerPrefs.GetInt("BattleCount"));
        Assert.Equal("AnimBattleProto", Play.Scene);
    }

    [Fact]
    public void ThirdVictoryShowsTheBossCutInAndLeadsToTheBoss()
    {
        // A count of 2 gives the boss cut-in and no pose, and its button sets BossBattle to 1.
        PlayerPrefs.SetInt("BattleCount", 2);
        PlayerPrefs.SetInt("BossBattle", 0);
        Play.Run("NormalVictoryScene", "wait 0.02");
        Assert.DoesNotContain(new[] { "WarriorPose", "MagePose", "ArcherPose" }, p => GameObject.Find(p) != null);
        Assert.NotNull(GameObject.Find("BossCutIn"));
        Play.Do("press BossBattle");
        Assert.Equal(1, PlayerPrefs.GetInt("BossBattle"));
        Assert.Equal("AnimBossBattleProto", Play.Scene);
    }

    [Fact]
    public void DefeatReturnsToTheTitleAtOnceOrAfterTheFade()
    {
        Play.Run("BossLoseScene", "press MainMenu");
        Assert.Equal("StartMenu", Play.Scene);
        // Quit here fades rather than ending the run: at 0.9 s the fade is up and the scene
        // unchanged, and by 1.1 s the title is back.
        Play.Run("BossLoseScene", "press Quit", "wait 0.9");
        Assert.NotNull(GameObject.Find("FadeOut"));
        Assert.Equal("BossLoseScene", Play.Scene);
        Play.Do("wait 0.2");
        Assert.Equal("StartMenu", Play.Scene);
    }

    [Fact]
    public void StaffRollRisesToItsEndThenReturnsToTheTitle()
    {
        // The credits sit between 10 and 20 at 3 s and within 30..30.1 at 7 s, and the title loads
        // by 8.1 s; a click at 0.1 s skips straight there.
        Play.Run("StaffRoll", "wait 3");
        float y = GameObject.Find("Credits").transform.position.y;
        Assert.InRange(y, 10f, 20f);
        Play.Do("wait 4");
        Assert.InRange(GameObject.Find("Credits").transform.position.y, 30f, 30.1f);
        Play.Do("wait 1.1");
        Assert.Equal("StartMenu", Play.Scene);

        Play.Run("StaffRoll", "wait 0.1", "click");
        Assert.Equal("StartMenu", Play.Scene);
    }
}
