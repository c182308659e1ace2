using UnityEngine;

/// <summary>
/// Shows a random picture of the chosen type on the result screen. GameController.SetResultSprites
/// sets sprites.
/// </summary>
public class ResultChooser : MonoBehaviour
{
    public static ResultChooser Instance;

    public Sprite[] sprites;
    public UI2DSprite result;

    void Awake()
    {
        Instance = this;
    }

    public void GenerateResult()
    {
        result.sprite2D = sprites [Random.Range (0, sprites.Length)];
        GameController.Instance.ShowWinScene ();
    }
}
