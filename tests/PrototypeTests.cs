/*
 * Runs each prototype scene for a set time through Play, clicks or presses keys, and checks the
 * marker's x, the Animator speed, bars, timer texts and printed lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PrototypeTests
{
    static float MarkerX
    {
        get { return GameObject.Find("Marker").transform.position.x; }
    }

    [Theory]
    [InlineData("WIN N", "RED")]
    [InlineData("WIN W", "BLUE")]
    public void WinMarkersJudgeTheStopByX(string scene, string colour)
    {
        // A reload puts the marker at x = -2, so reaching -0.08 after 0.48 s means 1.92 units in
        // 24 frames, 4 units a second; the same stop judges RED in one scene and BLUE in the
        // other.
        Play.Run(scene, "wait 0.48");
        Assert.Equal(-0.08f, MarkerX, 3);
        string said = Play.Do("click");
        // Carriage returns are dropped so the two printed lines compare alike on any platform.
        Assert.Equal(colour + "\n" + (colour == "BLUE" ? 1 : 0) + "\n", said.Replace("\r", ""));
        Assert.Equal(0f, Play.Get<Animator>("Marker").speed);
    }

    [Fact]
    public void WinNResetReloadsTheScene()
    {
        Play.Run("WIN N", "wait 0.5", "click");
        Play.Do("press Reset");
        Assert.Equal(1f, Play.Get<Animator>("Marker").speed);
        Assert.Equal(-2f, MarkerX);
    }

    [Fact]
    public void MarkerMatomeJudgesAnAdvantageStopByTheWinRanges()
    {
        Play.Run("MarkerMatome", "wait 0.3");
        Assert.Contains("YELLOW", Play.Do("click"));
        Assert.Equal("YELLOW", Play.Get<MarkerMatome>("Marker").result);
    }

    [Fact]
    public void FocusTestCountsDownAndJudgesByTheZonesThatHoldTheMarker()
    {
        // The timer reads 3.100 in white at 0.9 s and is yellow by 1.1 s; the second run shows
        // that when it runs out, the marker stops by itself and a result prints with no click.
        string said = Play.Run("FocusTest", "wait 0.9");
        Assert.Contains("Red", said);
        Assert.Equal("3.100", Play.Get<Text>("FocusTimer").text);
        Assert.Equal(Color.white, Play.Get<Image>("FocusTimerImage").color);
        Play.Do("wait 0.2");
        Assert.Equal(Color.yellow, Play.Get<Image>("FocusTimerImage").color);
        Assert.Equal("Yellow", Play.Do("wait 0.26", "click").Trim());
        Assert.Equal(0f, Play.Get<Animator>("Marker").speed);
        Play.Do("rclick");
        Assert.Equal(1f, Play.Get<Animator>("Marker").speed);

        Play.Run("FocusTest", "wait 3.02");
        Assert.Equal(Color.red, Play.Get<Image>("FocusTimerImage").color);
        said = Play.Do("wait 1");
        Assert.Equal("0.000", Play.Get<Text>("FocusTimer").text);
        Assert.Equal(0f, Play.Get<Animator>("Marker").speed);
        Assert.Contains("Green", said);
    }

    [Fact]
    public void PlayerKeysTakeAndGiveHPWithinZeroTo500()
    {
        // One frame after D and Space the bar reads 350, and two H presses reach 500, which later
        // presses keep as the ceiling.
        Play.Run("FocusTest", "wait 0.1", "key D", "key Space", "wait 0.02");
        Assert.Equal(350f, Play.Get<Slider>("PlayerHPBar").value);
        Assert.Equal(Color.yellow, Play.Get<Image>("PlayerHPFill").color);
        Play.Do("key H", "key H");
        Assert.Equal(500f, Play.Get<Slider>("PlayerHPBar").value);
        Play.Do("key Space", "key Space", "key Space", "key Space", "key Space", "key Space", "key H", "wait 0.02");
        Assert.Equal(150f, Play.Get<Slider>("PlayerHPBar").value);
        Play.Do("key Space", "key D", "wait 0.02");
        Assert.Equal(Color.red, Play.Get<Image>("PlayerHPFill").color);
    }

    [Theory]
    [InlineData(1.1f, 1.9f, "150", "400")]
    [InlineData(0.6f, 0.95f, "100", "450")]
    [InlineData(0.1f, 0.45f, "50", "500")]
    public void KaiBattleDamageFollowsHowManyZonesHoldTheMarker(float low, float high, string enemyHP, string playerHP)
    {
        // Enemy 150 and player 500 before the stop: GREEN leaves 150/400, YELLOW 100/450, RED
        // 50/500.
        PlayerPrefs.SetInt("PlayerHP", 500);
        Play.Run("KaiBattle", "wait 0.02", "click");
        Assert.Equal("150", Play.Get<Text>("EnemyHP").text);
        Play.Do("press Archer");
        Play.Get<SkillsScript>("BattleSystemController").winRange = false;
        Play.StopAt(low, high);
        Assert.Equal(enemyHP, Play.Get<Text>("EnemyHP").text);
        Assert.Equal(playerHP, Play.Get<Text>("PlayerHP").text);
    }

    [Fact]
    public void StartMenuBannerIsSkewedByTwentyAlongX()
    {
        string screen = Play.Run("StartMenu", "show");
        // Unskewed, the corners are ±150 by ±30; the corners at y = -30 shift 20 left and those at
        // y = 30 shift 20 right.
        Assert.Contains("Banner: corners (-170, -30) (-130, 30) (170, 30) (130, -30)", screen);
    }
}
