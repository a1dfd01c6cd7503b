/*
 * Registers one builder per scene name and builds those scenes in code. Later,
 * Application.LoadLevel and SceneManager.LoadRequested run the matching builder each time that
 * scene loads, so every load makes fresh objects. Each builder creates GameObjects through the
 * Make helpers, which set name, parent, tag and active state. It then fills the scripts' fields:
 * public ones directly, others through Serialize by reflection. SceneManager runs a builder with
 * its building flag set, so no Awake runs until the builder returns and the active roots are
 * woken.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built in code with the objects, names, tags and field references that the
/// scripts use, their fields set before Awake runs. Art is blank named placeholders.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Each name must match the string the scripts pass to Application.LoadLevel. A name with no
    /// builder makes LoadRequested throw KeyNotFoundException, and registering a name again
    /// replaces its builder.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Loading", BuildLoading);
        SceneManager.Register("MainMenu", BuildMainMenu);
        SceneManager.Register("GamePlay", BuildGamePlay);
    }

    static void BuildLoading()
    {
        AdsManager ads = Make<AdsManager>("AdsManager");
        // Serialize looks the field up by name on the script's own type. A misspelled name makes
        // GetField return null, and SetValue then throws, stopping the whole build.
        Serialize(ads, "BannerAdId", "banner-ad-unit");
        Serialize(ads, "InterstitialAdId", "interstitial-ad-unit");
        Loading loading = Make<Loading>("Loading");
        // The three panels start inactive, so their objects and any scripts under them stay out of
        // GameObject.Find and do not wake until something calls SetActive(true).
        loading.GdprPanel = Make("GdprPanel", active: false);
        loading.AdsPanel = Make("AdsPanel", active: false);
        loading.LoadingPanel = Make("LoadingPanel", active: false);
        // GameAds and its Collider2D share one child of the inactive AdsPanel, so it is not active
        // in the hierarchy until AdsPanel is.
        Make<Collider2D>("GameAds", loading.AdsPanel).gameObject.AddComponent<GameAds>();
        // Eleven promo icons, each a Button whose Image sprite carries the promo's name, plus a
        // Collider2D and a GameAdsScaling script.
        foreach (string promo in new[] { "Cargo2", "AngryTrolley", "Tractor", "Bus", "FastLane", "Tough", "Extreme", "Cargo3", "Jeep", "WhiteDesert", "Jetski" })
        {
            Button icon = Button(promo, loading.AdsPanel, new Sprite { name = promo });
            icon.gameObject.AddComponent<Collider2D>();
            icon.gameObject.AddComponent<GameAdsScaling>();
        }
    }

    static void BuildMainMenu()
    {
        MainMenu menu = Make<MainMenu>("MainMenu");
        menu.MainMenuCam = Make("MainMenuCam");
        menu.MainMenuPanel = Make("MainMenuPanel");
        // Eleven sprites named GameAd0 to GameAd10.
        menu.GameAds = Sprites("GameAd", 11);
        // A null sprite gives an Image with no sprite, which Player.Screen leaves out of the
        // button's line.
        menu.GameAdButton = Button("GameAdButton", menu.MainMenuPanel, null);
        menu.LevelsPanel = Make("LevelsPanel", active: false);
        menu.LevelDetails = Label("LevelDetails", menu.LevelsPanel, "");
        menu.LevelNumber = Label("LevelNumber", menu.LevelsPanel, "1");
        menu.PlayButton = Button("PlayButton", menu.LevelsPanel, null);
        menu.NextButton = Button("NextButton", menu.LevelsPanel, null).gameObject;
        menu.PreviousButton = Button("PreviousButton", menu.LevelsPanel, null).gameObject;
        // This clears PreviousButton's own active flag, so it stays hidden even after LevelsPanel
        // is shown.
        menu.PreviousButton.SetActive(false);
        menu.LockImage = Make("LockImage", menu.LevelsPanel, active: false);
        menu.SettingsPanel = Make("SettingsPanel", active: false);
        menu.Fast = Button("Fast", menu.SettingsPanel, null);
        menu.Good = Button("Good", menu.SettingsPanel, null);
        menu.Beautiful = Button("Beautiful", menu.SettingsPanel, null);
        menu.Audio = new AudioMixer { name = "Mixer" };
        menu.MusicSlider = Make<Slider>("MusicSlider", menu.SettingsPanel);
        // The handler is called with no argument, so the slider's new value is dropped here.
        menu.MusicSlider.onValueChanged = value => menu.OnMusicValueChange();
        menu.SfxSlider = Make<Slider>("SfxSlider", menu.SettingsPanel);
        menu.SfxSlider.onValueChanged = value => menu.OnSfxValueChange();
        menu.LoadingPanel = Make("LoadingPanel", active: false);
        // The preview trucks with the cargo of the levels they show, tagged Barrel, and their cameras.
        string[][] cargo =
        {
            new[] { "WoodBarrels", "Barrels2", "WoodBarrels2" }, new[] { "WoodBarrells", "Barrels" },
            new[] { "Woods", "Pipes", "PipesCasings", "Woods2" }, new[] { "Stones", "Hedras", "Stones2" },
            new[] { "PipesJoints", "PipesBends" }, new[] { "Boxes" },
        };
        // Truck numbers 1 to 6 index cargo with number - 1, so cargo needs exactly six rows.
        // Truck3, for example, gets Woods, Pipes, PipesCasings and Woods2.
        for (int number = 1; number <= 6; number++)
        {
            GameObject truck = Make("Truck" + number);
            // This fills the fields Truck1AnimCam to Truck6AnimCam, each with an inactive AnimCam
            // child of its truck.
            Serialize(menu, "Truck" + number + "AnimCam", Make("AnimCam", truck, active: false));
            foreach (string name in cargo[number - 1])
            {
                Make(name, truck, active: false, tag: "Barrel");
            }
        }
    }

    static void BuildGamePlay()
    {
        PlayUI ui = Make<PlayUI>("PlayUI");
        ui.audiomixer = new AudioMixerGroup { name = "Sfx" };
        ui.SunnySky = new Material { name = "SunnySky" };
        ui.SnowSky = new Material { name = "SnowSky" };
        ui.RainSky = new Material { name = "RainSky" };
        ui.PlayPanel = Make("PlayPanel");
        ui.TimeLeft = Label("TimeLeft", ui.PlayPanel, "");
        ui.Arrow = new Sprite { name = "Arrow" };
        ui.Steer = new Sprite { name = "Steer" };
        // The field keeps the button's Image, not the Button, starting with the Steer sprite.
        ui.ArrowSteer = Button("ArrowSteer", ui.PlayPanel, ui.Steer).image;
        ui.PausePanel = Make("PausePanel", active: false);
        ui.LevelFailPanel = Make("LevelFailPanel", active: false);
        // This panel gets no PlayUI field here. It is held in a local so every truck's GamePlay
        // and the ad-button loop below share the same object.
        GameObject levelCompletePanel = Make("LevelCompletePanel", active: false);
        ui.GameAdOnLeft = Sprites("Left", 5);
        ui.GameAdOnRight = Sprites("Right", 5);
        // For each panel, this fills two fields named from the place, such as
        // GameAdOnLeftOnPausePanel and GameAdOnRightOnLevelFailPanel. Every panel's buttons share
        // the names GameAdOnLeft and GameAdOnRight, so GameObject.Find by those names returns the
        // first active one.
        foreach ((GameObject panel, string place) in new[] { (ui.PausePanel, "PausePanel"), (ui.LevelFailPanel, "LevelFailPanel"), (levelCompletePanel, "LevelCompletePanel") })
        {
            Serialize(ui, "GameAdOnLeftOn" + place, Button("GameAdOnLeft", panel, null));
            Serialize(ui, "GameAdOnRightOn" + place, Button("GameAdOnRight", panel, null));
        }
        ui.DirLight = Make<Light>("DirLight");
        ui.DirLight.gameObject.AddComponent<AudioSource>();
        ui.trn = Make<Terrain>("Terrain");
        ui.trn.terrainData = new TerrainData();
        ui.GrassTextures = new[] { new Texture2D { name = "Grass" }, new Texture2D { name = "Road" } };
        ui.SnowTextures = new[] { new Texture2D { name = "Snow" }, new Texture2D { name = "SnowRoad" } };
        ui.BridgeAndWater = Make("BridgeAndWater", active: false);
        ui.TruckStartPosition = new GameObject[3];
        // The three starts sit at x 0, 100 and 200, all at z 50.
        for (int index = 0; index < 3; index++)
        {
            ui.TruckStartPosition[index] = Make("TruckStart" + index);
            ui.TruckStartPosition[index].transform.position = new Vector3(100 * index, 0, 50);
            // A quaternion with y = 1 and the rest 0 is a half turn about the vertical axis.
            ui.TruckStartPosition[index].transform.rotation = new Quaternion { y = 1 };
        }
        // The trucks with their sounds, weather effects, and the cargo of their levels in its holder.
        string[] holders = { "Body", "BodyBack", "Trailer", "Body", "Body", "Body" };
        string[][] cargo =
        {
            new[] { "Barrels", "Barrels2" }, new[] { "WoodBarrels", "Barrels" }, new[] { "Woods", "Pipes", "PipesCasings" },
            new[] { "Stones", "Hedras" }, new[] { "PipesJoints", "PipesBends" }, new[] { "Boxes" },
        };
        for (int number = 1; number <= 6; number++)
        {
            // Every truck starts inactive, so a search for the Player tag finds nothing until one
            // truck is activated.
            GamePlay truck = Make<GamePlay>("Truck" + number, active: false, tag: "Player");
            truck.LevelCompletePanel = levelCompletePanel;
            truck.PlayPanel = ui.PlayPanel;
            GameObject sounds = Make("All Audio Sources", truck.gameObject);
            Make<AudioSource>("Engine", sounds);
            Make<AudioSource>("Horn", sounds);
            Make("Snow", truck.gameObject, active: false);
            Make("Rain", truck.gameObject, active: false);
            GameObject holder = Make(holders[number - 1], truck.gameObject);
            foreach (string name in cargo[number - 1])
            {
                Make(name, holder, active: false, tag: "Barrel");
            }
            // These fill Truck1 to Truck6 and TruckCam1 to TruckCam6; each camera is an inactive
            // root object.
            Serialize(ui, "Truck" + number, truck.gameObject);
            Serialize(ui, "TruckCam" + number, Make("TruckCam" + number, active: false));
        }
        for (int number = 1; number <= 4; number++)
        {
            // Gate1 to Gate4 are tagged Gate, and each has its BoxCollider switched off and an
            // Animator.
            BoxCollider gate = Make<BoxCollider>("Gate" + number, tag: "Gate");
            gate.enabled = false;
            gate.gameObject.AddComponent<Animator>();
        }
        // Stones is an inactive child of the active LandSlidingThings root.
        Make("Stones", Make("LandSlidingThings"), active: false);
        Make<BoxCollider>("LandSliding", tag: "LandSliding");
        Make<BoxCollider>("LevelEnd", tag: "LevelEnd").transform.position = new Vector3(300, 0, 400);
        Make<LookAt>("Pointer");
        // Ground's LevelFail script shares PlayUI's fail and play panels and holds PlayUI itself
        // in Temp.
        LevelFail ground = Make<LevelFail>("Ground");
        ground.LevelFailPanel = ui.LevelFailPanel;
        ground.PlayPanel = ui.PlayPanel;
        ground.Temp = ui;
    }

    /// <summary>
    /// The tag and parent are set before SetActive, so the active check already sees the parent. A
    /// child made active under an inactive parent still counts as inactive.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The object is made and activated before the component is added; while a builder runs,
    /// AddComponent's wake-up returns early.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new() =>
        Make(name, parent, active, tag).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, GameObject parent, Sprite sprite)
    {
        // The Image is added after the Button, on the same object, and may hold a null sprite.
        Button button = Make<Button>(name, parent);
        button.gameObject.AddComponent<Image>().sprite = sprite;
        return button;
    }

    /// <summary>
    /// For example, Sprites("Left", 5) gives Left0 to Left4.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(index => new Sprite { name = name + index }).ToArray();

    /// <summary>Sets a field by name, public or not, as the scene file would.</summary>
    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
