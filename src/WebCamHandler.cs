using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a camera feed on this object's Renderer material.
/// </summary>
public class WebCamHandler : MonoBehaviour
{
    public static WebCamHandler Instance;

    public int requestWidth = 320;
    public int requestHeight = 240;

    public bool iosFix;

    WebCamTexture webcam;
    UITexture texture;
    WebCamDevice[] devices;
    string deviceName;
    WebCamTexture wct;
    string resultString;
    bool update = false;
    Color32[] data;
    Quaternion baseRotation;
    Renderer renderer;

    void Awake()
    {
        Instance = this;
        renderer = GetComponent<Renderer> ();
        IOSFix ();
        SwitchOffIfWP8 ();
    }

    // Use this for initialization
    IEnumerator Start () 
    {
        yield return Application.RequestUserAuthorization (UserAuthorization.WebCam);

        // devices[0] is used, so at least one camera must be present. Width, height and 24 fps are
        // requests that the device may not match exactly.
        if (Application.HasUserAuthorization (UserAuthorization.WebCam))
        {
            devices = WebCamTexture.devices;
            deviceName = devices [0].name;
            wct = new WebCamTexture (deviceName, requestWidth, requestHeight, 24);
            renderer.material.mainTexture = wct;
            baseRotation = transform.rotation;
            wct.Play ();
            resultString = "no problems";

        } else
        {
            resultString = "no permission!";
        }
    }

	// Update is called once per frame
	void Update ()
    {

    }

    /// <summary>
    /// The isPlaying checks keep Play and Stop from being called twice. wct is created only in
    /// Start, after permission is granted, so without it they do nothing.
    /// </summary>
    public void StartWebCam()
    {
        if (wct != null && !wct.isPlaying)
        {
            wct.Play ();
        }
    }

    public void StopWebCam()
    {
        if (wct != null && wct.isPlaying)
        {
            wct.Stop ();
        }
    }

    void IOSFix()
    {

    }

    void SwitchOffIfWP8()
    {
    }
}
