/*
 * Drives the main menu and game-over flow of a ball game. Start schedules reminder notifications
 * and resets state, StartGameFucntion shows the play screen, and Update watches for every ball
 * having fallen. The firstgameover field acts as a small state machine: 0 means the first loss
 * opens a 15-second continue offer, 1 means the next frame shows the game-over screen, and 2 means
 * that screen has been shown. Mission popups are chosen from PlayerPrefs flags, and each appears
 * only once, after its mission string reads UnLocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using Assets.SimpleAndroidNotifications;

public class StartGame : MonoBehaviour
{

    int firsttimeplaying; 

    public AudioSource sound_mission;
    public GameObject StartGameBtn;
    public GameObject SettingBtn;
    /// <summary>
    /// Popups shown at game over. Index 0 is a shared panel, and indices 1 to 3 go with missions 2
    /// to 4.
    /// </summary>
    public GameObject[] AfterGameOverMissionAppear;
    /// <summary>
    /// Popups for the follow-up step in GameOverMenuFalse. Index 0 shows while Mission4 is not
    /// UnLocked, and indices 1 and 2 go with missions 2 and 3.
    /// </summary>
    public GameObject[] AfterGameOverMissionAppear1;
    bool startbtnPressed;
    public AudioSource voice;
    int waitonce;
    /// <summary>
    /// Set to 1 when a continue is first seen, so Update handles BallsGen.continued only once.
    /// Start and gameplayoff reset it to 0.
    /// </summary>
    int trigonce;
    public GameObject ContinueMenu;
    /// <summary>
    /// Set to 1 by nothanksbtn, by the wait coroutine, by a continue, or by the Mission4 branch of
    /// GameOverMenuFalse. Update moves it from 1 to 2.
    /// </summary>
    public int firstgameover;
    public GameObject MenuButtons;
    public GameObject pausebtn;
    public GameObject scoremainscreentxt;
    public GameObject bestscoretxt;
    public int addedballs;
    public GameObject GameOverMenu;
    public Text BestScoreForGM;
    public Text ScoreForGM;
    public GameObject Logo;
    public GameObject addballstxt;
    int hideonce;
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    public GameObject Gameobj;
    /// <summary>
    /// Update ends the round only when falledballs equals this value exactly. Start sets it to 39.
    /// </summary>
    public int totalballs;
    public int falledballs;
    public GameObject dragicon;
    public GameObject gameplay;
    public GameObject dragtxt;
    float secondsLeft = 15;
    public Text timeleft;
    // Use this for initialization
    void Start()
    {
        // Clears earlier reminders, then schedules 99 of them, for t from 1 to 99, at t*25000
        // seconds. The first arrives after 25000 s, about seven hours, and the last after 2475000
        // s, about 28.6 days.
        NotificationManager.CancelAll();
		int aftertime = 1;
		for (int t = 1; t < 100; t++)
		{
			aftertime = t*25000;
			NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(aftertime), "Physics Balls", "Do You Forgoten Me!!!", new Color(0, 0.6f, 1), NotificationIcon.Message);
		}
        firsttimeplaying = 1;
        AudioListener.volume = 0.3f;
        startbtnPressed = false;
        gameplay.SetActive(false);
        firstgameover = 0;
        trigonce = 0;
        pausebtn.SetActive(false);
        BallsGen.continued = false;
        StartGameBtn.SetActive(true);
        totalballs = 39;
        
        // Skips logging when no GoogleAnalytics instance is set.
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("User Started playing game");
        }
    }
    /// <summary>
    /// Declines the continue offer. Setting firstgameover to 1 makes the next Update show the
    /// game-over screen while all balls are still down.
    /// </summary>
    public void nothanksbtn(int n)
    {
        voice.Play();
        ContinueMenu.SetActive(false);
        firstgameover = 1;
    }
    /// <summary>
    /// Resets the same gameplay, pause and continue fields that Start sets, with firstgameover back
    /// to 0.
    /// </summary>
    public void gameplayoff()
    {
        gameplay.SetActive(false);
        firstgameover = 0;
        trigonce = 0;
        pausebtn.SetActive(false);
        BallsGen.continued = false;
    }
    /// <summary>
    /// Closes the index-0 follow-up popup and opens the game-over menu.
    /// </summary>
    public void OpenUnlockMenu()
    {

        voice.Play();
        AfterGameOverMissionAppear1[0].SetActive(false);
        GameOverMenu.SetActive(true);
    }
    /// <summary>
    /// Runs when a mission popup from Update is dismissed. It hides the shared panel and shows the
    /// index-0 follow-up while Mission4 is still locked. It then tests a second set of flags, the
    /// yy keys, kept apart from the y keys in Update, in the order 2, 3, 4. Only the first unmarked
    /// flag is tested, and either its popup or the game-over menu is shown.
    /// </summary>
    public void GameOverMenuFalse()
    {
        voice.Play();
        AfterGameOverMissionAppear[0].SetActive(false);
        if (PlayerPrefs.GetString("Mission4") != 
        
        "UnLocked")
        {
            AfterGameOverMissionAppear1[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("SecondyyMission") != 86)
        {
            if (PlayerPrefs.GetString("Mission2") == 
            
            "UnLocked")
            {
                sound_mission.Play();
                AfterGameOverMissionAppear1[1].SetActive(true);
                PlayerPrefs.SetInt("SecondyyMission", 86);
            }
            else
            {
                GameOverMenu.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("ThirdyyMission") != 86)
        {
            if (PlayerPrefs.GetString("Mission3") == 
            
            "UnLocked")
            {
                sound_mission.Play();
                AfterGameOverMissionAppear1[2].SetActive(true);
                PlayerPrefs.SetInt("ThirdyyMission", 86);
            }
            else
            {
                GameOverMenu.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("FouryyMission") != 86)
        {
            // An unlocked Mission4 gets no separate popup here. The index-0 follow-up is hidden,
            // the game-over menu opens and firstgameover becomes 1.
            if (PlayerPrefs.GetString("Mission4") == 
            
            "UnLocked")
            {
                sound_mission.Play();
                voice.Play();
                AfterGameOverMissionAppear1[0].SetActive(false);
                GameOverMenu.SetActive(true);
                PlayerPrefs.SetInt("FouryyMission", 86);
                Debug.Log("Foury Mission is 086 in startgame GAMEOVERFALSEMENU FUNCTION");
                firstgameover = 1;
            }
            else
            {
                GameOverMenu.SetActive(true);
            }
        }
        else
        {
            GameOverMenu.SetActive(true);
        }

    }
    /// <summary>
    /// Started by name from Update, so StopCoroutine("wait") can cancel it when the player
    /// continues. After one second it shows the continue menu, then waits for the countdown in
    /// Update to pass zero before letting the game-over screen through.
    /// </summary>
    public IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        ContinueMenu.SetActive(true);
        yield return new WaitUntil(() => secondsLeft < 0);
        firstgameover = 1;

    }
    /// <summary>
    /// Switches from the menu to play. It enables the gameplay objects and the pause button, hides
    /// the menu, logo, hints and start button, and returns firstgameover to 0.
    /// </summary>
    public void StartGameFucntion()
    {
        
        gameplay.SetActive(true);
        startbtnPressed = true;
        Gameobj.SetActive(true);
        dragicon.SetActive(false);
        dragtxt.SetActive(false);
        SettingBtn.SetActive(false);
        Logo.SetActive(false);
        MenuButtons.SetActive(false);
        firstgameover = 0;
        addballstxt.SetActive(false);


        pausebtn.SetActive(true);
        StartGameBtn.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {

        // Handles a continue from BallsGen. It runs once, cancels the countdown coroutine and
        // resumes play. Setting firstgameover to 1 means the next time all balls fall, the
        // game-over screen shows without a second offer.
        if (BallsGen.continued && trigonce == 0)
        {
            trigonce = 1;
            StopCoroutine("wait");
            ContinueMenu.SetActive(false);
            pausebtn.SetActive(true);
            gameplay.SetActive(true);
            firstgameover = 1;
        }
        // This check is true on every frame while all balls are down, so each branch below relies
        // on firstgameover or a latch to keep from repeating.
        if (falledballs == totalballs)
        {
            int bestscore = PlayerPrefs.GetInt("bestscore");
            PlayerPrefs.SetInt("activer", 0);
            if (firstgameover == 1)
            {
                pausebtn.SetActive(false);
                BestScoreForGM.text = "BEST:" + bestscore;
                scoremainscreentxt.SetActive(false);
                ScoreForGM.text = PlayerPrefs.GetInt("score") + "";
                gameplay.SetActive(false);
                bestscoretxt.SetActive(false);
                ContinueMenu.SetActive(false);
                // Moving to 2 stops this block from running again on later frames.
                firstgameover = 2;
                // Mission flags are tested in the order 2, 3, 4, and only the first one not yet
                // marked 86 is looked at, so at most one popup shows per game over. For example,
                // if SecondyMission is already 86 and Mission3 is UnLocked, panels 0 and 2 show
                // and ThirdyMission gets marked.
                if (PlayerPrefs.GetInt("SecondyMission") != 86)
                {
                    if (PlayerPrefs.GetString("Mission2") == 
                    
                    "UnLocked")
                    {
                        sound_mission.Play();
                        AfterGameOverMissionAppear[0].SetActive(true);
                        AfterGameOverMissionAppear[1].SetActive(true);
                        PlayerPrefs.SetString("Consec3", "MIS3");
                        PlayerPrefs.SetInt("SecondyMission", 86);
                    }
                    else
                    {
                        GameOverMenu.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("ThirdyMission") != 86)
                {
                    if (PlayerPrefs.GetString("Mission3") == 
                    
                    "UnLocked")
                    {
                        sound_mission.Play();
                        AfterGameOverMissionAppear[0].SetActive(true);
                        AfterGameOverMissionAppear[2].SetActive(true);
                        PlayerPrefs.SetString("Consec4", "MIS4");
                        PlayerPrefs.SetInt("ThirdyMission", 86);
                    }
                    else
                    {
                        GameOverMenu.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("FouryMission") != 86)
                {
                    if (PlayerPrefs.GetString("Mission4") == 
                    
                    "UnLocked")
                    {
                        sound_mission.Play();
                        AfterGameOverMissionAppear[0].SetActive(true);
                        AfterGameOverMissionAppear[3].SetActive(true);
                        PlayerPrefs.SetInt("FouryMission", 86);
                    }
                    else
                    {
                        GameOverMenu.SetActive(true);
                    }
                }
                else
                {

                    GameOverMenu.SetActive(true);
                }
            }
            // First time all balls are down: count down from 15 s using frame time. hideonce hides
            // gameplay only once, and waitonce starts the coroutine only once.
            if (firstgameover == 0)
            {
                if (hideonce == 0)
                {
                    gameplay.SetActive(false);
                    hideonce++;
                }
                // At 60 fps each frame removes about 0.0167 s, so after roughly 15 s of frames the
                // value drops below zero and wait lets the game-over screen through.
                secondsLeft -= Time.deltaTime;
                timeleft.text = "" + secondsLeft;
                if (waitonce == 0)
                {
                    StartCoroutine("wait");
                    waitonce = 1;
                }
            }
        }
    }
}
