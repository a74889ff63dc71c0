// host: does the engine's part for the scripts in src/. It loads the scenes that Scenes builds,
// runs the frames and takes typed commands, one a line:
//   click NAME [FRAMES]  a button's handler, or the mouse held on an object for FRAMES frames
//   wait N               N frames with no input
//   show [PREFIX]        the scene and each shown object whose name starts with PREFIX
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static Vector3 mouse;

    public static void Main()
    {
        Start("StartUI");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>
    /// Loads the scene and runs its first frame.
    /// </summary>
    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.Start(scene);
        Frame(false);
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string number = words[0] == "wait" && words.Length > 1 ? words[1] : words.Length > 2 ? words[2] : "1";
        int count;
        if (!int.TryParse(number, out count))
        {
            Usage();
        }
        else if (words[0] == "click" && words.Length > 1)
        {
            Click(words[1], count);
        }
        else if (words[0] == "wait" && words.Length > 1)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(false);
            }
        }
        else if (words[0] == "show")
        {
            Show(words.Length > 1 ? words[1] : "");
        }
        else
        {
            Usage();
        }
    }

    static void Usage()
    {
        Console.WriteLine("commands: click NAME [FRAMES], wait N, show [PREFIX]");
    }

    static void Click(string name, int frames)
    {
        if (Scenes.buttons.TryGetValue(name, out (GameObject button, Action click) button))
        {
            if (!button.button.activeInHierarchy)
            {
                Console.WriteLine(name + " is not shown");
                return;
            }
            button.click();
            Frame(false);
            return;
        }
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine(name + " is not shown");
            return;
        }
        mouse = go.transform.position;
        for (int i = 0; i < frames; i++)
        {
            Frame(true);
        }
        // Let go, then one more frame so that what the release changed is in place.
        Frame(false);
        Frame(false);
    }

    // One frame; a scene that it loads gets its first frame too, so that its Start has run.
    static void Frame(bool held)
    {
        if (Engine.quit)
        {
            return;
        }
        Scenes.loaded = false;
        Engine.Frame(mouse, held);
        if (Scenes.loaded && !Engine.quit)
        {
            Engine.Frame(mouse, false);
        }
    }

    static void Show(string prefix)
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject go in Engine.objects)
        {
            if (!go.activeInHierarchy || !go.name.StartsWith(prefix, StringComparison.Ordinal))
            {
                continue;
            }
            Vector3 p = go.transform.position;
            string line = go.name + " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ") scale " + go.transform.localScale.x.ToString("0.00");
            SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
            if (renderer != null)
            {
                line += " sprite " + renderer.sprite.name;
            }
            Image image = go.GetComponent<Image>();
            if (image != null)
            {
                line += " sprite " + image.sprite.name;
            }
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                line += " text " + text.text;
            }
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
            {
                line += " value " + slider.value.ToString("0.00");
            }
            if (Scenes.buttons.ContainsKey(go.name))
            {
                line += " (button)";
            }
            Console.WriteLine(line);
        }
    }
}
