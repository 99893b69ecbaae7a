using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built from the game's scripts with blank placeholder art (a sprite is a name).
/// </summary>
public static class Scenes
{
    // The scene's menu script, whose methods the UI buttons call.
    public static MonoBehaviour menu;

    public static void Register()
    {
        Input.axes = new Dictionary<string, float> { ["horizontalFirst"] = 0, ["verticalFirst"] = 0, ["horizontalSecond"] = 0, ["verticalSecond"] = 0 };
        Input.buttons = new HashSet<string> { "pickFirst", "dropFirst", "pickSecond", "dropSecond", "Jump" };
        SceneManager.builders["MainMenu"] = MainMenu;
        SceneManager.builders["SampleScene"] = SampleScene;
        SceneManager.builders["Restart"] = Restart;
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas", 0, 0);
        mainMenu_script script = canvas.AddComponent<mainMenu_script>();
        script.MainMenu = Make("MainMenu", 0, 0, canvas);
        script.SettingsMenu = Make("SettingsMenu", 0, 0, canvas);
        script.logo = Make("logo", 0, 4, canvas);
        Draw(script.logo, "logo");
        script.volumeAll = MakeSlider("volumeAll", script.SettingsMenu, 0.5f, script.SubmitSliderSetting_valueAll);
        script.volumeMusic = MakeSlider("volumeMusic", script.SettingsMenu, 1f, script.SubmitSliderSetting_valueMusic);
        script.volumeEffects = MakeSlider("volumeEffects", script.SettingsMenu, 1f, script.SubmitSliderSetting_valueEffects);
        script.mainMusic = canvas.AddComponent<AudioSource>();
        script.mainMusic.Play();
        menu = script;

        GameObject phone = Prefab("fallingPhone");
        Draw(phone, null);
        phone.AddComponent<Rigidbody2D>();
        Set(phone.AddComponent<fallingPhone>(), "sprites", new[] { Art("phone0"), Art("phone1"), Art("phone2") });
        Set(Make("phoneSpawner", 0, 6.5f).AddComponent<phoneSpawner>(), "fallingPhone", phone);
    }

