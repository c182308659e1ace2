/*
 * Singleton that switches between the main, win and camera panel groups and forwards banner calls
 * to AdMob.Instance, which must exist when those calls are made. Select.LoadLevel uses it to show
 * the camera scene.
 */
using UnityEngine;

public class SceneController : MonoBehaviour 
{
    public static SceneController Instance;

    public GameObject mainScene;
    public GameObject winScene;
    public GameObject cameraScene;
    public GameObject cameraSceneNGUI;

	// Use this for initialization
	void Awake () 
    {
        Instance = this;
	}
	
	void Start () 
    {

	}

    void Update()
    {
        
    }

    public void ShowMainScene()
    {
        mainScene.SetActive (true);
        winScene.SetActive (false);
        cameraScene.SetActive (false);
        cameraSceneNGUI.SetActive (false);
    }

    public void ShowWinScene()
    {
        // Only the main and win groups are toggled here, so the camera objects keep whatever state
        // they already had.
        mainScene.SetActive (false);
        winScene.SetActive (true);
    }

    public void ShowCameraScene()
    {
        mainScene.SetActive (false);
        winScene.SetActive (false);
        cameraScene.SetActive (true);
        cameraSceneNGUI.SetActive (true);
    }

    public void ReloadNormalBanner()
    {
        AdMob.Instance.ReloadNormalBanner ();
    }

    public void ShowInterstitialBanner()
    {
        AdMob.Instance.ShowInterstitialBanner ();
    }
}
