using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test loads a scene that the start builds and plays it with the start's typed commands.
public class GameTests
{
    public GameTests()
    {
        DataHolder.volumeAll_value = 0.5f;
        DataHolder.volumeMusic_value = 1f;
        DataHolder.volumeEffects_value = 1f;
        Application.quit = false;
    }

    static void Load(string scene)
    {
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frame();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    static GameObject Find(string name)
    {
        return Engine.Active().Find(g => g.name == name);
    }

    static T Get<T>(object script, string field)
    {
        return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
    }

    static void Hold(string axis, float distance)
    {
        string seconds = System.Math.Abs(distance / 10).ToString(CultureInfo.InvariantCulture);
        Run("axis " + axis + " " + System.Math.Sign(distance), "wait " + seconds, "axis " + axis + " 0", "wait 0.1");
    }

    static void WalkTo(float x, float y)
    {
        Hold("horizontalFirst", x - Find("playerFirst").transform.position.x);
        Hold("verticalFirst", y - Find("playerFirst").transform.position.y);
    }

    // Puts a copy of the item where a drop from the hand would put it, and runs a frame.
    static void Put(Item item, Vector3 at)
    {
        UnityEngine.Object.Instantiate(item, at, Quaternion.identity);
        Run("wait 0.02");
    }

    static Item[] Items()
    {
        return Get<Item[]>(Find("workbench").GetComponent<Workbench>(), "items");
    }

    static Repair FirstDevice()
    {
        Run("wait 3.1");
        return Find("device").GetComponent<Repair>();
    }

    static void Deliver(Repair device)
    {
        foreach (Item need in Get<List<Item>>(device, "NeedToRepair").ToArray())
            if (need != null)
                Put(need, device.transform.position);
    }

    [Fact]
    public void MenuStartsAGameForOneOrTwoPlayers()
    {
        Load("MainMenu");
        Run("click startGameOnePlayer", "wait 0.02");
        Assert.Equal((1, "SampleScene"), (DataHolder.playersCount, SceneManager.activeScene));
        Load("MainMenu");
        Run("click startGameTwoPlayers", "wait 0.02");
        Assert.Equal((2, "SampleScene"), (DataHolder.playersCount, SceneManager.activeScene));
    }

    [Fact]
    public void MusicFollowsTheSlidersAndSaveStoresThem()
    {
        Load("MainMenu");
        Run("click settingsMenu", "slide volumeAll 0.8", "slide volumeMusic 0.5", "slide volumeEffects 0.3", "wait 0.02");
        Assert.Equal(0.4f, Find("Canvas").GetComponent<AudioSource>().volume, 3);
        Assert.Null(Find("MainMenu"));
        Run("click SettingsSave");
        Assert.Equal((0.8f, 0.5f, 0.3f), (DataHolder.volumeAll_value, DataHolder.volumeMusic_value, DataHolder.volumeEffects_value));
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("volumeAll"));
    }

    [Fact]
    public void SettingsCancelStoresNothing()
    {
        Load("MainMenu");
        Run("click settingsMenu", "slide volumeAll 0.8", "click SettingsCancel", "wait 0.02");
        Assert.Equal(0.5f, DataHolder.volumeAll_value);
        Assert.Equal(0.5f, Find("Canvas").GetComponent<AudioSource>().volume);
        Assert.NotNull(Find("MainMenu"));
        Assert.NotNull(Find("logo"));
        Run("click settingsMenu", "click SettingsSave");
        Assert.Equal(0.5f, DataHolder.volumeAll_value);
    }

