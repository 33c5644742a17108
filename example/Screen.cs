// Prints the screen as text: the scene, each active object with what a player sees of it, then PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Screen
{
    public static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Only root objects start here; Print walks down to their children itself.
        foreach (GameObject go in Host.Live().Where(go => go.transform.parent == null))
        {
            Print(go, 1);
        }
        // The four keys print in this order, each read as an integer.
        Console.WriteLine("PlayerPrefs: " + string.Join(" ", new[] { "Potion", "PlayerHP", "BattleCount", "BossBattle" }.Select(k => k + "=" + PlayerPrefs.GetInt(k))));
    }

    static void Print(GameObject go, int depth)
    {
        // Children reached through the transform are not filtered by Live, so this check leaves
        // out inactive ones.
        if (!go.activeInHierarchy)
        {
            return;
        }
        List<string> parts = new List<string>();
        Vector3 p = go.transform.position;
        // Positions at the origin are left out, and only x and y are printed.
        if (p.x != 0 || p.y != 0)
        {
            parts.Add("at " + Point(p));
        }
        // Components print in the order they sit on the object; any other kind adds nothing.
        foreach (Component c in go.components)
        {
            if (c is Text || c is TMP_Text)
            {
                parts.Add("\"" + (c is Text ? ((Text)c).text : ((TMP_Text)c).text) + "\"");
            }
            else if (c is SkewedImage)
            {
                parts.Add("corners " + string.Join(" ", ((SkewedImage)c).Mesh().Select(Point)));
            }
            else if (c is Image)
            {
                parts.Add("image " + Name(((Image)c).sprite) + " " + Colour(((Image)c).color));
            }
            else if (c is SpriteRenderer)
            {
                SpriteRenderer r = (SpriteRenderer)c;
                parts.Add("sprite " + Name(r.sprite) + " " + Colour(r.color) + (r.ownMaterial != null ? " material " + Colour(r.ownMaterial.color) : ""));
            }
            else if (c is Slider)
            {
                parts.Add("slider " + Number(((Slider)c).value) + "/" + Number(((Slider)c).maxValue));
            }
            else if (c is Animator)
            {
                Animator a = (Animator)c;
                // Only the bools that are true are listed, after the speed.
                parts.Add("speed " + Number(a.speed) + string.Concat(a.bools.Where(b => b.Value).Select(b => " " + b.Key)));
            }
            else if (c is Button)
            {
                parts.Add("button");
            }
        }
        // The indent is two spaces per level, so root objects, at depth 1, get two.
        Console.WriteLine(new string(' ', 2 * depth) + go.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Print(go.transform.GetChild(i).gameObject, depth + 1);
        }
    }

    static string Name(UnityEngine.Object o)
    {
        return o == null ? "none" : o.name;
    }

    static string Number(float f)
    {
        float rounded = (float)Math.Round(f, 2);
        // Rounds to two places and turns negative zero into zero: -0.001 prints 0 rather than -0,
        // 1.5 prints 1.5 and 2.004 prints 2.
        return (rounded == 0 ? 0f : rounded).ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string Point(Vector3 p)
    {
        return "(" + Number(p.x) + ", " + Number(p.y) + ")";
    }

    static string Colour(Color c)
    {
        string[] names = { "white", "red", "green", "yellow" };
        Color[] colours = { Color.white, Color.red, Color.green, Color.yellow };
        int i = Array.IndexOf(colours, c);
        // Only an exact match to white, red, green or yellow gets a name; any other colour prints
        // as rgba, as rgba(0.5, 0.5, 0.5, 1).
        return i >= 0 ? names[i] : "rgba(" + string.Join(", ", new[] { c.r, c.g, c.b, c.a }.Select(Number)) + ")";
    }
}
