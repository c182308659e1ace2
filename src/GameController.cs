/*
 * Switches between the scene's panel groups and supplies result images. Awake registers the
 * singleton and fills results, which maps each GameType to its sprite array from the inspector.
 * Each Show method turns one panel group on and the others off. SetResultSprites hands the chosen
 * array to ResultChooser, and ShowBanner asks AdMob for an interstitial when an AdMob object
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour 
{
    public static GameController Instance;

    public GameObject mainScene;
    public GameObject winScene;
    public GameObject cameraScene;
    public GameObject cameraSceneNGUI;
    public GameObject prePlayWindow;

    public Sprite[] Body;
    public Sprite[] Pregnant;
    public Sprite[] Lungs;
    public Sprite[] Chest;
    public Sprite[] Feet;
    public Sprite[] Bag;
    public Sprite[] Hand;
    public Sprite[] Head;
    public Sprite[] Cat;
    public Sprite[] HipBone;


    /// <summary>
    /// Never assigned here, so it holds GameType.Body, the enum's first value; the fields below
    /// each hold one fixed GameType.
    /// </summary>
    [HideInInspector]
    public GameType body;
    public Dictionary<GameType, Sprite[]> results = new Dictionary<GameType, Sprite[]>();

    [HideInInspector]public GameType pregnant = GameType.Pregnant;
    [HideInInspector]public GameType lungs = GameType.Lungs;
    [HideInInspector]public GameType chest = GameType.Chest;
    [HideInInspector]public GameType feet = GameType.Feet;
    [HideInInspector]public GameType bag = GameType.Bag;
    [HideInInspector]public GameType hand = GameType.Hand;
    [HideInInspector]public GameType head = GameType.Head;
    [HideInInspector]public GameType cat = GameType.Cat;
    [HideInInspector]public GameType hipBone = GameType.HipBone;
    /// <summary>
    /// Filling results in Awake means other objects can call SetResultSprites from their own Start.
    /// </summary>
    void Awake ()
    {
        Instance = this;
        FillResults ();
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Add throws on a duplicate key, so this must run only once per instance; all ten GameType
    /// values are added, so a lookup by type always finds an entry.
    /// </summary>
    void FillResults()
    {
        results.Add (GameType.Bag, Bag);
        results.Add (GameType.Body, Body);
        results.Add (GameType.Cat, Cat);
        results.Add (GameType.Chest, Chest);
        results.Add (GameType.Feet, Feet);
        results.Add (GameType.Hand, Hand);
        results.Add (GameType.Head, Head);
        results.Add (GameType.HipBone, HipBone);
        results.Add (GameType.Lungs, Lungs);
        results.Add (GameType.Pregnant, Pregnant);
    }

    public void ShowMainScene()
    {
        mainScene.SetActive (true);
        winScene.SetActive (false);
        cameraScene.SetActive (false);
        cameraSceneNGUI.SetActive (false);
        // Only the main scene reopens the pre-play window; the other Show methods leave it as it
        // was.
        prePlayWindow.SetActive (true);
    }

    public void ShowWinScene()
    {
        mainScene.SetActive (false);
        winScene.SetActive (true);
        cameraScene.SetActive (false);
        cameraSceneNGUI.SetActive (false);
    }

    public void ShowCameraScene()
    {
        mainScene.SetActive (false);
        winScene.SetActive (false);
        cameraScene.SetActive (true);
        cameraSceneNGUI.SetActive (true);
    }

    public void TogglePrePlayWindow()
    {
        prePlayWindow.SetActive (!prePlayWindow.activeSelf);
    }

    public void SetResultSprites(GameType type)
    {
        // Arrays are references, so ResultChooser reads the same array that was set in the
        // inspector.
        ResultChooser.Instance.sprites = results [type];
    }

    public void ShowBanner()
    {
        // The Unity null check lets a scene without an AdMob object skip the banner silently.
        if (AdMob.Instance)
        {
            AdMob.Instance.ShowInterstitialBanner ();
        }
    }
}
