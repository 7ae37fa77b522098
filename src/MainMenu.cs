using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public static MainMenu instance;

    public GameObject playButton;
    public GameObject Selectionscene;

    [HideInInspector]
    public int sceneNumber;

    public static MainMenu Instance
    {
        get
        {
            // Finds the MainMenu in the scene on first access and caches it; this stays null if
            // none exists.
            if (instance == null)
            {
                instance = FindObjectOfType<MainMenu>();
            }
            return instance;
        }
        set => instance = value;
    }

    void Start()
    {
        sceneNumber = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayButton()
    {
        // The switch to level selection waits 0.5 seconds, and the method is called by name
        // through Invoke.
        Invoke("ShiftToSelectionScene", 0.5f);
    }
    private void ShiftToSelectionScene()
    {
        playButton.SetActive(false);
        Selectionscene.SetActive(true);
    }

    /// <summary>
    /// The tutorial's start button: loads the mode that SelectionScreen chose, one build index
    /// past this menu.
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene(sceneNumber + 1);
    }

    public void LeaderBoard()
    {
        LeaderBoardManager.I.openLeaderBoard();
    }

    public void ExitButton()
    {
        Application.Quit();
    }
}
