// Stand-in for the NGUI interface kit: the 2D sprite widget, the texture widget and its unscaled
// frame time. Taps reach the game as NGUI sends them, through GameObject.SendMessage.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
    Sprite shown;

    public Sprite sprite2D
    {
        get { return shown; }
        set { Engine.Change (ref shown, value, gameObject.name + " shows " + value.name); }
    }
}

public class UITexture : MonoBehaviour
{
}

public static class RealTime
{
    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
