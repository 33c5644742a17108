/*
 * Drives the battle scenes through Play. Each test seeds the PlayerPrefs a battle reads, runs the
 * scene for a frame, picks a character with Choose and stops the moving marker with StopAt. It
 * then asserts on texts, bars, child icons, sounds and the scene that follows. Choose pins both
 * the enemy met and the skill roll, so every outcome is fixed except where a test retries.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Fetches a component from the BattleSystemController object, which carries both the spawn and
    /// skill scripts these tests adjust.
    /// </summary>
    static T System<T>()
    {
        return Play.Get<T>("BattleSystemController");
    }

    static string Text(string name)
    {
        return Play.Get<Text>(name).text;
    }

    static string Child(string holder)
    {
        Transform t = GameObject.Find(holder).transform;
        // Gives the first child's name, or null when the holder is empty, so a cleared icon or bar
        // slot reads as null.
        return t.childCount > 0 ? t.GetChild(0).gameObject.name : null;
    }

    /// <summary>
    /// The values go into PlayerPrefs before the run because the scene reads them as it starts;
    /// "wait 0.02" is exactly one frame, as Time.deltaTime is fixed at 0.02.
    /// </summary>
    static string Start(string scene = "AnimBattleProto", int hp = 500, int potions = 1, int count = 0, int boss = 0)
    {
        PlayerPrefs.SetInt("PlayerHP", hp);
        PlayerPrefs.SetInt("Potion", potions);
        PlayerPrefs.SetInt("BattleCount", count);
        PlayerPrefs.SetInt("BossBattle", boss);
        return Play.Run(scene, "wait 0.02");
    }

    // Picks a character against one enemy choice (0 rock, 1 paper, 2 scissors), the skill's roll in range or not.
    static string Choose(string character, int enemy, bool inRange = false)
    {
        // The choice test expects a met slot to read 50 afterwards, so writing 50 into every slot
        // but the first leaves slot 0 as the only enemy left to meet.
        List<int> party = System<SpawnController>().EnemyParty;
        for (int i = 0; i < party.Count; i++)
        {
            party[i] = i == 0 ? enemy : 50;
        }
        string said = Play.Do("press " + character);
        // Set after the press so it replaces whatever the press stored.
        System<SkillsScript>().winRange = inRange;
        return said;
    }

    [Fact]
    public void LeadInCountsDownThenOpensTheBattle()
    {
        // After 1 s of frames the countdown reads 2.02; the scene still stands at 2.9 s and has
        // switched by 3.1 s, so the change lands between the two.
        Play.Run("BattlePrototype", "wait 1");
        Assert.Null(GameObject.Find("RPSPanel"));
        Assert.Equal("2.02", Play.Get<TMP_Text>("Countdown").text);
        Play.Do("wait 1.9");
        Assert.Equal("BattlePrototype", Play.Scene);
        Play.Do("wait 0.2");
        Assert.Equal("AnimBattleProto", Play.Scene);
    }

    [Theory]
    [InlineData("AnimBattleProto", 0, "150", "cave", 5, "battle start quip")]
    [InlineData("AnimBossBattleProto", 1, "300", "boss hall", 7, "boss intro")]
    public void BattleStartsFromPlayerPrefsWithASortedParty(string scene, int boss, string enemyHP, string background, int size, string quip)
    {
        string said = Start(scene, hp: 420, potions: 2, count: 1, boss: boss);
        Assert.Contains("sound: " + quip, said);
        Assert.Equal("420", Text("PlayerHP"));
        Assert.Equal(enemyHP, Text("EnemyHP"));
        Assert.Equal("2", Text("PotionCount"));
        Assert.Equal(background, Play.Get<SpriteRenderer>("Background").sprite.name);
        List<int> party = System<SpawnController>().EnemyParty;
        Assert.Equal(size, party.Count);
        // The party must be sorted ascending and, through Distinct, hold each of 0, 1 and 2 at
        // least once.
        Assert.Equal(party.OrderBy(p => p), party);
        Assert.Equal(new[] { 0, 1, 2 }, party.Distinct());
        string[] kinds = { "Rock", "Paper", "Scissors" };
        string row = boss == 1 ? "BossPos" : "Pos";
        for (int i = 0; i < size; i++)
        {
            Assert.Equal(kinds[party[i]] + "Enemy(Clone)", Child(row + (i + 1)));
            // Field sprites cycle through five slots, so for seven boss enemies i = 5 and 6 reuse
            // FieldEnemy1 and 2; that is harmless because boss fields must stay null.
            Sprite field = Play.Get<SpriteRenderer>("FieldEnemy" + (i % 5 + 1)).sprite;
            Assert.Equal(boss == 0 ? kinds[party[i]].ToLower() + " field enemy" : null, field?.name);
        }

        // A second spawn takes the first party away from the same places.
        System<SpawnController>().SpawnButtonFunction();
        // Each slot must hold exactly one clone of the listed kind, so the first spawn's clones
        // are removed, not left beside the new ones.
        for (int i = 0; i < size; i++)
        {
            Assert.Equal(1, GameObject.Find(row + (i + 1)).transform.childCount);
            Assert.Equal(kinds[party[i]] + "Enemy(Clone)", Child(row + (i + 1)));
        }
    }

    [Theory]
    [InlineData("Warrior", 2, "Win!", "WinBar", 1f)]
    [InlineData("Mage", 1, "Draw", "DrawBar", 1.25f)]
    [InlineData("Archer", 0, "Lose.", "LoseBar", 1.5f)]
    public void AChoiceMeetsAnUnusedEnemyAndSetsTheMarker(string character, int enemy, string result, string bar, float speed)
    {
        Start();
        Play.Do("click");
        Assert.Equal("500", Text("PlayerHP"));
        Assert.Equal("150", Text("EnemyHP"));
        // Warrior against scissors wins, Mage against paper draws and Archer against rock loses;
        // the marker speed rises with the outcome: 1, 1.25, then 1.5.
        Choose(character, enemy);
        Assert.Equal(result, Play.Get<TMP_Text>("Result").text);
        Assert.Equal(character + "Icon(Clone)", Child("PlayerChoice"));
        Assert.Equal(new[] { "Rock", "Paper", "Scissors" }[enemy] + "Icon(Clone)", Child("EnemyChoice"));
        Assert.Equal(bar + "(Clone)", Child("FocusBar"));
        Assert.Equal(speed, Play.Get<Animator>("Marker").speed);
        Assert.Null(GameObject.Find("ChoicePanel"));
        Assert.Equal(50, System<SpawnController>().EnemyParty[0]);
        Assert.Equal(new Color(1f, 0f, 0f, 0.25f), GameObject.Find("Pos1").transform.GetChild(0).GetComponent<Renderer>().material.color);
    }

    [Theory]
    [InlineData(0.1f, 0.45f, "RED", "50", "500", 1)]
    [InlineData(0.6f, 0.95f, "YELLOW", "100", "450", 1)]
    [InlineData(1.1f, 1.9f, "GREEN", "150", "400", 1)]
    [InlineData(-0.05f, 0.05f, "BLUE", "50", "500", 2)]
    public void WhereTheMarkerStopsDecidesTheDamage(float low, float high, string zone, string enemyHP, string playerHP, int potions)
    {
        Start();
        // Archer against paper always wins, so only the stop zone varies. RED takes 100 from the
        // enemy (150 to 50) and YELLOW takes 50 from each side. GREEN takes 100 from the player
        // with a hurt sound, and BLUE deals nothing but adds a potion (1 to 2).
        Choose("Archer", 1);
        string said = Play.StopAt(low, high);
        Assert.Contains(zone, said);
        Assert.Equal(zone == "GREEN", said.Contains("sound: hurt"));
        Assert.Equal(enemyHP, Text("EnemyHP"));
        Assert.Equal(playerHP, Text("PlayerHP"));
        Assert.Equal(potions.ToString(), Text("PotionCount"));
        // The icons are still up at 1.2 s and gone by 1.3 s, when the choice panel returns.
        Play.Do("wait 1.2");
        Assert.Equal("ArcherIcon(Clone)", Child("PlayerChoice"));
        Play.Do("wait 0.1");
        Assert.Null(Child("PlayerChoice"));
        Assert.Null(Child("FocusBar"));
        Assert.NotNull(GameObject.Find("ChoicePanel"));
        Assert.Equal("AnimBattleProto", Play.Scene);
    }

    [Theory]
    [InlineData("AnimBattleProto", 0, 500, 0.1f, 0.45f, 2, "NormalVictoryScene")]
    [InlineData("AnimBattleProto", 0, 100, 1.1f, 1.9f, 1, "BossLoseScene")]
    [InlineData("AnimBattleProto", 0, 500, 1.1f, 1.9f, 3, "NormalVictoryScene")]
    [InlineData("AnimBattleProto", 0, 400, 1.1f, 1.9f, 3, "BossLoseScene")]
    [InlineData("AnimBossBattleProto", 1, 500, 0.1f, 0.45f, 3, "StaffRoll")]
    [InlineData("AnimBossBattleProto", 1, 500, 0.6f, 0.95f, 5, "BossLoseScene")]
    public void TheBattleEndsByItsDecision(string scene, int boss, int hp, float low, float high, int rounds, string end)
    {
        // By the zone values, two REDs take 200 from a 150 enemy, and one GREEN takes a 100 player
        // to 0. Three GREENs leave the player at 200 or 100 against an untouched 150, and those
        // two rows end differently. Three boss REDs take 300 to 0, while five YELLOWs leave the
        // boss at 50 and the player at 250 and still lose.
        Start(scene, hp: hp, boss: boss);
        for (int round = 1; round <= rounds; round++)
        {
            Assert.Equal(scene, Play.Scene);
            Choose("Archer", 1);
            Play.StopAt(low, high);
            Play.Do("wait 1.3");
        }
        Assert.Equal(end, Play.Scene);
    }

    [Fact]
    public void MageSkillTakesNoDamageOnYellowOrGreen()
    {
        Start();
        // Mage (paper) beats rock, and with the skill forced, a YELLOW stop takes 50 from the
        // enemy after the 2 s cut-in and nothing from the player.
        Choose("Mage", 0, inRange: true);
        string said = Play.StopAt(0.6f, 0.95f);
        Assert.Contains("sound: mage skill quip", said);
        Assert.NotNull(GameObject.Find("SkillCutIn"));
        Play.Do("wait 2");
        Assert.Equal("100", Text("EnemyHP"));
        Assert.Equal("500", Text("PlayerHP"));
        // This round keeps its icons until between 3.4 and 3.6 s after the stop, longer than a
        // plain round's 1.3 s.
        Play.Do("wait 1.4");
        Assert.NotNull(Child("PlayerChoice"));
        Play.Do("wait 0.2");
        Assert.Null(Child("PlayerChoice"));

        Choose("Mage", 0, inRange: true);
        Play.StopAt(1.1f, 1.9f);
        Play.Do("wait 2.1");
        Assert.Equal("500", Text("PlayerHP"));
    }

    [Fact]
    public void ArcherSkillAddsFiftyAfterItsCutInForThatRoundOnly()
    {
        Start("AnimBossBattleProto", boss: 1);
        // With the skill, a RED stop against the 300 boss changes nothing at once; after the 2 s
        // cut-in the enemy has lost 150, the usual 100 plus 50.
        Choose("Archer", 1, inRange: true);
        string said = Play.StopAt(0.1f, 0.45f);
        Assert.Contains("sound: archer skill quip", said);
        Assert.Contains("sound: bowstring", said);
        Assert.NotNull(GameObject.Find("SkillCutIn"));
        Assert.Equal("300", Text("EnemyHP"));
        Play.Do("wait 2");
        Assert.Equal("150", Text("EnemyHP"));
        Play.Do("wait 1.6");

        Choose("Mage", 0);
        Play.StopAt(0.1f, 0.45f);
        // A plain RED next round takes only 100 (150 to 50), so the bonus lasted one round.
        Assert.Equal("50", Text("EnemyHP"));
    }

    [Fact]
    public void WarriorGetsASecondStopOnGreenOnceARound()
    {
        string said = "";
        // With winRange left false, the warrior skill comes up on only some runs, so fresh battles
        // are retried up to 40 times until its quip is heard.
        for (int tries = 0; tries < 40 && !said.Contains("warrior skill quip"); tries++)
        {
            Start();
            Choose("Warrior", 2);
            said = Play.StopAt(1.1f, 1.9f);
        }
        Assert.Contains("sound: warrior skill quip", said);
        // The skill's first GREEN stop costs nothing and leaves the marker at speed 1; the second
        // costs the usual 100 and stops it.
        Assert.Equal("500", Text("PlayerHP"));
        Assert.Equal(1f, Play.Get<Animator>("Marker").speed);

        Play.StopAt(1.1f, 1.9f);
        Assert.Equal("400", Text("PlayerHP"));
        Assert.Equal(0f, Play.Get<Animator>("Marker").speed);

        // The round is over: a click on the next choice panel deals nothing.
        Play.Do("wait 2.5", "click");
        Assert.Equal("400", Text("PlayerHP"));
    }

    // Each heal follows a real hit, and the next hit (a loss, then a draw) counts from the healed HP.
    [Fact]
    public void PotionHealsUpTo500OnceEachAndTheNextHitCountsFromTheHeal()
    {
        Start("AnimBossBattleProto", potions: 2, boss: 1);
        // At full HP the press uses no potion, so the saved count stays 2.
        Play.Do("press Potion");
        Assert.Equal(2, PlayerPrefs.GetInt("Potion"));
        Choose("Archer", 1);
        Play.StopAt(1.1f, 1.9f);
        // The heal is capped at 500: here 400 rises only to 500, while a later 300 rises by 150 to
        // 450.
        Play.Do("press Potion", "wait 1.3");
        Assert.Equal("500", Text("PlayerHP"));
        Assert.Equal("1", Text("PotionCount"));

        Choose("Archer", 1);
        Play.StopAt(1.1f, 1.9f);
        Assert.Equal("400", Text("PlayerHP"));
        Assert.Equal(400, PlayerPrefs.GetInt("PlayerHP"));
        Play.Do("wait 1.3");
        Choose("Archer", 1);
        Play.StopAt(1.1f, 1.9f);
        Play.Do("press Potion", "wait 1.3");
        Assert.Equal("450", Text("PlayerHP"));
        Assert.Equal("0", Text("PotionCount"));

        Choose("Archer", 1);
        Play.StopAt(0.6f, 0.95f);
        // 450 less a YELLOW's 50 gives 400, counted from the healed value; with no potions left,
        // the press changes nothing.
        Assert.Equal("400", Text("PlayerHP"));
        Play.Do("press Potion");
        Assert.Equal(400, PlayerPrefs.GetInt("PlayerHP"));
    }

    [Fact]
    public void HPBarsFollowWithThresholdColoursAndATrailingGreyBar()
    {
        // The player's 200 shows yellow and the enemy's 150 green; the player's 100 then turns
        // red, and the enemy's 50 turns yellow.
        Start(hp: 200);
        Assert.Equal(Color.yellow, Play.Get<Image>("PlayerHPBar").color);
        Assert.Equal(Color.green, Play.Get<Image>("EnemyHPBar").color);
        Choose("Archer", 1);
        Play.StopAt(1.1f, 1.9f);
        Play.Do("wait 0.04");
        Assert.Equal(100f, Play.Get<Slider>("PlayerHPBar").value);
        Assert.Equal(Color.red, Play.Get<Image>("PlayerHPBar").color);
        // Right after the hit the grey bar keeps the old 200, then falls into 100..199 within 1.1
        // s, trailing the HP bar.
        Assert.Equal(200f, Play.Get<Slider>("PlayerGreyHPBar").value);
        Play.Do("wait 1.1");
        Assert.InRange(Play.Get<Slider>("PlayerGreyHPBar").value, 100f, 199f);

        Play.Do("wait 0.2");
        Choose("Archer", 1);
        Play.StopAt(0.1f, 0.45f);
        Play.Do("wait 0.04");
        Assert.Equal(50f, Play.Get<Slider>("EnemyHPBar").value);
        Assert.Equal(Color.yellow, Play.Get<Image>("EnemyHPBar").color);

        // A heal raises the grey bar with the HP bar, even while it still runs down.
        Play.Do("wait 1.3", "press Potion", "wait 4.5");
        // 100 plus the 150 heal gives 250 on both bars.
        Assert.Equal(250f, Play.Get<Slider>("PlayerHPBar").value);
        Assert.Equal(250f, Play.Get<Slider>("PlayerGreyHPBar").value);
    }
}
