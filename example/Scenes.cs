// Builds each scene's objects in code, as the missing scene files would hold them, under the names the scripts load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        // Scene names map to the builders Host.Load runs; the three battle scenes share Battle and
        // differ only in its boss and kai flags.
        Host.scenes["Splash"] = Splash;
        Host.scenes["StartMenu"] = StartMenu;
        Host.scenes["CharacterInfo"] = CharacterInfo;
        Host.scenes["BattlePrototype"] = BattlePrototype;
        Host.scenes["AnimBattleProto"] = () => Battle(false, false);
        Host.scenes["AnimBossBattleProto"] = () => Battle(true, false);
        Host.scenes["NormalVictoryScene"] = NormalVictoryScene;
        Host.scenes["BossLoseScene"] = BossLoseScene;
        Host.scenes["StaffRoll"] = StaffRoll;
        Host.scenes["WIN N"] = WinN;
        Host.scenes["WIN W"] = () => Marker().AddComponent<WINMarker_W>();
        Host.scenes["MarkerMatome"] = MarkerMatome;
        Host.scenes["FocusTest"] = FocusTest;
        Host.scenes["KaiBattle"] = () => Battle(false, true);
    }

    static void Splash()
    {
        GameObject toMain = Hidden<SplashToMain>("ToStartMenu");
        // After one second the splash timeline shows the hidden SplashToMain object, which wakes
        // its script.
        Timeline("SplashTimeline", 1f, () => toMain.SetActive(true));
    }

    static void StartMenu()
    {
        TitleButtonController title = Obj("TitleButtonController").AddComponent<TitleButtonController>();
        Music();
        SkewedImage banner = Obj("Banner").AddComponent<SkewedImage>();
        // The banner is 300 by 60 with a skewX of 20 set through Set; Screen prints its corners
        // from its mesh.
        banner.rectTransform.sizeDelta = new Vector2(300, 60);
        Set(banner, "skewX", 20f);
        Btn("Start", title.StartButton);
        Btn("Quit", title.QuitButton);
        GameObject toInfo = Hidden<StartToCharInfo>("ToCharacterInfo");
        Btn("CharacterInfo", () => toInfo.SetActive(true));
    }

    static void CharacterInfo()
    {
        Music();
        Obj("ContinueMusic").AddComponent<ContinueMusicScript>();
        LoopTest characters = Obj("Characters").AddComponent<LoopTest>();
        // The sprite, name, job and description lists are parallel: index 0 is the warrior in all
        // four, and the labels below start on index 0 to match.
        characters.sprites = new[] { "warrior", "mage", "archer" }.Select(n => new Sprite(n, 240, 320)).ToList();
        characters.charNameList = new List<string> { "Warrior", "Mage", "Archer" };
        characters.charJobList = new List<string> { "Rock", "Paper", "Scissors" };
        characters.charDescList = new List<string>
        {
            "Indomitable Spirit: a second stop on green, once a round.",
            "Beckoning Darkness: no damage on yellow or green.",
            "Arrow of Divine Judgement: 50 more damage on red or blue."
        };
        characters.image = Picture("Portrait", "warrior", -3, 0);
        // The placeholder sprite from Picture is replaced by the 240 by 320 warrior before
        // SetNativeSize, so the size comes from the real portrait.
        characters.image.sprite = characters.sprites[0];
        characters.image.SetNativeSize();
        characters.charName = Label<TextMeshProUGUI>("CharName", "Warrior", 2, 2);
        characters.charJob = Label<TextMeshProUGUI>("CharJob", "Rock", 2, 1);
        characters.charDesc = Label<TextMeshProUGUI>("CharDesc", characters.charDescList[0], 2, 0);
        SkillChangeTest skills = Obj("SkillView").AddComponent<SkillChangeTest>();
        Set(skills, "test", Picture("SkillIcon", "skill", 0, -2));
        Set(skills, "bored", Picture("SkillPanel", "skill panel", 0, -3));
        Set(skills, "huh", Label<TextMeshProUGUI>("SkillName", "", 0, -4));
        Set(skills, "wizard", new Sprite("wizard skill", 100, 100));
        Set(skills, "archer", new Sprite("archer skill", 100, 100));
        Set(skills, "sworder", new Sprite("sworder skill", 100, 100));
        // Each arrow changes the portrait first, then the texts, through two calls on LoopTest.
        Btn("Right", () =>
        {
            characters.ChangeSpriteRight();
            characters.ChangeCharInfo();
        });
        Btn("Left", () =>
        {
            characters.ChangeSpriteLeft();
            characters.ChangeCharInfo();
        });
        Btn("Wizard", skills.ToWizard);
        Btn("Archer", skills.ToArcher);
        Btn("Sworder", skills.ToSworder);
        GameObject toStart = Hidden<ToStartSwitch>("ToStartMenu");
        Btn("Back", () => toStart.SetActive(true));
    }

    static void NormalVictoryScene()
    {
        AudioScript audio = Sound();
        GameObject toNext = Hidden<NextBatleSwitch>("ToNextBattle");
        GameObject toBoss = Hidden<BossBattleSwitch>("ToBossBattle");
        GameObject cutIn = Picture("BossCutIn", "boss cut-in").gameObject;
        VictoryButtonController buttons = Obj("VictoryButtons").AddComponent<VictoryButtonController>();
        // BossBattle is a child of the cut-in, and the cut-in is hidden right after, so that
        // button stays off screen until the cut-in is shown; NextBattle stays visible.
        Btn("BossBattle", buttons.BossBattle, cutIn.transform);
        Btn("NextBattle", buttons.NextBattle);
        cutIn.SetActive(false);
        Set(buttons, "bossCutIn", cutIn);
        Set(buttons, "toNextBattle", toNext);
        Set(buttons, "toBossBattle", toBoss);
        Action[] quips = { audio.PlayWarriorWinQuip, audio.PlayMageWinQuip, audio.PlayArcherWinQuip };
        string[] poses = { "WarriorPose", "MagePose", "ArcherPose" };
        List<GameObject> scenes = new List<GameObject>();
        // Three hidden pose timelines, in warrior, mage, archer order so that quips[i] matches
        // poses[i]; when shown, each plays its win quip after one second and hides itself.
        for (int i = 0; i < 3; i++)
        {
            GameObject pose = Timeline(poses[i], 1f, quips[i], false);
            // Sprite names are the pose names in lower case, as warriorpose.
            pose.AddComponent<Image>().sprite = new Sprite(poses[i].ToLower(), 400, 600);
            scenes.Add(pose);
        }
        Obj("VictoryRandomizer").AddComponent<VictoryRandomizer>().victoryScenes = scenes;
        WinScene win = Obj("WinScene").AddComponent<WinScene>();
        Set(win, "Aiku_Animator", Obj("Aiku", -3, 0).AddComponent<Animator>());
        Set(win, "wizard_Animator", Obj("Wizard", 0, 0).AddComponent<Animator>());
        Set(win, "Archer_Animator", Obj("ArcherWin", 3, 0).AddComponent<Animator>());
        TextController texts = Obj("TextController").AddComponent<TextController>();
        Set(texts, "movingRightText", Label<Text>("RightText", "VICTORY", 0, 2));
        Set(texts, "movingLeftText", Label<Text>("LeftText", "VICTORY", 0, 1));
    }

    static void BossLoseScene()
    {
        DefeatButtonController defeat = Obj("DefeatButtons").AddComponent<DefeatButtonController>();
        Btn("MainMenu", defeat.MainMenuButton);
        GameObject toMain = Hidden<DtoMNotButton>("ToMainMenu");
        // The fade runs for one second after it is shown, then shows ToMainMenu.
        GameObject fade = Timeline("FadeOut", 1f, () => toMain.SetActive(true), false);
        LoseToMain lose = Obj("LoseToMain").AddComponent<LoseToMain>();
        Set(lose, "fadeOutTimeline", fade);
        Btn("Quit", lose.QuitButtonFunc);
    }

    static void StaffRoll()
    {
        Text credits = Label<Text>("Credits", "Staff: the RPS Focus Battle team");
        Endingroll roll = credits.gameObject.AddComponent<Endingroll>();
        roll.rectTransform = credits.rectTransform;
        // Endingroll gets the credits label's own rectTransform and an end position of 30.
        roll.Endpos = 30;
        GameObject toStart = Hidden<CreditToStart>("ToStartMenu");
        // Eight seconds after loading, the roll timeline shows ToStartMenu without any input.
        Timeline("RollTimeline", 8f, () => toStart.SetActive(true));
        Obj("ManualSwitch").AddComponent<ManualSwitch>();
    }

    // The title music, tagged so that the scripts find it.
    static void Music()
    {
        GameObject music = Obj("GameMusic");
        music.tag = "GameMusic";
        music.AddComponent<AudioSource>();
        music.AddComponent<OpeningAudioController>();
    }

    static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the position, so the position given is the world position
        // whatever the parent; a null parent leaves a root object.
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    // A hidden object holding one script, shown later to run it.
    static GameObject Hidden<T>(string name) where T : Component, new()
    {
        GameObject go = Obj(name);
        go.AddComponent<T>();
        // Load wakes only the objects still active once the builder returns, so hiding the object
        // here keeps its script from waking at load.
        go.SetActive(false);
        return go;
    }

    static GameObject Btn(string name, Action onClick, Transform parent = null)
    {
        GameObject go = Obj(name, 0, 0, parent);
        // onClick may be null, as for Potion; Press invokes it through Safe, which does nothing
        // for null.
        go.AddComponent<Button>().onClick = onClick;
        return go;
    }

    static GameObject Timeline(string name, float length, Action calls, bool active = true)
    {
        GameObject go = Obj(name);
        Timeline timeline = go.AddComponent<Timeline>();
        timeline.length = length;
        timeline.calls = calls;
        // Timelines start active by default, so they play as soon as the scene loads; false keeps
        // one waiting until it is shown.
        go.SetActive(active);
        return go;
    }

    static T Label<T>(string name, string text, float x = 0, float y = 0) where T : Graphic, new()
    {
        T label = Obj(name, x, y).AddComponent<T>();
        // The text is set by reflection on a public field named text, which T must have; otherwise
        // GetField returns null and SetValue throws.
        typeof(T).GetField("text").SetValue(label, text);
        return label;
    }

    static Image Picture(string name, string sprite, float x = 0, float y = 0)
    {
        Image image = Obj(name, x, y).AddComponent<Image>();
        // Each picture gets a new 100 by 100 sprite named after the string given.
        image.sprite = new Sprite(sprite, 100, 100);
        return image;
    }

    // Sets a serialized field, private or not, as the scene file would.
    static void Set(object target, string field, object value)
    {
        // A private field declared on a base class is not found; a missing field makes GetField
        // return null so the call throws, and a value of the wrong type makes SetValue throw
        // ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
