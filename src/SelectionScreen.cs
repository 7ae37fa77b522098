/*
 * Menu buttons for picking a game mode. Each one records the mode in
 * MainMenu.Instance.sceneNumber, shows the tutorial and calls RequestBanner.Instance.GameOver().
 */
using UnityEngine;

public class SelectionScreen : MonoBehaviour
{
    public GameObject tutorial;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void PointByPoint()
    {
        // The numbers do not follow button order: point by point is 0, time trial is 1 and
        // survival is 2.
        MainMenu.Instance.sceneNumber = 0;
        tutorial.SetActive(true);
        RequestBanner.Instance.GameOver();


    }
    public void SurvivalMode()
    {
        MainMenu.Instance.sceneNumber = 2;
        tutorial.SetActive(true);
        RequestBanner.Instance.GameOver();


    }
    public void Timetrial()
    {
        MainMenu.Instance.sceneNumber = 1;
        tutorial.SetActive(true);
        RequestBanner.Instance.GameOver();


    }
    public void TopScore()
    {
        // Opens nothing unless LeaderBoardManager has signed in.
        LeaderBoardManager.I.openLeaderBoard();

    }
}
