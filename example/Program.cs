using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays host to the game: loads scene 0 as the player would, then reads standard input a line at
/// a time (an empty line is a tap, a button's path under the canvas clicks it), runs one second
/// of frames after each and prints what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start(0);
        Engine.Run(1.5f);
        Console.WriteLine(Screen());
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                Engine.Tap();
            }
            else
            {
                var button = GameObject.FindGameObjectWithTag("UI")?.transform.Find(line.Trim())?.GetComponent<Button>();
                if (!Engine.Click(button)) Console.WriteLine("screen: no button to click at " + line.Trim());
            }
            Engine.Run(1f);
            Console.WriteLine(Screen());
        }
    }

    static IEnumerable<Text> Texts(Transform t)
    {
        if (!t.gameObject.activeSelf) return Enumerable.Empty<Text>();
        var own = t.GetComponents<Text>().Where(x => x.text.Length > 0);
        return own.Concat(t.Cast<Transform>().SelectMany(Texts));
    }

    /// <summary>One line: each shown panel of the canvas with its texts.</summary>
    public static string Screen()
    {
        var canvas = GameObject.FindGameObjectWithTag("UI");
        if (canvas == null) return "screen: loading";
        var panels = canvas.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.GetComponent<View>() != null)
            .Select(t => t.name + "(" + string.Join(", ", Texts(t).Select(x => x.text)) + ")");
        return "screen: coins " + canvas.GetComponent<UICanvas>().texCoin.text + " " + string.Join(" ", panels);
    }
}