    [Fact]
    public void ExitGameEndsTheProgram()
    {
        StringWriter output = new StringWriter();
        System.Console.SetIn(new StringReader("click ExitGame\nshow\n"));
        System.Console.SetOut(output);
        typeof(Commands).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        Assert.True(Application.quit);
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void PlayerOneMovesAndFaces()
    {
        Load("SampleScene");
        Transform player = Find("playerFirst").transform;
        Run("axis horizontalFirst 1", "wait 0.04");
        Assert.Equal(-3.8f, player.position.x, 3);
        Assert.Equal(-90f, player.eulerAngles.z);
        Run("axis horizontalFirst -1", "wait 0.02");
        Assert.Equal(90f, player.eulerAngles.z);
        Run("axis horizontalFirst 0", "axis verticalFirst -1", "wait 0.02");
        Assert.Equal(180f, player.eulerAngles.z);
    }

    [Fact]
    public void VerticalWinsOnADiagonalAndFacingIsKept()
    {
        Load("SampleScene");
        Transform player = Find("playerSecond").transform;
        Run("axis horizontalSecond 1", "axis verticalSecond 1", "wait 0.04");
        Assert.Equal(0f, player.eulerAngles.z);
        Run("axis verticalSecond -1", "wait 0.02");
        Assert.Equal(180f, player.eulerAngles.z);
        Run("axis horizontalSecond 0", "axis verticalSecond 0", "wait 0.1");
        Assert.Equal(180f, player.eulerAngles.z);
    }

    [Fact]
    public void PlayerCarriesAPartFromABoxAndDropsIt()
    {
        Load("SampleScene");
        CarryItem carry = Find("playerFirst").GetComponent<CarryItem>();
        WalkTo(-4, -5);
        Run("press pickFirst");
        GameObject chip = Get<GameObject>(carry, "ItemCarry");
        Assert.Equal(new Vector3(200, 200, -10), chip.transform.position);
        Assert.Equal("chip", Find("hand").GetComponent<SpriteRenderer>().sprite.name);
        Run("press dropFirst");
        Assert.Equal(Find("hand").transform.position, chip.transform.position);
        Assert.Null(Find("hand").GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void CarryTakesOneThingAtATimeLooseItemsAndDevices()
    {
        Load("SampleScene");
        // The second player waits under the belt for the first device to pass.
        Run("axis verticalSecond 1", "wait 0.62", "axis verticalSecond 0", "wait 5.4", "press pickSecond");
        Assert.Equal("Repair", Get<GameObject>(Find("playerSecond").GetComponent<CarryItem>(), "ItemCarry").tag);
        Run("press dropSecond");

        CarryItem carry = Find("playerFirst").GetComponent<CarryItem>();
        WalkTo(-4, -5);
        Run("press pickFirst", "wait 0.1", "press pickFirst");
        Assert.Single(Engine.Active().FindAll(g => g.name == "chip"));
        WalkTo(-4, -3);
        Run("press dropFirst", "wait 0.1", "press pickFirst");
        Assert.Same(Find("chip"), Get<GameObject>(carry, "ItemCarry"));
    }

    [Fact]
    public void WorkbenchCraftsTwoDroppedPartsAfterThreeSeconds()
    {
        Load("SampleScene");
        WalkTo(-4, -5);
        Run("press pickFirst");
        WalkTo(0, -1);
        Run("press dropFirst");
        WalkTo(-6, -5);
        Run("press pickFirst");
        WalkTo(0, -1);
        Run("press dropFirst", "wait 0.02");
        Assert.Equal(("chip", "wire"), (Find("slot0").GetComponent<SpriteRenderer>().sprite.name, Find("slot1").GetComponent<SpriteRenderer>().sprite.name));
        Assert.True(Find("workbench").GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(Find("particle"));
        Run("wait 2.9");
        Assert.Null(Find("board"));
        Run("wait 0.2");
        Assert.Equal(Find("output").transform.position, Find("board").transform.position);
    }

    [Fact]
    public void WorkbenchRefusesTheSamePartAndEmptiesOnAFailedRecipe()
    {
        Load("SampleScene");
        Item[] items = Items();
        Item[] slots = Get<Item[]>(Find("workbench").GetComponent<Workbench>(), "craftItem");
        Vector3 bench = new Vector3(0, -0.5f);
        Put(items[0], bench);
        Put(items[0], bench);
        Assert.Equal(new[] { items[0], null }, slots);
        Assert.Null(Find("slot1").GetComponent<SpriteRenderer>().sprite);
        Put(items[2], bench);
        Run("wait 3.1");
        Assert.Equal(new Item[2], slots);
        Assert.Null(Find("slot0").GetComponent<SpriteRenderer>().sprite);

        // A matching pair brought after a failed one is judged only after three seconds.
        Put(items[1], bench);
        Put(items[2], bench);
        Run("wait 2.9");
        Assert.Null(Find("screen"));
        Run("wait 0.2");
        Assert.NotNull(Find("screen"));
    }

    [Fact]
    public void DeliveringEveryNeededItemRepairsTheDevice()
    {
        Load("SampleScene");
        Repair device = FirstDevice();
        Item[] needed = Get<List<Item>>(device, "NeedToRepair").FindAll(n => n != null).ToArray();
        Assert.InRange(needed.Length, 1, 3);
        Assert.Equal(needed.Sum(n => n.GetPoints), device.GetPoints);
        SpriteRenderer[] images = Get<SpriteRenderer[]>(device, "images");
        Assert.Equal(needed.Select(n => n.GetName), images.Take(needed.Length).Select(i => i.sprite.name));
        Deliver(device);
        Assert.All(Get<List<Item>>(device, "NeedToRepair"), Assert.Null);
        Assert.All(images, i => Assert.Null(i.sprite));
        Assert.True(device.GetRepaired && device.GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(Find("particle"));
        Assert.Equal("broken", device.GetComponent<SpriteRenderer>().sprite.name);
        Run("wait 1.1");
        Assert.Equal("repaired", device.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AnUnneededItemIsConsumedAndClearsNothing()
    {
        Load("SampleScene");
        Repair device = FirstDevice();
        List<Item> needs = Get<List<Item>>(device, "NeedToRepair");
        List<Item> before = new List<Item>(needs);
        Item spare = Items().First(i => !needs.Contains(i));
        Put(spare, device.transform.position);
        Assert.Null(Find(spare.GetName));
        Assert.Equal(before, needs);
        Assert.False(device.GetRepaired);
    }

    [Fact]
    public void BeltScrollsAndCarriesItemsTowardsItsEnd()
    {
        Load("SampleScene");
        Material belt = Find("belt").GetComponent<Renderer>().material;
        float offset = belt.mainTextureOffset.x;
        Put(Items()[0], new Vector3(0, 4));
        Run("wait 1");
        Assert.InRange(Find("wire").transform.position.x, -1.05f, -0.95f);
        Assert.Equal(offset + 1.02f, belt.mainTextureOffset.x, 3);
        Assert.Equal(0.125f, Find("belt").GetComponent<AudioSource>().volume, 3);
    }

    [Fact]
    public void DevicesComeAfterThirtyPercentOfTheDelayThenEveryDelay()
    {
        Load("SampleScene");
        System.Func<int> devices = () => Engine.Active().FindAll(g => g.name == "device").Count;
        Run("wait 2.9");
        Assert.Equal(0, devices());
        Run("wait 0.2");
        Assert.Equal(1, devices());
        Assert.Equal(4f, Find("device").transform.position.y);
        Run("wait 9.8");
        Assert.Equal(1, devices());
        Run("wait 0.2");
        Assert.Equal(2, devices());
    }

    [Fact]
    public void ARepairedDeviceScoresAtTheBeltEnd()
    {
        Load("SampleScene");
        Repair device = FirstDevice();
        Deliver(device);
        Run("wait 14");
        Assert.DoesNotContain(device.gameObject, Engine.Active());
        Assert.Equal(device.GetPoints.ToString(), Find("points").GetComponent<Text>().text);
    }

    [Fact]
    public void UnrepairedDevicesAndItemsLeaveTheBeltEndWithoutPoints()
    {
        Load("SampleScene");
        Repair device = FirstDevice();
        Put(Items()[0], new Vector3(-7, 4));
        Run("wait 0.1");
        Assert.Null(Find("wire"));
        Run("wait 14");
        Assert.DoesNotContain(device.gameObject, Engine.Active());
        Assert.Equal("0", Find("points").GetComponent<Text>().text);
    }

    [Fact]
    public void RoundCountsDownThenStoresTheScoreForRestart()
    {
        Load("SampleScene");
        Run("wait 60");
        Assert.Equal("60", Find("time").GetComponent<Text>().text);
        Find("HUD").GetComponent<scriptHUD>().addPoints(30);
        Run("wait 60.1");
        Assert.Equal((30, "Restart"), (DataHolder.pointsCount, SceneManager.activeScene));
    }

    [Fact]
    public void RestartShowsTheScoreAndLoadsTheChosenScene()
    {
        DataHolder.pointsCount = 42;
        Load("Restart");
        Run("wait 0.02");
        Assert.Equal("42", Find("score").GetComponent<Text>().text);
        Run("click restartt", "wait 0.02");
        Assert.Equal("SampleScene", SceneManager.activeScene);
        Load("Restart");
        Run("click mainMenu", "wait 0.02");
        Assert.Equal("MainMenu", SceneManager.activeScene);
    }

    [Fact]
    public void JumpFadesTheHintInAndOut()
    {
        Load("SampleScene");
        SpriteRenderer hint = Find("hint").GetComponent<SpriteRenderer>();
        Run("wait 0.02");
        Assert.True(hint.color.a <= 0);
        Run("press Jump", "wait 0.5");
        Assert.True(hint.color.a > 0.9f);
        Run("press Jump", "wait 0.5");
        Assert.True(hint.color.a < 0.1f);
    }

    [Fact]
    public void PhonesFallSpinningAndGoOnceOutOfView()
    {
        Load("MainMenu");
        Run("wait 2.02");
        GameObject phone = Find("fallingPhone");
        float spin = Get<float>(phone.GetComponent<fallingPhone>(), "rotation");
        Assert.Contains(spin, new[] { 3f, 4f });
        Assert.Contains(phone.GetComponent<SpriteRenderer>().sprite.name, new[] { "phone0", "phone1", "phone2" });
        Assert.InRange(Get<float>(Find("phoneSpawner").GetComponent<phoneSpawner>(), "spawnTime"), 0.5f, 2f);
        Vector3 at = phone.transform.position;
        float angle = phone.transform.eulerAngles.z;
        Run("wait 0.1");
        Assert.True(phone.transform.position.y < at.y);
        Assert.Equal(angle + 5 * spin, phone.transform.eulerAngles.z, 3);
        Run("wait 2");
        Assert.DoesNotContain(phone, Engine.Active());
    }

    [Fact]
    public void EffectGoesWhenItsDurationHasRun()
    {
        Load("SampleScene");
        GameObject effect = UnityEngine.Object.Instantiate(Get<GameObject>(Find("workbench").GetComponent<Workbench>(), "Particle"), new Vector3(0, 0), Quaternion.identity);
        Run("wait 0.9");
        Assert.Contains(effect, Engine.Active());
        Run("wait 0.2");
        Assert.DoesNotContain(effect, Engine.Active());
    }

    [Fact]
    public void CameraKeepsThePlayersDistance()
    {
        Load("SampleScene");
        Run("wait 0.02");
        cameraScript view = Find("camera").GetComponent<cameraScript>();
        Assert.Equal(8f, Get<float>(view, "distance"), 3);
        WalkTo(-2, -3);
        Assert.Equal(6f, Get<float>(view, "distance"), 3);
    }
}
