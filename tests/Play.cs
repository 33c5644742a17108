// Drives the example's own scenes and commands, and keeps what they print.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because the console, PlayerPrefs and Host are shared static state.
/// </summary>
public static class Play
{
    static StringWriter output = new StringWriter();

    // A fresh run at a scene, then the commands; returns what they printed.
    public static string Run(string scene, params string[] commands)
    {
        Scenes.Register();
        // A new writer for each run keeps earlier runs' output out of what is returned.
        output = new StringWriter();
        Console.SetOut(output);
        Host.Play(scene);
        return Do(commands);
    }

    public static string Do(params string[] commands)
    {
        // Only text printed from here on is returned.
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Game.Do(command);
        }
        return output.ToString().Substring(from);
    }

    // Runs frames until the marker's x is within low..high, then clicks.
    public static string StopAt(float low, float high)
    {
        // At most 200 frames, or 4 s. If x never enters the range, the click lands wherever the
        // marker is.
        for (int i = 0; i < 200; i++)
        {
            float x = GameObject.Find("Marker").transform.position.x;
            if (x >= low && x <= high)
            {
                break;
            }
            Do("wait 0.02");
        }
        return Do("click");
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
