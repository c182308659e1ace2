// Builds the game's scene in code, as the engine's scene file would: the objects, their components
// and the fields set before Awake. Art and sounds are blank placeholders: named sprites and clips.
using System;
using UnityEngine;

public static class Scene
{
    public static void Build()
    {
        // Build runs before the first frame, while Engine.running is false, so none of the
        // SetActive or sprite2D changes below prints a line.
        Application.loadedLevelName = "game";

        GameObject mainScene = new GameObject ("MainScene");
        GameObject levelSelect = Child ("LevelSelect", mainScene, true);
        // Objects below an inactive parent are not activeInHierarchy, so GameObject.Find misses
        // them and their components get no Awake until the parent is shown; WebCam, for example,
        // waits for CameraScene.
        GameObject gameContainer = Child ("GameContainer", mainScene, false);
        GameObject prePlayWindow = Child ("PrePlayWindow", mainScene, true);
        GameObject cameraScene = Child ("CameraScene", null, false);
        GameObject cameraSceneNGUI = Child ("CameraSceneNGUI", null, false);
        GameObject winScene = Child ("WinScene", null, false);

        WebCamHandler webCam = Child ("WebCam", cameraScene, true).AddComponent<WebCamHandler> ();
        webCam.gameObject.AddComponent<Renderer> ();

        // The same clip also goes into AudioController.sounds below, so PlayLoopSound can find it
        // by its name "scan".
        AudioClip scan = new AudioClip ("scan", 1f);
        GameObject scanner = Child ("Scanner", cameraSceneNGUI, true);
        UI2DSprite scannerSprite = scanner.AddComponent<UI2DSprite> ();
        SpriteAnimation animation = scanner.AddComponent<SpriteAnimation> ();
        // Gives ten sprites named scan0 to scan9, and the scanner widget starts on scan0.
        animation.sprites = Sprites ("scan", 10);
        animation.framesPerSecond = 10;
        animation.sound = scan;
        scannerSprite.sprite2D = animation.sprites [0];

        // AddComponent does not call Awake, so the fields set here are in place before the first
        // frame's Awake reads them.
        GameController gameController = Child ("GameController", null, true).AddComponent<GameController> ();
        gameController.mainScene = mainScene;
        gameController.winScene = winScene;
        gameController.cameraScene = cameraScene;
        gameController.cameraSceneNGUI = cameraSceneNGUI;
        gameController.prePlayWindow = prePlayWindow;

        SceneController sceneController = Child ("SceneController", null, true).AddComponent<SceneController> ();
        sceneController.mainScene = mainScene;
        sceneController.winScene = winScene;
        sceneController.cameraScene = cameraScene;
        sceneController.cameraSceneNGUI = cameraSceneNGUI;

        Select select = Child ("Select", null, true).AddComponent<Select> ();
        select.levelSelectContainer = levelSelect;
        select.gameContainer = gameContainer;
        // The array is sized by the enum's value count and indexed by (int)type, so GameType
        // values must run 0, 1, 2 and so on without gaps; only the value 0 starts shown.
        select.levels = new GameObject[Enum.GetValues (typeof(GameType)).Length];
        foreach (GameType type in Enum.GetValues (typeof(GameType)))
        {
            select.levels [(int)type] = Child (type.ToString (), levelSelect, type == 0);
            // GameController needs a public field named after each GameType value; otherwise
            // GetField returns null and SetValue throws.
            typeof(GameController).GetField (type.ToString ()).SetValue (gameController, Sprites (type.ToString (), 3));
        }

        Menu menu = Child ("Menu", null, true).AddComponent<Menu> ();
        menu.menuType = MenuType.GameMenu;
        menu.gameMenuButton = Child ("GameMenuButton", null, true);
        menu.gameMenu = Child ("GameMenu", null, false);
        menu.winMenu = Child ("WinMenu", null, false);
        menu.looseMenu = Child ("LooseMenu", null, false);

        Child ("ResultChooser", null, true).AddComponent<ResultChooser> ().result = Child ("Result", winScene, true).AddComponent<UI2DSprite> ();
        // AudioController's RequireComponent makes AddComponent add an AudioSource before it.
        Child ("AudioController", null, true).AddComponent<AudioController> ().sounds = new[] { scan };

        AdMob adMob = Child ("AdMob", null, true).AddComponent<AdMob> ();
        adMob.bannerAdUnitId = "banner-unit";
        adMob.interstitialAdUnitId = "interstitial-unit";

        MusicPlayer music = Child ("MusicPlayer", null, true).AddComponent<MusicPlayer> ();
        music.dontDestroy = true;
        // Clip lengths are in seconds; AudioSource.Advance ends a clip that does not loop once its
        // time reaches the length.
        music.playlist = new[] { new AudioClip ("track1", 3f), new AudioClip ("track2", 4f), new AudioClip ("track3", 2f) };

        Child ("RateUs", null, true).AddComponent<OpenUrl> ().andoidURL = "market://details?id=com.example.scanner";
    }

    /// <summary>
    /// A null parent leaves the object at the top of the scene.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active)
    {
        GameObject child = new GameObject (name);
        child.transform.parent = parent == null ? null : parent.transform;
        child.SetActive (active);
        return child;
    }

    /// <summary>
    /// Names run from index 0: for example, Sprites("scan", 3) gives scan0, scan1 and scan2.
    /// </summary>
    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites [i] = new Sprite (name + i);
        }
        return sprites;
    }
}
