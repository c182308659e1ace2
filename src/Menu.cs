/*
 * Drives the main-menu and in-game UI state. Awake restores the saved mute setting, resets the
 * time scale and chooses a starting state from the loaded scene's name. For game menus, Update
 * reopens the win or lose panel each frame and lowers the volume outside play. GameOver and Win
 * only set state, and Select writes state directly as well.
 */
using UnityEngine;

public enum MenuType
{
    MainMenu,
    GameMenu
}

public enum MenuState
{
    None,
    Game,
    MainMenu,
    PauseGame,
    WinMenu,
    LooseMenu,
    LevelSelect
}

public class Menu : MonoBehaviour 
{
    public static Menu Instance;

    public MenuType menuType;
    public MenuState state;

    public GameObject gameMenuButton;
    public GameObject gameMenu;
    public GameObject winMenu;
    public GameObject looseMenu;

    private bool audioMuted = false;
    private int audioVol = 1;

    void Awake()
    {
        Instance = this;

        // Key AudioMute stores the volume, 1 for sound on and 0 for muted; a missing key counts as
        // sound on.
        audioVol = PlayerPrefs.GetInt ("AudioMute", 1);

        AudioListener.volume = audioVol;

        if (audioVol == 0)
        {
            audioMuted = true;
        } else
        {
            audioMuted = false;
        }

        // The pause and lose menus set timeScale to 0, and that global value carries over into a
        // newly loaded scene, so it is reset here.
        Time.timeScale = 1f;

        // Only scenes named game or menu choose a state; in any other scene the state set in the
        // inspector stays.
        if (Application.loadedLevelName == "game")
        {
            state = MenuState.Game;
        } else if (Application.loadedLevelName == "menu")
        {
            state = MenuState.MainMenu;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start() 
    {

    }

    void Update()
    {
        if (menuType == MenuType.GameMenu)
        {
            // The win and lose panels are activated again every frame while in those states; pause
            // and game need no work per frame.
            switch (state)
            {
                case MenuState.WinMenu:
                    ShowWinMenu ();
                    break;
                case MenuState.LooseMenu:
                    ShowLooseMenu ();
                    break;
                case MenuState.PauseGame:
                    break;
                case MenuState.Game:
                    break;
            }

            // When not muted, the volume drops to 0.3 in every state except Game (for example
            // while paused) and goes back to full during play; a muted listener stays at 0.
            if (!audioMuted)
            {
                if (state == MenuState.Game)
                {
                    AudioListener.volume = audioVol;
                } else
                {
                    AudioListener.volume = 0.3f;
                }
            }
        }
    }

    /// <summary>
    /// Flips mute, maps it to volume 0 or 1, and saves it at once under the same key that Awake
    /// reads.
    /// </summary>
    public void MuteSound()
    {
        audioMuted = !audioMuted;
        audioVol = audioMuted ? 0 : 1;
        AudioListener.volume = audioVol;
        PlayerPrefs.SetInt ("AudioMute", audioVol);
        PlayerPrefs.Save ();
    }

    public void QuitGame()
    {
        Application.Quit ();
    }

    // PLAY MENU//

    public void ShowGameMenu()
    {
        // Pausing freezes time-scaled motion until CloseGameMenu sets timeScale back to 1.
        state = MenuState.PauseGame;
        Time.timeScale = 0f;
        gameMenu.SetActive (true);
        gameMenuButton.SetActive (false);
    }


    private void ShowWinMenu()
    {
        winMenu.SetActive (true);
        gameMenuButton.SetActive (false);
    }


    private void ShowLooseMenu()
    {
        // Losing freezes time and mutes sounds through AudioController; ShowWinMenu leaves both
        // running.
        Time.timeScale = 0f;
        looseMenu.SetActive (true);
        AudioController.Instance.MuteSounds (true);
        gameMenuButton.SetActive (false);
    }

    /// <summary>
    /// Hides all three panels and restores normal time.
    /// </summary>
    private void CloseAllMenu()
    {
        winMenu.SetActive (false);
        looseMenu.SetActive (false);
        gameMenu.SetActive (false);

        Time.timeScale = 1f;
    }

    public void CloseGameMenu()
    {
        state = MenuState.Game;
        Time.timeScale = 1f;
        gameMenu.SetActive (false);
        gameMenuButton.SetActive (true);
    }

    /// <summary>
    /// GameOver and Win only set the state; Update shows the matching panel on the next frame.
    /// </summary>
    public void GameOver()
    {
        state = MenuState.LooseMenu;
    }

    public void Win()
    {
        state = MenuState.WinMenu;
    }

}