    static void SampleScene()
    {
        menu = null;
        GameObject particle = Prefab("particle");
        particle.AddComponent<ParticleSystem>().main.duration = 1f;
        particle.AddComponent<ParticleScript>();

        // Base parts 0 to 2; from 3 on, each is crafted from two different base parts.
        string[] names = { "wire", "chip", "glass", "board", "screen" };
        Item[] items = new Item[names.Length];
        for (int id = 0; id < items.Length; id++)
        {
            GameObject g = Prefab(names[id]);
            g.tag = "Item";
            Draw(g, names[id]);
            Box(g, 0.5f, 0.5f);
            items[id] = Set(g.AddComponent<Item>(), "id", id, "ItemName", names[id], "points", id < 3 ? 10 : 25);
        }
        Set(items[3], "components", new[] { items[0], items[1] });
        Set(items[4], "components", new[] { items[1], items[2] });

        GameObject[] players = new GameObject[2];
        string[] who = { "First", "Second" };
        for (int p = 0; p < 2; p++)
        {
            players[p] = Make("player" + who[p], p == 0 ? -4 : 4, -3);
            players[p].tag = "Player";
            Draw(players[p], "player");
            Box(players[p], 1, 1);
            GameObject hand = Make("hand", 0, 0.5f, players[p]);
            Draw(hand, null);
            Set(players[p].AddComponent<CarryItem>(), "hand", hand.transform, "pickButton", "pick" + who[p], "dropButton", "drop" + who[p]);
        }
        Set(players[0].AddComponent<PlayerFirstControl>(), "HorizontalButton", "horizontalFirst", "VerticalButton", "verticalFirst");
        players[1].AddComponent<PlayerSecondControl>();

        for (int id = 0; id < 3; id++)
        {
            GameObject box = Make("box" + id, -6 + 2 * id, -5);
            Draw(box, "box");
            Box(box, 1, 1);
            GameObject icon = Make("icon", 0, 0, box);
            Draw(icon, null);
            Set(box.AddComponent<boxScript>(), "item", items[id], "icon", icon);
        }

        GameObject bench = Make("workbench", 0, 0);
        Draw(bench, "workbench");
        Box(bench, 2, 1);
        bench.AddComponent<AudioSource>();
        GameObject[] slots = { Make("slot0", -0.5f, 0, bench), Make("slot1", 0.5f, 0, bench) };
        Draw(slots[0], null);
        Draw(slots[1], null);
        Set(bench.AddComponent<Workbench>(), "position", slots, "items", items, "craftItem", new Item[2], "Particle", particle,
            "ItemOutput", Make("output", 0, -1.5f, bench).transform, "ParticlePos", Make("particlePoint", 0, 0.8f, bench).transform);

        GameObject device = Prefab("device");
        device.tag = "Repair";
        Draw(device, "broken");
        Box(device, 1, 1);
        device.AddComponent<AudioSource>();
        SpriteRenderer[] images = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
            images[i] = Draw(Make("need" + i, 0.4f * i - 0.4f, 0.8f, device), null);
        Set(device.AddComponent<Repair>(), "items", new List<Item>(items), "NeedToRepair", new List<Item> { null, null, null },
            "images", images, "Ready", Art("repaired"), "particle", particle);

        // The belt carries things towards -x: the spawner sits at its upstream end, the belt end at the other.
        GameObject belt = Make("belt", 0, 4);
        Draw(belt, "belt");
        Box(belt, 16, 1.5f);
        belt.AddComponent<AudioSource>().Play();
        belt.AddComponent<conveer>().xVelocity = 1;
        repaierItem_generate spawner = Make("spawner", 7, 4).AddComponent<repaierItem_generate>();
        spawner.repairItem = device;
        spawner.delaySpawnItem = 10;
        spawner.who = spawner.transform;

        GameObject hudObject = Make("HUD", 0, 6.5f);
        scriptHUD hud = hudObject.AddComponent<scriptHUD>();
        hud.timeRound = 120;
        hud.countTime = Make("time", -1, 0, hudObject).AddComponent<Text>();
        hud.accumulatedPoints_text = Make("points", 1, 0, hudObject).AddComponent<Text>();
        GameObject beltEnd = Make("beltEnd", -7.5f, 4);
        Box(beltEnd, 1, 1.5f);
        beltEnd.AddComponent<repairItem_delete>().hud = hud;

        Make("camera", 0, 0).AddComponent<cameraScript>();
        GameObject hint = Make("hint", 9, -5);
        Draw(hint, "hint");
        Set(hint.AddComponent<TipScript>(), "fadeSpeed", 2f);
    }

    static void Restart()
    {
        restart_script script = Make("Canvas", 0, 0).AddComponent<restart_script>();
        script.countPoints = Make("score", 0, 0, script.gameObject).AddComponent<Text>();
        menu = script;
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.SetParent(parent.transform);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    // Prefabs stay outside the scene.
    static GameObject Prefab(string name)
    {
        GameObject g = Make(name, 0, 0);
        Engine.roots.Remove(g);
        return g;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static SpriteRenderer Draw(GameObject g, string sprite)
    {
        SpriteRenderer renderer = g.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite == null ? null : Art(sprite);
        return renderer;
    }

    static void Box(GameObject g, float width, float height)
    {
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
    }

    static Slider MakeSlider(string name, GameObject parent, float value, System.Action changed)
    {
        Slider slider = Make(name, 0, 0, parent).AddComponent<Slider>();
        slider.value = value;
        slider.onValueChanged = changed;
        return slider;
    }

    // Sets serialized fields by name, as scene data does: field, value, field, value...
    static T Set<T>(T script, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(script, fields[i + 1]);
        return script;
    }
}
