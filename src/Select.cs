/*
 * Level picker that shows one entry of levels at a time and steps left or right with wraparound.
 * It also switches between the level-select and game containers and writes the matching state into
 * Menu.Instance.
 */
using UnityEngine;


public class Select : MonoBehaviour
{
    public static Select Instance;

    public GameObject mainMenuContainer;
    public GameObject levelSelectContainer;
    public GameObject gameContainer;

    public GameObject[] levels;

    public int levelIndex;
    public int maxLevelIndex;
    public int prevLevelIndex;

    void Awake()
    {
        Instance = this;
        // Needs a non-empty levels array; with three levels the index runs from 0 to 2.
        maxLevelIndex = levels.Length - 1;
    }

    void Start()
    {
        ShowLevelSelect ();
    }

    void Update()
    {
    }

    public void SwitchLeft()
    {
        prevLevelIndex = levelIndex;

        // Stepping left from 0 wraps to the last level (2 when there are three); SwitchRight wraps
        // from the last level back to 0.
        if (levelIndex == 0)
        {
            levelIndex = maxLevelIndex;
        } else
        {
            levelIndex--;
        }

        levels [levelIndex].SetActive (true);
        levels [prevLevelIndex].SetActive (false);
    }

    public void SwitchRight()
    {
        prevLevelIndex = levelIndex;

        levels [levelIndex].SetActive (false);

        if (levelIndex == maxLevelIndex)
        {
            levelIndex = 0;
        } else
        {
            levelIndex++;
        }

        levels [levelIndex].SetActive (true);
        levels [prevLevelIndex].SetActive (false);
    }

    public void ShowLevelSelect()
    {
        // Writes Menu's state directly, so Menu.Instance must already be set by Menu's Awake when
        // Start calls this.
        Menu.Instance.state = MenuState.LevelSelect;

        levelSelectContainer.SetActive (true);
        gameContainer.SetActive (false);
    }

    public void CloseLevelSelect()
    {
        Menu.Instance.state = MenuState.Game;

        levelSelectContainer.SetActive (false);
        gameContainer.SetActive (true);
    }

    public void LoadLevel()
    {
        // Closing first sets the state to Game, then the camera scene is shown.
        CloseLevelSelect ();

        SceneController.Instance.ShowCameraScene ();
    } 
}
