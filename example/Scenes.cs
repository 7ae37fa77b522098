// The engine's part: the build's scenes, each built in code as the editor's scene holds it. Art is
// left out; sound clips are blank placeholders named after their fields.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes[0] = ("MainMenu", MainMenu);
        Engine.scenes[1] = ("PointByPoint", PointByPoint);
        // Build index 2, time trial, has no code in this project and so no scene.
        Engine.scenes[3] = ("Survival", Survival);
    }

    public static void MainMenu()
    {
        var menu = Add<MainMenu>("MainMenu");
        menu.playButton = Make("PlayButton");
        var selection = Add<SelectionScreen>("SelectionScreen");
        selection.gameObject.SetActive(false);
        menu.Selectionscene = selection.gameObject;
        selection.tutorial = Make("Tutorial", 0, 0, selection.transform);
        selection.tutorial.SetActive(false);
        Add<LeaderBoardManager>("LeaderBoardManager");
        Add<RequestBanner>("RequestBanner");

        var sound = Add<SoundManager>("SoundManager");
        sound.isMultipleSounds = true;
        sound.inGameLoopAudioSource = Make("InGameLoop", 0, 0, sound.transform).AddComponent<AudioSource>();
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(sound, new AudioClip { name = field.Name });
        sound.HappySound = new[] { new AudioClip { name = "HappySound" } };
    }

    public static void PointByPoint()
    {
        var game = Add<GameManager>("GameManager");
        var sea = Sea<ScoreCollector>();
        game.clouds = new[] { Prefab<Cloud>("Cloud", true, 0.5f) };
        game.rightClouds = new[] { Prefab<Cloud>("RightCloud", false, 0.5f) };
        game.backFishes = new[] { Prefab<BackFishes>("BackFish", true, 1) };
        game.rightbackFishes = new[] { Prefab<BackFishes>("RightBackFish", false, 1) };
        game.waves = new[] { Prefab<SeaStuff>("Wave", true, 1) };
        game.rightwaves = new[] { Prefab<SeaStuff>("RightWave", false, 1) };
        game.fishes = new[] { Prefab<Fishes>("Fish", true, 2, "Fish") };
        game.rightfishes = new[] { Prefab<Fishes>("RightFish", false, 2, "Fish") };
        game.garbadges = new[] { Prefab<Garbadge>("Garbage", true, 2, "Garbadge") };
        game.rightgarbadges = new[] { Prefab<Garbadge>("RightGarbage", false, 2, "Garbadge") };
        game.scoreLabel = sea.score;
        game.WaterAmountInBOatProgressBar = sea.water;
        game.boatParent = sea.boat;
        game.ToDeactive = sea.toDeactive;
        game.gameOverPanel = sea.panel;
        game.gameOverScore = sea.panelScore;
        game.gameOverHighScore = sea.panelHighScore;
        game.buttons = sea.buttons;
    }

    public static void Survival()
    {
        var game = Add<SurvivalMode>("SurvivalMode");
        var sea = Sea<SurvivalScoreCounter>();
        game.survivalStuff = new[] { Prefab<Fishes>("Whale", true, 2, "whale"), Prefab<Fishes>("SmallFish", true, 2, "SmallFish"), Prefab<Fishes>("MediumFish", true, 2, "MediumFish"), Prefab<SurvivalGarbadge>("Bomb", true, 2, "Bomb") };
        game.rightSurvivalStuff = new[] { Prefab<Fishes>("RightWhale", false, 2, "whale"), Prefab<Fishes>("RightSmallFish", false, 2, "SmallFish"), Prefab<Fishes>("RightMediumFish", false, 2, "MediumFish"), Prefab<SurvivalGarbadge>("RightBomb", false, 2, "Bomb") };
        game.scoreLabel = sea.score;
        game.ToDeactive = sea.toDeactive;
        game.gameOverPanel = sea.panel;
        game.gameOverScore = sea.panelScore;
        game.gameOverHighScore = sea.panelHighScore;
    }

    public class Stage
    {
        public Text score, panelScore, panelHighScore;
        public Image water;
        public GameObject boat, panel;
        public GameObject[] buttons, toDeactive;
    }

    /// <summary>
    /// What both games share: the boat with its collector, the slider, the hook on its wire, the
    /// labels and the game-over panel. At full length the wire lowers the hook to y -4, the bottom
    /// of the fish lanes; pulled in, the hook is back in the boat's box.
    /// </summary>
    public static Stage Sea<TCollector>() where TCollector : Component
    {
        var sea = new Stage { score = Add<Text>("Score", 0, 4.5f), water = Add<Image>("WaterBar", 14, 4.5f) };
        sea.water.fillAmount = 0;
        sea.boat = Make("Boat", 7, 1.5f);
        sea.boat.AddComponent<Animator>();
        sea.boat.AddComponent<BoxCollider2D>().size = new Vector2(3, 1);
        sea.boat.AddComponent<TCollector>();
        var slider = Add<BoatMovemnet>("Slider", 7, -5);
        slider.boat = sea.boat.transform;
        slider.gameObject.AddComponent<Scrollbar>().value = 0.5f;

        var wire = Add<HookController>("HookWire", 7, 1.5f, sea.boat.transform);
        wire.hookWire = wire.gameObject;
        var hook = Add<Hook>("Hook", 7, 1.5f);
        hook.hookPosition = Make("HookPoint", 7, 0.95f, wire.transform).transform;
        wire.transform.localScale = new Vector3(1, 0, 1);
        hook.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        wire.hook = hook.gameObject;

        sea.panel = Make("GameOverPanel", 7, 1);
        sea.panel.SetActive(false);
        sea.panelScore = Add<Text>("GameOverScore", 7, 2, sea.panel.transform);
        sea.panelHighScore = Add<Text>("GameOverHighScore", 7, 1, sea.panel.transform);
        sea.buttons = new[] { Make("Replay", 5, -1, sea.panel.transform), Make("Home", 9, -1, sea.panel.transform) };
        foreach (GameObject button in sea.buttons)
            button.AddComponent<Animator>();
        sea.toDeactive = new[] { sea.score.gameObject, slider.gameObject };
        return sea;
    }

    /// <summary>
    /// A prefab: an inactive object that moves along x away from its side and leaves past the
    /// other side.
    /// </summary>
    static Transform Prefab<T>(string name, bool fromLeft, float speed, string tag = "Untagged") where T : SeaStuff
    {
        var stuff = Add<T>(name, fromLeft ? -5 : 18);
        stuff.gameObject.tag = tag;
        stuff.gameObject.SetActive(false);
        stuff.speed = speed;
        stuff.mydirection = fromLeft ? 1 : -1;
        stuff.isGreatertarget = fromLeft;
        stuff.mytargetPoint = fromLeft ? 19 : -6;
        if (tag != "Untagged")
            stuff.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.6f);
        return stuff.transform;
    }

    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static T Add<T>(string name, float x = 0, float y = 0, Transform parent = null) where T : Component => Make(name, x, y, parent).AddComponent<T>();
}
