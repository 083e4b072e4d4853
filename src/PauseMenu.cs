using UnityEngine;
using UnityEngine.SceneManagement;


//menu, pause, and scene change
public class PauseMenu : MonoBehaviour
{

    public static PauseMenu instance;

    //scene names
    public string mainMenu;
    public string versusMode;
    public string historyMode;
    public string PJHistory;

    //UI
    public GameObject pausePanel;
    public bool isPaused;
    
    public void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            PauseUnPause();
        }
    }

    //pause logic when the player in the game scene
    public void PauseUnPause()
    {
        // timeScale 0 freezes deltaTime-based motion, but Update and input still run, so Escape
        // can still unpause.
        if (isPaused == true)
        {
            isPaused = false;
            pausePanel.SetActive(false);
            Time.timeScale = 1f;

        }
        else
        {
            isPaused = true;
            pausePanel.SetActive(true);
            Time.timeScale = 0f;
        }
    }

    //if you lose in rehen modes, a random random member escape
    public void FairCrewMember()
    {
        // Crew never drops below 1; with 1 or fewer members the loss changes nothing.
        if (PlayerStats.Instance.tripulationNumber > 1)
        {
            PlayerStats.Instance.tripulationNumber = PlayerStats.Instance.tripulationNumber - 1;
        }
    }

    //go back main menu

    public void MainMenu()
    {
        // Each scene change resets timeScale first, because a load from the paused menu would
        // otherwise start the next scene frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(mainMenu);
    }

    //Battle/duel/rehen section
    public void VersusMode()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(versusMode);
    }

    //main game part.
    public void HistoryMode()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(historyMode);
    }

    public void Continue()
    {
        Time.timeScale = 1f;
        // LoadScene finishes loading on the next frame, so this sets mapID on the current scene's
        // MapManager before it is replaced.
        SceneManager.LoadScene(historyMode);
        MapManager.Instance.mapID = PlayerStats.mapID;
    }

    //duels WITH SPRITES part.
    public void HistoryWithPJ()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(PJHistory);
    }

    //exit game
    public void Quit()
    {
        Application.Quit();
    }

    //twitter social net
    public void Twitter(string url = "https://twitter.com/ExampleStudio")
    {
        Application.OpenURL(url);
    }
}
