/*
 * Drives the game through its text front end and checks the effects. Each test rebuilds the scene
 * with Start and feeds command lines to Program.Execute through Type; the lines are an object name
 * and a method, or wait with seconds. Asserts then read which objects are active, engine statics
 * such as time scale and volume, and the lines the engine printed. The constructor routes
 * Engine.Print into the printed list and gives the test its own PlayerPrefs file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game on the example's scene and types the example's lines. PlayerPrefs go to
/// a file of the test's own.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Holds every line the engine prints, in order; xUnit builds a new instance per test, so each
    /// test starts with an empty list.
    /// </summary>
    readonly List<string> printed = new List<string> ();

    public GameTests()
    {
        // The Guid keeps another test's saved settings out of this one. Within one test the file
        // survives every Start call, which the saved mute toggle relies on.
        PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "scanner-test-" + Guid.NewGuid () + ".txt");
        Engine.Print = printed.Add;
    }

    /// <summary>
    /// Starts the application anew: the scene is built, changed by the test, then its first frame runs.
    /// </summary>
    void Start(Action<GameObject> change = null, string name = null)
    {
        // Reset clears the engine statics left by an earlier test or an earlier Start in the same
        // test, before a new scene is built.
        Engine.Reset ();
        Scene.Build ();
        // The change runs after the scene exists but before its first frame, so startup code sees
        // it; some changes ignore the found object and set a static instead.
        if (change != null)
        {
            change (GameObject.Find (name));
        }
        Engine.RunFrame (Program.FrameLength);
    }

    static void Type(params string[] lines)
    {
        foreach (string line in lines)
        {
            // Lines run in order, one Execute each, so a wait between commands advances time at
            // that point.
            Program.Execute (line);
        }
    }

    static string Shown(params GameObject[] objects)
    {
        // Inactive objects are dropped and argument order is kept, so "LevelSelect,Body" means
        // exactly those two were active; if none is active the result is "".
        return string.Join (",", objects.Where (o => o.activeSelf).Select (o => o.name));
    }

    static string Screens()
    {
        GameController game = GameController.Instance;
        // The expected strings in the tests list screens in this fixed order.
        return Shown (game.mainScene, game.winScene, game.cameraScene, game.cameraSceneNGUI, game.prePlayWindow);
    }

    [Fact]
    public void StartUpShowsTheLevelSelectWithMusicAndBanner()
    {
        // Time is stopped before the first frame, and the next assert shows startup sets it back
        // to 1.
        Start (o => Time.timeScale = 0f, "Menu");
        Assert.Equal (1f, Time.timeScale);
        Assert.Equal (MenuState.LevelSelect, Menu.Instance.state);
        Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // Prepend puts the container first; only it and the level named Body are active at
        // startup.
        Assert.Equal ("LevelSelect,Body", Shown (Select.Instance.levels.Prepend (Select.Instance.levelSelectContainer).ToArray ()));
        Assert.Equal (0.3f, AudioListener.volume);
        Assert.Contains ("sound plays: track1", printed);
        Assert.Contains ("banner ad shown at Bottom", printed);
    }

    [Fact]
    public void BrowsingWrapsBothWays()
    {
        Start ();
        Type ("Select SwitchLeft");
        // From Body, one step left gives HipBone; two steps right from there give Pregnant,
        // passing through Body.
        Assert.Equal ("HipBone", Shown (Select.Instance.levels));
        Type ("Select SwitchRight", "Select SwitchRight");
        Assert.Equal ("Pregnant", Shown (Select.Instance.levels));
    }

    [Fact]
    public void EachTypeChoosesItsResults()
    {
        Start ();
        foreach (GameType type in Enum.GetValues (typeof(GameType)))
        {
            Type ("GameController SetResultSprites " + type);
            // The first sprite is named after the type plus "0", for example "Cat0", which shows
            // which set was loaded.
            Assert.Equal (type + "0", ResultChooser.Instance.sprites [0].name);
        }
    }

    [Fact]
    public void LoadLevelShowsTheCameraAndShowLevelSelectGoesBack()
    {
        Start ();
        Type ("Select LoadLevel");
        Assert.Equal (MenuState.Game, Menu.Instance.state);
        Assert.Equal ("GameContainer", Shown (Select.Instance.levelSelectContainer, Select.Instance.gameContainer));
        Assert.Equal ("CameraScene,CameraSceneNGUI,PrePlayWindow", Screens ());
        Type ("Select ShowLevelSelect");
        Assert.Equal (MenuState.LevelSelect, Menu.Instance.state);
        Assert.Equal ("LevelSelect", Shown (Select.Instance.levelSelectContainer, Select.Instance.gameContainer));
    }

    [Fact]
    public void CameraFeedPlaysStopsAndStarts()
    {
        Start ();
        Type ("Select LoadLevel");
        // The feed is taken from the WebCam renderer's texture, so stop and start are checked on
        // that same object.
        WebCamTexture feed = (WebCamTexture)GameObject.Find ("WebCam").GetComponent<Renderer> ().material.mainTexture;
        Assert.True (feed.isPlaying);
        Type ("WebCam StopWebCam");
        Assert.False (feed.isPlaying);
        Type ("WebCam StartWebCam");
        Assert.True (feed.isPlaying);
    }

    [Fact]
    public void CameraFeedNeedsPermission()
    {
        // Refusing permission before the first frame leaves the renderer without a texture and
        // stops any "camera feed" line, even after stop and start commands.
        Start (o => Application.authorizationRefused = true, "Menu");
        Type ("Select LoadLevel", "WebCam StopWebCam", "WebCam StartWebCam");
        Assert.Null (GameObject.Find ("WebCam").GetComponent<Renderer> ().material.mainTexture);
        Assert.DoesNotContain (printed, l => l.StartsWith ("camera feed"));
    }

    [Fact]
    public void ScanToTheLastFrameShowsAResultOfTheChosenType()
    {
        Start ();
        Type ("GameController SetResultSprites Cat", "Select LoadLevel", "Scanner OnPress true");
        // With time stopped, a 1.2 second wait still reaches the last frame, scan9. At 0.5 seconds
        // the next test sees scan5, about one frame per 0.1 seconds.
        Time.timeScale = 0f;
        Type ("wait 1.2");
        Assert.Equal ("scan9", GameObject.Find ("Scanner").GetComponent<UI2DSprite> ().sprite2D.name);
        // The scan sound starts once while the press is held. The last sound line shows it stops
        // when the scan completes, before the release.
        Assert.Single (printed, "sound plays: scan");
        Assert.Equal ("sound stops: scan", printed.Last (l => l.StartsWith ("sound")));
        Type ("Scanner OnPress false");
        // Releasing after a full scan picks the result from the Cat set chosen first and switches
        // to the win screen.
        Assert.Contains (ResultChooser.Instance.result.sprite2D, GameController.Instance.Cat);
        Assert.Equal ("WinScene,PrePlayWindow", Screens ());
    }

    [Fact]
    public void LettingGoEarlyResetsTheScanWithoutResult()
    {
        Start ();
        Type ("Select LoadLevel", "Scanner OnPress true", "wait 0.5");
        UI2DSprite scanner = GameObject.Find ("Scanner").GetComponent<UI2DSprite> ();
        Assert.Equal ("scan5", scanner.sprite2D.name);
        Type ("Scanner OnPress false");
        // Releasing at scan5 resets the scanner to scan0 and leaves the result sprite null.
        Assert.Equal ("scan0", scanner.sprite2D.name);
        Assert.Equal ("sound stops: scan", printed.Last (l => l.StartsWith ("sound")));
        Assert.Null (ResultChooser.Instance.result.sprite2D);
    }

    [Fact]
    public void ScreenSwitchesShowAndHideTheirScreens()
    {
        Start ();
        Type ("GameController ShowCameraScene", "GameController TogglePrePlayWindow");
        Assert.Equal ("CameraScene,CameraSceneNGUI", Screens ());
        Type ("GameController ShowWinScene");
        Assert.Equal ("WinScene", Screens ());
        Type ("GameController ShowMainScene");
        Assert.Equal ("MainScene,PrePlayWindow", Screens ());
        // Unlike the GameController switches, SceneController's ShowWinScene leaves the camera
        // screens and the pre-play window on.
        Type ("SceneController ShowCameraScene", "SceneController ShowWinScene");
        Assert.Equal ("WinScene,CameraScene,CameraSceneNGUI,PrePlayWindow", Screens ());
        // SceneController's ShowMainScene hides the win and camera screens but leaves the pre-play
        // window off, as it was toggled.
        Type ("GameController TogglePrePlayWindow", "SceneController ShowMainScene");
        Assert.Equal ("MainScene", Screens ());
    }

    [Fact]
    public void AdsShowAndReloadAndShowBannerNeedsAdMob()
    {
        Start ();
        // Clearing drops the banner line printed at startup, so the expected list holds only these
        // three commands.
        printed.Clear ();
        Type ("SceneController ShowInterstitialBanner", "GameController ShowBanner", "SceneController ReloadNormalBanner");
        // GameController ShowBanner prints an interstitial line, and reloading the banner prints a
        // removal and then a new banner.
        Assert.Equal (new[] { "interstitial ad shown", "interstitial ad shown", "banner ad removed", "banner ad shown at Bottom" }, printed);
        UnityEngine.Object.Destroy (AdMob.Instance.gameObject);
        printed.Clear ();
        // With the ad object destroyed, ShowBanner prints nothing.
        Type ("GameController ShowBanner");
        Assert.Empty (printed);
    }

    [Fact]
    public void SoundToggleIsSavedAndSetsTheVolume()
    {
        Start ();
        Type ("Menu MuteSound");
        // After a restart the saved mute gives volume 0 in the game.
        Start ();
        Type ("Select LoadLevel");
        Assert.Equal (0f, AudioListener.volume);
        // Unmuting from the level select gives the menu volume 0.3; after another restart the game
        // volume is 1.
        Type ("Select ShowLevelSelect", "Menu MuteSound");
        Assert.Equal (0.3f, AudioListener.volume);
        Start ();
        Type ("Select LoadLevel");
        Assert.Equal (1f, AudioListener.volume);
    }

    [Fact]
    public void PauseStopsTimeAndCloseUndoesIt()
    {
        Start ();
        // The game menu stops time and takes the place of the menu button; closing it restores
        // time, game volume and the button.
        Type ("Select LoadLevel", "Menu ShowGameMenu");
        Assert.Equal (0f, Time.timeScale);
        Assert.Equal ("GameMenu", Shown (Menu.Instance.gameMenu, Menu.Instance.gameMenuButton));
        Type ("Menu CloseGameMenu");
        Assert.Equal (1f, Time.timeScale);
        Assert.Equal (1f, AudioListener.volume);
        Assert.Equal ("GameMenuButton", Shown (Menu.Instance.gameMenu, Menu.Instance.gameMenuButton));
    }

    [Fact]
    public void WinShowsItsMenuAndLosingStopsTimeAndSounds()
    {
        Start ();
        Type ("Menu Win");
        Assert.Equal ("WinMenu", Shown (Menu.Instance.winMenu, Menu.Instance.looseMenu, Menu.Instance.gameMenuButton));
        // Start between the two cases clears the win state. GameOver also stops time and mutes the
        // audio controller's source.
        Start ();
        Type ("Menu GameOver");
        Assert.Equal ("LooseMenu", Shown (Menu.Instance.winMenu, Menu.Instance.looseMenu, Menu.Instance.gameMenuButton));
        Assert.Equal (0f, Time.timeScale);
        Assert.True (AudioController.Instance.GetComponent<AudioSource> ().mute);
    }

    [Fact]
    public void QuitEndsTheExample()
    {
        Engine.Reset ();
        // Main reads its commands from console input. The missing "volume: 0" line shows the
        // MuteSound after the quit had no effect.
        Console.SetIn (new StringReader ("Menu QuitGame\nMenu MuteSound\n"));
        Program.Main ();
        Assert.Contains ("application quits", printed);
        Assert.DoesNotContain ("volume: 0", printed);
    }

    [Fact]
    public void NormalPlayPlaysThePlaylistInOrderAcrossASceneLoad()
    {
        Start ();
        Type ("wait 4");
        // The scene is unloaded and rebuilt without Reset, so a player that survives the load
        // keeps its place. Four plays in ten seconds show no restart at track1 after the reload.
        Engine.UnloadScene ();
        Scene.Build ();
        Type ("wait 6");
        // Substring(13) strips the 13 characters of "sound plays: ", leaving the track name.
        Assert.Equal (new[] { "track1", "track2", "track3", "track1" }, printed.Where (l => l.StartsWith ("sound plays")).Select (l => l.Substring (13)));
    }

    [Fact]
    public void RandomPlayEmptyPlaylistAndSecondPlayer()
    {
        Start (o => o.GetComponent<MusicPlayer> ().musicPlayerMode = MusicPlayerMode.RandomPlay, "MusicPlayer");
        Type ("wait 20");
        // Over 20 seconds, random mode plays at least five tracks.
        Assert.True (printed.Count (l => l.StartsWith ("sound plays: track")) >= 5);
        printed.Clear ();
        Start (o => o.GetComponent<MusicPlayer> ().playlist = new AudioClip[0], "MusicPlayer");
        MusicPlayer first = MusicPlayer.Instance;
        GameObject second = new GameObject ("SecondPlayer");
        // The second player is created after the first frame. By the next frame it is destroyed
        // and Instance still points to the first.
        second.AddComponent<MusicPlayer> ().dontDestroy = true;
        Type ("wait 1");
        // With an empty playlist nothing plays.
        Assert.DoesNotContain (printed, l => l.StartsWith ("sound plays"));
        Assert.False (second);
        Assert.Same (first, MusicPlayer.Instance);
    }

    [Fact]
    public void RateUsOpensTheLinkAndHidesWithoutAndroid()
    {
        Start ();
        Type ("RateUs OnClick");
        Assert.Contains ("opens URL: market://details?id=com.example.scanner", printed);
        // With android off, the RateUs object is gone after the first frame.
        Start (o => o.GetComponent<OpenUrl> ().android = false, "RateUs");
        Assert.Null (GameObject.Find ("RateUs"));
        object sent = null;
        EventHandler handler = (sender, args) => sent = sender;
        WP8Statics.OpenUrlHandle += handler;
        // The handler stores the sender, and the assert shows the event passes the link string as
        // sender.
        WP8Statics.FireOpenUrl ("link");
        WP8Statics.OpenUrlHandle -= handler;
        Assert.Equal ("link", sent);
    }

    [Fact]
    public void CameraFollowsAndFacesItsTarget()
    {
        Engine.Reset ();
        Transform target = new GameObject ("Target").transform;
        target.position = new Vector3 (1f, 2f, 3f);
        CameraFollow2D follow = new GameObject ("Camera").AddComponent<CameraFollow2D> ();
        follow.target = target;
        follow.lookAtTarget = true;
        Engine.RunFrame (0.1f);
        Engine.RunFrame (0.1f);
        // Two 0.1 second frames bring the camera to (-1, 3, 0) in Vector3's ToString format.
        Assert.Equal ("(-1, 3, 0)", follow.transform.position.ToString ());
        // The camera faces its target when its rotated forward vector equals the unit vector
        // toward the target, so this difference is near zero.
        Vector3 faced = follow.transform.rotation * Vector3.forward - (target.position - follow.transform.position).normalized;
        Assert.True (faced.magnitude < 0.001f);
    }

    [Fact]
    public void LifetimeCountsScaledTime()
    {
        Engine.Reset ();
        GameObject spark = new GameObject ("Spark");
        spark.AddComponent<LifetimeDestroyer> ().lifeTime = 1f;
        Engine.RunFrame (0.6f);
        Time.timeScale = 0f;
        // Stopped time adds nothing, so the total stays 0.6 of the 1 second life and the object
        // survives.
        Engine.RunFrame (0.6f);
        Assert.True (spark);
        Time.timeScale = 1f;
        // A third frame brings the total to 1.2, past the 1 second life, and the object is
        // destroyed; false here means destroyed.
        Engine.RunFrame (0.6f);
        Assert.False (spark);
    }

    [Fact]
    public void SecondsToTimeShowsMinutesSecondsAndFraction()
    {
        // 75.25 seconds is 1 minute and 15 seconds with a fraction of .25.
        Assert.Equal ("1:15.25", Helper.SecondsToTime (75.25f));
    }
}
