/*
 * Button script that opens the Android link when clicked and hides itself when the android flag is
 * off; WP8Statics passes URLs to any handler subscribed to OpenUrlHandle.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {

    public string andoidURL;
    public string iosURL;
    public string wp8URL;
    public bool android = true;
    public bool IOS = true;
    public bool WP8 = true;

	void Start () 
    {
        if (!android)
        {
            gameObject.SetActive (false);
        }
	}
	
    void OnClick()
    {
        Application.OpenURL (andoidURL);
    }

}

public static class WP8Statics
{
    public static event System.EventHandler OpenUrlHandle;

    public static void FireOpenUrl(string url)
    {
        // Raises the event with the URL as sender and null arguments; with no subscriber nothing
        // happens.
        if (OpenUrlHandle != null)
        {
            OpenUrlHandle (url, null);
        }
    }
}
