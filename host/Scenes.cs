// host: builds the objects of the game's five scenes, as Unity's scene files would: only the
// objects that the scripts find by name or hold in their public fields, and the buttons wired to
// their handlers. Sprites are blank placeholders named after what they stand for.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load right after the object list is replaced, so every
/// GameObject it makes with new lands in the scene being loaded. Program reads buttons to reach
/// click handlers, and reads loaded to give a newly loaded scene its first frame.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The current scene's buttons by name, with the handler each calls.
    /// </summary>
    public static Dictionary<string, (GameObject button, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>
    /// Set when a scene is built.
    /// </summary>
    public static bool loaded;

    /// <summary>
    /// Engine keeps builders in a dictionary by name, so calling this again, as every Program.Start
    /// does, overwrites the same five entries rather than adding more.
    /// </summary>
    public static void Register()
    {
        Add("StartUI", StartUI);
        Add("Loading1", Loading1);
        Add("LoadingScene", LoadingScene);
        Add("Main", MainScene);
        Add("End", End);
    }

    /// <summary>
    /// The wrapper clears buttons and sets loaded before calling the builder. That way the previous
    /// scene's names stop being clickable, while the buttons the builder adds survive; with the two
    /// steps swapped, the new scene would have no buttons.
    /// </summary>
    static void Add(string name, Action build)
    {
        Engine.AddScene(name, () =>
        {
            Console.WriteLine("loaded scene " + name);
            buttons.Clear();
            loaded = true;
            build();
        });
    }

    static void StartUI()
    {
        UIBtn ui = new GameObject("Canvas").AddComponent<UIBtn>();
        ui.StartUI = Panel("StartUI", true);
        ui.RuleUI = Panel("RuleUI", true);
        ui.AboutUI = Panel("AboutUI", false);
        // Program.Click checks activeInHierarchy, so a button under a panel can be clicked only
        // while that panel and its parents are active.
        Button("StartBtn", ui.StartUI, ui.StartBtn);
        Button("RuleBtn", ui.StartUI, ui.RuleBtn);
        Button("About", ui.StartUI, ui.About);
        Button("Exit", ui.StartUI, ui.Exit);
        Button("Return", ui.RuleUI, ui.Return);
        Button("FanHui", ui.AboutUI, ui.FanHui);
    }

    static void Loading1()
    {
        OnPress press = new GameObject("Canvas").AddComponent<OnPress>();
        Button("Go", press.gameObject, press.Go);
    }

    static void LoadingScene()
    {
        Loading loading = new GameObject("Canvas").AddComponent<Loading>();
        loading.m_Slider = new GameObject("Slider").AddComponent<Slider>();
        loading.m_Text = new GameObject("Text").AddComponent<Text>();
    }

    static void MainScene()
    {
        // Camera.ScreenPointToRay starts its ray at the camera's z and runs along +z, so from z
        // -10 it crosses the boxes at z 0. Program.Click puts the mouse on an object's position,
        // so a unit box at scale 1 there is entered at distance 9.5.
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

        ALL all = new GameObject("GameManager").AddComponent<ALL>();
        // The 295 prefabs are named X0 to X294, each with a sprite of the same name, and Prefab
        // takes each one out of Engine.objects, so none of them is updated, found or shown.
        all.Prefabs = new GameObject[295];
        for (int i = 0; i < all.Prefabs.Length; i++)
        {
            all.Prefabs[i] = Prefab("X" + i, Blank("X" + i));
        }
        all.BianNum = new int[64];
        all.XiangNum = new int[64];
        all.GuaNum = new int[64];
        all.children = new int[64];
        // Num1 starts enlarged, and the enlarged die is the one whose turn it is.
        all.Next = false;
        new GameObject("Board");

        Sprite[] faces1 = new Sprite[6];
        Sprite[] faces2 = new Sprite[6];
        for (int i = 0; i < 6; i++)
        {
            faces1[i] = Blank("Num" + (i + 1));
            // The first set is named Num1 to Num6 and the second Num11 to Num66, so the fourth
            // character is the face either way: Num3 and Num33 both give 3.
            faces2[i] = Blank("Num" + (i + 1) + (i + 1));
        }
        GameObject right = Hidden("Right", 6, -1);
        GameObject wrong = Hidden("Wrong", 6, -3);
        GameObject switch1 = Hidden("Switch1", -7, -1);
        // NumTurn, NumTurn1, Conti and Timer all receive these same four instances, so a SetActive
        // from any one of them is what the others and Program.Click see.
        GameObject switch2 = Hidden("Switch2", -7, -3);

        // The pieces stand on the start square, tile 0's place.
        new GameObject("1").transform.position = new Vector3(-4.59f, 4.59f, 0);
        new GameObject("2").transform.position = new Vector3(-4.59f, 4.59f, 0);

        GameObject die1 = Die("Num1", -7, faces1[0]);
        NumTurn num1 = die1.AddComponent<NumTurn>();
        num1.Num1 = faces1[0];
        num1.Num2 = faces1[1];
        num1.Num3 = faces1[2];
        num1.Num4 = faces1[3];
        num1.Num5 = faces1[4];
        num1.Num6 = faces1[5];
        num1.YPrefabs = Cards(faces1);
        num1.Right = right;
        num1.Wrong = wrong;
        num1.Switch1 = switch1;
        num1.Switch2 = switch2;
        // Die has already added a BoxCollider, and GetComponent<Collider> returns it because a
        // BoxCollider is a Collider.
        num1.col1 = die1.GetComponent<Collider>();

        GameObject die2 = Die("Num2", 7, faces2[0]);
        NumTurn1 num2 = die2.AddComponent<NumTurn1>();
        num2.Num1 = faces2[0];
        num2.Num2 = faces2[1];
        num2.Num3 = faces2[2];
        num2.Num4 = faces2[3];
        num2.Num5 = faces2[4];
        num2.Num6 = faces2[5];
        num2.YPrefabs2 = Cards(faces2);
        num2.Right = right;
        num2.Wrong = wrong;
        num2.Switch1 = switch1;
        num2.Switch2 = switch2;
        num2.col2 = die2.GetComponent<Collider>();

        Conti conti = new GameObject("Canvas").AddComponent<Conti>();
        // The dice, the cards and Conti receive the same Sprite instances. Object's == compares
        // references, so a new Blank with an equal name would not count as the same sprite.
        conti.Num1 = faces1[0];
        conti.Num2 = faces1[1];
        conti.Num3 = faces1[2];
        conti.Num4 = faces1[3];
        conti.Num5 = faces1[4];
        conti.Num6 = faces1[5];
        conti.Num11 = faces2[0];
        conti.Num22 = faces2[1];
        conti.Num33 = faces2[2];
        conti.Num44 = faces2[3];
        conti.Num55 = faces2[4];
        conti.Num66 = faces2[5];
        conti.Right = right;
        conti.Wrong = wrong;
        conti.Switch1 = switch1;
        conti.Switch2 = switch2;
        conti.colRight = right.GetComponent<Collider>();
        conti.colWrong = wrong.GetComponent<Collider>();
        conti.colSwitch1 = switch1.GetComponent<Collider>();
        conti.colSwitch2 = switch2.GetComponent<Collider>();
        conti.QiuZhuPlane = Panel("QiuZhuPlane", false);
        Button("QiuZhu", null, () => conti.QiuZhuPlane.SetActive(true));

        Manager manager = new GameObject("Manager").AddComponent<Manager>();
        manager.UIPlane = Panel("UIPlane", false);
        manager.ChangeAAA = Blank("ChangeAAA");
        manager.ChangeAAAAA = Blank("ChangeAAAAA");
        // Button returns the object, so the Image can be added in the same statement; it starts
        // with the ChangeAAAAA sprite.
        Button("ChangeA", null, manager.ChangeA).AddComponent<Image>().sprite = manager.ChangeAAAAA;
        Button("ReStart", manager.UIPlane, manager.ReStart);
        Button("Return", manager.UIPlane, manager.Return);
        Button("Quit", manager.UIPlane, manager.Quit);

        GameObject clock = new GameObject("Timer");
        // The Text starts disabled, so show prints no countdown text until a script enables it.
        clock.AddComponent<Text>().enabled = false;
        Timer timer = clock.AddComponent<Timer>();
        timer.t = clock;
        timer.Right = right;
        timer.Wrong = wrong;
        timer.Switch1 = switch1;
        timer.Switch2 = switch2;
        timer.UIPlane = manager.UIPlane;
    }

    static void End()
    {
        EndUI end = new GameObject("Canvas").AddComponent<EndUI>();
        Button("Restart", end.gameObject, end.Restart);
        Button("Exit", end.gameObject, end.Exit);
    }

    static Sprite Blank(string name)
    {
        // A Sprite is an Object but not a Component, so it is never treated as null; its name is
        // what show prints and what the tests compare.
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        // Hiding a panel hides its children too, because GameObject.Find, Program.Click and
        // Engine's Update pass all test activeInHierarchy.
        panel.SetActive(shown);
        return panel;
    }

    static GameObject Button(string name, GameObject parent, Action click)
    {
        GameObject button = new GameObject(name);
        if (parent != null)
        {
            button.transform.parent = parent.transform;
        }
        // A second button with the same name in one scene replaces the first entry, so only the
        // last handler is reached.
        buttons[name] = (button, click);
        return button;
    }

    // A hidden object with a collider, clicked with the mouse.
    static GameObject Hidden(string name, float x, float y)
    {
        // GameObject.Find skips these objects and Collider.Raycast returns false for them until a
        // script shows them.
        GameObject go = Panel(name, false);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static GameObject Die(string name, float x, Sprite face)
    {
        GameObject die = new GameObject(name);
        die.transform.position = new Vector3(x, -5, 0);
        die.AddComponent<SpriteRenderer>().sprite = face;
        die.AddComponent<BoxCollider>();
        return die;
    }

    // A prefab is an asset, not an object of the scene.
    static GameObject Prefab(string name, Sprite sprite)
    {
        // The GameObject constructor adds the object to Engine.objects, so it is removed at once.
        // Instantiate makes the scene copy, named with (Clone) and carrying the sprite, sorting
        // order, scale and active flag.
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<SpriteRenderer>().sprite = sprite;
        Engine.objects.Remove(prefab);
        return prefab;
    }

    // The cards show the faces' own sprites, so that Conti reads their number.
    static GameObject[] Cards(Sprite[] faces)
    {
        GameObject[] cards = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            cards[i] = Prefab("Card" + (i + 1), faces[i]);
        }
        return cards;
    }
}
