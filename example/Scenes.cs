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
        Host.scenes["Splash"] = Splash;
        Host.scenes["StartMenu"] = StartMenu;
        Host.scenes["BattlePrototype"] = BattlePrototype;
        Host.scenes["AnimBattleProto"] = () => Battle(false, false);
        Host.scenes["AnimBossBattleProto"] = () => Battle(true, false);
    }

    static void Splash()
    {
        GameObject toMain = Hidden<SplashToMain>("ToStartMenu");
        Timeline("SplashTimeline", 1f, () => toMain.SetActive(true));
    }

    static void StartMenu()
    {
        TitleButtonController title = Obj("TitleButtonController").AddComponent<TitleButtonController>();
        Music();
        Btn("Start", title.StartButton);
        Btn("Quit", title.QuitButton);
        GameObject toInfo = Hidden<StartToCharInfo>("ToCharacterInfo");
        Btn("CharacterInfo", () => toInfo.SetActive(true));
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
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    // A hidden object holding one script, shown later to run it.
    static GameObject Hidden<T>(string name) where T : Component, new()
    {
        GameObject go = Obj(name);
        go.AddComponent<T>();
        go.SetActive(false);
        return go;
    }

    static GameObject Btn(string name, Action onClick, Transform parent = null)
    {
        GameObject go = Obj(name, 0, 0, parent);
        go.AddComponent<Button>().onClick = onClick;
        return go;
    }

    static GameObject Timeline(string name, float length, Action calls, bool active = true)
    {
        GameObject go = Obj(name);
        Timeline timeline = go.AddComponent<Timeline>();
        timeline.length = length;
        timeline.calls = calls;
        go.SetActive(active);
        return go;
    }

    static T Label<T>(string name, string text, float x = 0, float y = 0) where T : Graphic, new()
    {
        T label = Obj(name, x, y).AddComponent<T>();
        typeof(T).GetField("text").SetValue(label, text);
        return label;
    }

    static Image Picture(string name, string sprite, float x = 0, float y = 0)
    {
        Image image = Obj(name, x, y).AddComponent<Image>();
        image.sprite = new Sprite(sprite, 100, 100);
        return image;
    }

    // Sets a serialized field, private or not, as the scene file would.
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
