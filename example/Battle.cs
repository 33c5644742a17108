// The battle scenes: the lead-in, the normal and boss battles from one builder, and the marker clip.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BattlePrototype()
    {
        TextMeshProUGUI countdown = Label<TextMeshProUGUI>("Countdown", "");
        GameObject toGame = Hidden<MainToGame>("ToBattle");
        CountdownTimer timer = countdown.gameObject.AddComponent<CountdownTimer>();
        timer.cdText = countdown;
        // resultText goes through Set, which reaches a field by reflection whatever its access,
        // while cdText and timer are assigned directly.
        Set(timer, "resultText", toGame);
        // The label is hidden only after its timer is wired; Host.Load wakes only objects still
        // active once the builder returns, so CountdownTimer's Awake and OnEnable wait until the
        // label is shown again.
        countdown.gameObject.SetActive(false);
        RPSUIController ui = Picture("RPSPanel", "rps panel").gameObject.AddComponent<RPSUIController>();
        ui.timer = countdown;
        // A zero-length timeline that starts active: once the scene loads it waits zero seconds,
        // calls ShowTimer once, then hides itself.
        Timeline("StartTimeline", 0f, ui.ShowTimer);
    }

    // The marker clip: x goes -2 -> 2 -> -2 and on, 4 units a second at speed 1.
    static Vector3 MarkerClip(float time)
    {
        // Time folds into a two-second cycle: at time 2.5, t is 0.5 and x is -2 + 2 = 0; at time
        // 1.5 the falling branch gives 6 - 6 = 0.
        float t = time % 2f;
        // Both branches give 2 at t = 1, and the falling branch reaches -2 at t = 2 where the
        // rising one starts, so x never jumps between the halves.
        return new Vector3(t < 1f ? -2f + 4f * t : 6f - 4f * t, 0f);
    }

    static GameObject Marker()
    {
        // Starting at x -2 matches MarkerClip(0), the clip's first value.
        GameObject marker = Obj("Marker", -2, 0);
        marker.AddComponent<Animator>().clip = MarkerClip;
        return marker;
    }

    static void WinN()
    {
        Marker().AddComponent<WINMarker_N>();
        // The Reset button calls ResetButton on a ButtonController that sits on its own object,
        // made inline.
        Btn("Reset", Obj("ButtonController").AddComponent<ButtonController>().ResetButton);
    }

    static void MarkerMatome()
    {
        // The label starts at (0, 1) with the text Advantage! before MarkerMatome takes it as
        // resultText.
        TextMeshProUGUI result = Label<TextMeshProUGUI>("ResultText", "Advantage!", 0, 1);
        Marker().AddComponent<MarkerMatome>().resultText = result;
    }

    static void FocusTest()
    {
        // The zones are built first, all centred at the origin, so the marker and the
        // CollisionCheck object below are placed against them.
        Zones();
        GameObject marker = Marker();
        FocusCollisionCheck focus = marker.AddComponent<FocusCollisionCheck>();
        Set(focus, "timer", Label<Text>("FocusTimer", "", 0, 2));
        // The focus timer bar has a maximum of 1 and starts full, at y 2.5; timer and timerUI go
        // through Set while the image is assigned directly.
        Set(focus, "timerUI", Bar("FocusTimerBar", 1, 2.5f));
        focus.timerimage = Picture("FocusTimerImage", "timer", 0, 3);
        // At x 0.3 this object lies inside Green, Yellow and Red, whose half-widths are 2, 1 and
        // 0.5, but outside Blue's 0.06.
        Obj("CollisionCheck", 0.3f, 0).AddComponent<CollisionCheck>();
        Player player = Obj("Player", -4, -3).AddComponent<Player>();
        // The player's HP bar runs to 500 and starts full; its fill picture sits just below at y
        // -3.2, and the timer bar and image at y -4 and -4.2.
        player.slider = Bar("PlayerHPBar", 500, -3);
        Set(player, "hpImage", Picture("PlayerHPFill", "hp fill", 0, -3.2f));
        Set(player, "timerUI", Bar("PlayerTimerBar", 1, -4));
        player.timerimage = Picture("PlayerTimerImage", "timer", 0, -4.2f);
    }

    static AudioScript Sound()
    {
        // AudioScript and the AudioSource it is given share one SoundController object; each quip
        // pool gets numbered clips from Clips, and each single cue one named clip.
        GameObject sound = Obj("SoundController");
        AudioScript audio = sound.AddComponent<AudioScript>();
        audio.audSource = sound.AddComponent<AudioSource>();
        audio.warriorAttackQuips = Clips("warrior attack quip", 3);
        audio.archerAttackQuips = Clips("archer attack quip", 3);
        audio.bossAttackQuips = Clips("boss attack quip", 1);
        audio.warriorSkillQuips = Clips("warrior skill quip", 2);
        audio.archerSkillQuips = Clips("archer skill quip", 2);
        audio.mageSkillQuips = Clips("mage skill quip", 2);
        audio.playerStartQuips = Clips("battle start quip", 2);
        audio.bossStartQuip = new AudioClip("boss intro");
        audio.warriorWinQuip = new AudioClip("warrior win quip");
        audio.archerWinQuip = new AudioClip("archer win quip");
        audio.mageWinQuip = new AudioClip("mage win quip");
        audio.bossWinQuip = new AudioClip("boss win quip");
        audio.playerHurtSFX = Clips("hurt", 3);
        audio.bossHurtSFX = new AudioClip("boss hurt");
        audio.archerBowstringSFX = new AudioClip("bowstring");
        audio.bossAttackSFX = Clips("boss attack", 1);
        return audio;
    }

    static AudioClip[] Clips(string name, int count)
    {
        // Numbers from 1, so Clips("hurt", 3) gives hurt 1, hurt 2 and hurt 3; a count of 0 gives
        // an empty array and a negative count makes Enumerable.Range throw
        // ArgumentOutOfRangeException.
        return Enumerable.Range(1, count).Select(i => new AudioClip(name + " " + i)).ToArray();
    }

    static GameObject Prefab<T>(string name, string sprite) where T : Component, new()
    {
        // Host.Prefab takes the object out of Host's object list, so it is never shown or updated
        // and serves only as a template.
        GameObject prefab = Host.Prefab(name);
        T c = prefab.AddComponent<T>();
        // T must have a field named sprite, or Set finds none and throws; SpriteRenderer and Image
        // are the types used here, each with a 64 by 64 sprite.
        Set(c, "sprite", new Sprite(sprite, 64, 64));
        return prefab;
    }

    static Slider Bar(string name, float max, float y)
    {
        Slider bar = Obj(name, 0, y).AddComponent<Slider>();
        // maxValue goes before value: Unity's Slider clamps value to its current range, whose
        // default maximum is 1, so the other order would leave a 500 bar at 1.
        bar.maxValue = max;
        bar.value = max;
        return bar;
    }

    // One builder for both battles; kai puts JudgmentMarker_kai and the zones in place of JudgmentMarker.
    static void Battle(bool boss, bool kai)
    {
        AudioScript audio = Sound();

        GameObject background = Obj("Background");
        BackgroundController backgroundController = background.AddComponent<BackgroundController>();
        backgroundController.spriteRenderer = background.AddComponent<SpriteRenderer>();
        backgroundController.backgrounds = new[] { "forest", "cave", "castle", "boss hall" }.Select(n => new Sprite(n, 1920, 1080)).ToArray();

        // Field enemies sit at x = 2i - 6, so -4, -2, 0, 2 and 4 along y 4; the Pos slots share
        // those x values at y 2.
        List<GameObject> field = Enumerable.Range(1, 5).Select(i => Obj("FieldEnemy" + i, 2f * i - 6f, 4f)).ToList();
        field.ForEach(f => f.AddComponent<SpriteRenderer>());
        Transform[] pos = Enumerable.Range(1, 5).Select(i => Obj("Pos" + i, 2f * i - 6f, 2f).transform).ToArray();
        // Seven boss slots at x = 1.5i - 6 run from -4.5 to 4.5 in steps of 1.5, on the same row
        // as the normal slots.
        Transform[] bossPos = Enumerable.Range(1, 7).Select(i => Obj("BossPos" + i, 1.5f * i - 6f, 2f).transform).ToArray();

        Text playerHP = Label<Text>("PlayerHP", "", -4, -4);
        Text enemyHP = Label<Text>("EnemyHP", "", 4, 4);
        TextMeshProUGUI resultText = Label<TextMeshProUGUI>("Result", "", 0, 1);
        Transform playerIcon = Obj("PlayerChoice", -2, 0.5f).transform;
        Transform enemyIcon = Obj("EnemyChoice", 2, 0.5f).transform;
        Transform focusBar = Obj("FocusBar", 0, -1).transform;
        // The effect timelines start hidden with no calls: each time one is shown it stays up for
        // one second, then hides itself, ready to be shown again.
        GameObject swordFX = Timeline("SwordFX", 1f, null, false);
        GameObject arrowFX = Timeline("ArrowFX", 1f, null, false);
        List<GameObject> magicFX = Enumerable.Range(1, 3).Select(i => Timeline("MagicFX" + i, 1f, null, false)).ToList();
        GameObject cutIn = Timeline("SkillCutIn", 1f, null, false);

        // All four battle controllers share this one object.
        GameObject system = Obj("BattleSystemController");
        SpawnController spawn = system.AddComponent<SpawnController>();
        // Field names given to Set must match the scripts' fields exactly; a name that is not
        // found makes Set throw while the scene is built.
        Set(spawn, "rockPrefab", Prefab<SpriteRenderer>("RockEnemy", "rock enemy"));
        Set(spawn, "paperPrefab", Prefab<SpriteRenderer>("PaperEnemy", "paper enemy"));
        Set(spawn, "scissorsPrefab", Prefab<SpriteRenderer>("ScissorsEnemy", "scissors enemy"));
        Set(spawn, "rockEnemySprite", new Sprite("rock field enemy", 64, 64));
        Set(spawn, "paperEnemySprite", new Sprite("paper field enemy", 64, 64));
        Set(spawn, "scissorsEnemySprite", new Sprite("scissors field enemy", 64, 64));
        Set(spawn, "enemyFieldParty", field);
        Set(spawn, "pos", pos);
        Set(spawn, "bossPos", bossPos);
        RPSController rps = system.AddComponent<RPSController>();
        rps.resultText = resultText;
        Set(rps, "playerChoiceIcon", playerIcon);
        Set(rps, "enemyChoiceIcon", enemyIcon);
        Set(rps, "focusBar", focusBar);
        Set(rps, "rockEnemyPrefab", Prefab<Image>("RockIcon", "rock icon"));
        Set(rps, "paperEnemyPrefab", Prefab<Image>("PaperIcon", "paper icon"));
        Set(rps, "scissorsEnemyPrefab", Prefab<Image>("ScissorsIcon", "scissors icon"));
        Set(rps, "playerSoldierPrefab", Prefab<Image>("WarriorIcon", "warrior icon"));
        Set(rps, "playerMagePrefab", Prefab<Image>("MageIcon", "mage icon"));
        Set(rps, "playerArcherPrefab", Prefab<Image>("ArcherIcon", "archer icon"));
        Set(rps, "winBarPrefab", Prefab<Image>("WinBar", "win bar"));
        Set(rps, "drawBarPrefab", Prefab<Image>("DrawBar", "draw bar"));
        Set(rps, "loseBarPrefab", Prefab<Image>("LoseBar", "lose bar"));
        BattleResultController result = system.AddComponent<BattleResultController>();
        Set(result, "playerHPText", playerHP);
        Set(result, "enemyHPText", enemyHP);
        Set(result, "swordAtkFX", swordFX);
        Set(result, "arrowAtkFX", arrowFX);
        // wizzyAtkFX takes the whole list of three magic effects, not a single object.
        Set(result, "wizzyAtkFX", magicFX);
        SkillsScript skills = system.AddComponent<SkillsScript>();
        Set(skills, "skillCutIn", cutIn);

        // The button is made with no click call because its handler, PotionButtonController, is
        // added to the button's own object afterwards; onClick is then pointed at UsePotion.
        GameObject potion = Btn("Potion", null);
        PotionButtonController pbc = potion.AddComponent<PotionButtonController>();
        potion.GetComponent<Button>().onClick = pbc.UsePotion;
        Set(pbc, "potionCount", Label<Text>("PotionCount", "", -4, -5));
        // The potion controller gets the same PlayerHP text that BattleResultController gets as
        // playerHPText.
        Set(pbc, "playerHP", playerHP);

        // Whichever player bar script is chosen below shares this 500-point slider and the Image
        // added to it as the fill.
        Slider hpBar = Bar("PlayerHPBar", 500, -3);
        Image hpFill = hpBar.gameObject.AddComponent<Image>();
        // The boss battle uses PlayerHPBarController; the other battles use PlayerHPBarTest, which
        // also gets a grey bar of the same 500 maximum just below.
        if (boss)
        {
            PlayerHPBarController hp = hpBar.gameObject.AddComponent<PlayerHPBarController>();
            Set(hp, "hpBar", hpBar);
            Set(hp, "hpFill", hpFill);
        }
        else
        {
            PlayerHPBarTest hp = hpBar.gameObject.AddComponent<PlayerHPBarTest>();
            Set(hp, "hpBar", hpBar);
            Set(hp, "greyHPBar", Bar("PlayerGreyHPBar", 500, -3.2f));
            Set(hp, "hpFill", hpFill);
        }
        // The enemy bar holds 300 for the boss and 150 otherwise, and its grey bar gets the same
        // maximum.
        Slider enemyBar = Bar("EnemyHPBar", boss ? 300 : 150, 3);
        EnemyHPBarController enemyHPBar = enemyBar.gameObject.AddComponent<EnemyHPBarController>();
        Set(enemyHPBar, "enemyHPBar", enemyBar);
        Set(enemyHPBar, "greyHPBar", Bar("EnemyGreyHPBar", boss ? 300 : 150, 3.2f));
        Set(enemyHPBar, "enemyHPBarFill", enemyBar.gameObject.AddComponent<Image>());

        // The choice buttons are made as children of this panel, so hiding it hides them, and
        // Game's press only finds buttons on active objects.
        GameObject panel = Obj("ChoicePanel", 0, -2);
        // A zero-length timeline that starts hidden; each time it is shown it checks the battle
        // state, resets the skills and brings the choice panel back, then hides itself so it can
        // run again next round.
        GameObject battleEnd = Timeline("BattleEnd", 0f, () =>
        {
            result.CheckBattleSatus();
            skills.ResetSkills();
            panel.SetActive(true);
        }, false);

        GameObject marker = Marker();
        // decide and enable are bound to whichever marker class is built, so the choice buttons
        // below work the same with both.
        Action decide, enable;
        if (kai)
        {
            // The kai marker gets the zones but no potion controller and no scene transitions.
            Zones();
            JudgmentMarker_kai judge = marker.AddComponent<JudgmentMarker_kai>();
            // Damage starts off; each choice button calls EnableDamage after DecideTheDestiny.
            judge.doDamage = false;
            judge.controller = rps;
            Set(judge, "battleEnd", battleEnd);
            decide = judge.DecideTheDestiny;
            enable = judge.EnableDamage;
        }
        else
        {
            JudgmentMarker judge = marker.AddComponent<JudgmentMarker>();
            judge.doDamage = false;
            judge.controller = rps;
            Set(judge, "pbc", pbc);
            Set(judge, "battleEnd", battleEnd);
            // The three transitions are hidden objects, so their scripts stay unwoken until they
            // are shown.
            Set(judge, "victoryTransition", Hidden<MainToVictory>("VictoryTransition"));
            Set(judge, "supremeTransition", Hidden<ToCredits>("SupremeTransition"));
            Set(judge, "defeatTransition", Hidden<ToDefeat>("DefeatTransition"));
            decide = judge.DecideTheDestiny;
            enable = judge.EnableDamage;
        }

        // Starts active with zero length, so once the scene loads it spawns the enemies and plays
        // the boss intro or the start quip once, then hides itself.
        Timeline("BattleStart", 0f, () =>
        {
            spawn.SpawnButtonFunction();
            if (boss)
            {
                audio.PlayBossIntro();
            }
            else
            {
                audio.PlayBattleStartQuip();
            }
        });

        // Each choice button runs its pick first, so the Picked call and the skill are set before
        // RPS, DecideTheDestiny and EnableDamage run in that order; the panel then stays hidden
        // until BattleEnd shows it.
        Action<string, Action> choice = (name, pick) => Btn(name, () =>
        {
            pick();
            rps.RPS();
            decide();
            enable();
            panel.SetActive(false);
        }, panel.transform);
        // Warrior is rock, Mage is paper and Archer is scissors; only Warrior and Archer play an
        // attack quip here.
        choice("Warrior", () =>
        {
            rps.PickedRock();
            skills.SetWarriorSkill();
            audio.PlayRandomWarriorAttackQuip();
        });
        choice("Mage", () =>
        {
            rps.PickedPaper();
            skills.SetMageSkill();
        });
        choice("Archer", () =>
        {
            rps.PickedScissors();
            skills.SetArcherSkill();
            audio.PlayRandomArcherAttackQuip();
        });
    }

    // Nested zones at x 0: Green 4 wide, Yellow 2, Red 1, Blue 0.12.
    static void Zones()
    {
        // names and widths are parallel arrays and must stay the same length, since the loop walks
        // names and indexes widths with the same i.
        string[] names = { "GreenZone", "YellowZone", "RedZone", "BlueZone" };
        float[] widths = { 4f, 2f, 1f, 0.12f };
        for (int i = 0; i < names.Length; i++)
        {
            // Each zone is a box centred at the origin and one unit tall, so the narrower zones
            // lie inside the wider ones: Blue reaches only 0.06 either side of 0, Green 2.
            Obj(names[i]).AddComponent<BoxCollider2D>().size = new Vector2(widths[i], 1f);
        }
    }
}
