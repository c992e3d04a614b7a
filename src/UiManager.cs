/*
 * Drives the menus and saved player choices of a paddle-and-balls game, keeping nearly all state
 * in PlayerPrefs keys that are read back on every scene load. Awake restores the mission button
 * art. Start reapplies the selected mission's ball tint, the chosen ball and paddle skins and the
 * daily gem button, and Update watches the clock to bring that button back. Button handlers toggle
 * panels and Time.timeScale, spend the "gems" balance to unlock skins, step through mission panels
 * after a game over and reload the active scene. Sharing runs as a coroutine guarded by
 * isProcessing, which is released once OnApplicationFocus reports that focus has returned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System;
using System.IO;

/// <summary>
/// UI controller whose public fields are wired in the scene; most handlers play the voice clip
/// first, so each tap gets a sound before anything else happens.
/// </summary>
public class UiManager : MonoBehaviour
{
    /// <summary>
    /// Start hides both remove-ads buttons together once "AdsRemovel" is stored as 1.
    /// </summary>
    public GameObject RemoveAdsBtn;
    public GameObject RemoveAdsBtn1;
    #region MISSIONS
    [Header("MISSIONS")]
    public Sprite[] MissionImages;
    public GameObject MissionMenu;
    public GameObject startgameOBJ;
    /// <summary>
    /// Indexed 0 to 3 for missions one to four; the selected button is tinted yellow and the rest
    /// white, and unlocked ones get the matching MissionButtonImages sprite.
    /// </summary>
    public Button[] MissionButtons;
    /// <summary>
    /// Read at indices 1 to 3 only, each matching the MissionButtons slot whose sprite it replaces.
    /// </summary>
    public Sprite[] MissionButtonImages;
    public Image MissionImage;
    public Text missionText;
    #endregion
    /// <summary>
    /// Hidden in Awake and shown again only when Mission3 or Mission4 is stored as unlocked.
    /// </summary>
    public GameObject RightPaddle;
    #region CollectGems
    [Header("CollectGems")]
    public GameObject CollectGems;
    /// <summary>
    /// Both hold minutes (hour of day times 60), so Update can compare their gap against 720
    /// minutes, which is twelve hours.
    /// </summary>
    int oldhour;
    int newhour;
    /// <summary>
    /// Calendar dates only, since .Date drops the time of day; comparing them detects a new day.
    /// </summary>
    DateTime oldday;
    DateTime newday;
    /// <summary>
    /// Instantiated with no parent on each claim in CollectGemsFunc.
    /// </summary>
    public GameObject CollectGemsPrefab;
    #endregion
    public GameObject[] Gems;

    #region Sound
    [Header("Sound")]
    public GameObject soundOnBtn;
    public GameObject soundOffBtn;
    #endregion
    #region BallsSkins
    [Header("Customization Menu")]
    public GameObject BallsSkinMenu;
    public GameObject PaddleSkinMenu;
    public GameObject SkinMenu;
    /// <summary>
    /// Needs at least six entries: ColorPaddle disables the Animator on indices 0 to 5 and then
    /// enables one of them as the highlight for the chosen paddle.
    /// </summary>
    public GameObject[] Paddles;
    /// <summary>
    /// Same six-entry rule as Paddles, used by ColorBalls for ball highlights.
    /// </summary>
    public GameObject[] Balls;
    public GameObject settingMenu;
    #endregion
    [Header("OTHERS")]
    public AddTen AddButtonObj;
    public GameObject SettingBtn;
    public GameObject Arrow;
    public GameObject helpImage;
    /// <summary>
    /// Ball sprites by skin: 0 white, 1 hearty, 2 shutter, 3 moon, 4 bolt, 5 drop; Start and
    /// ColorBalls use the same indices.
    /// </summary>
    public Sprite[] ballMaterials;
    /// <summary>
    /// Index 3 is the shared sprite for the tinted white, blue and red paddles; indices 0 to 2 are
    /// the pdl4 to pdl6 sprites.
    /// </summary>
    public Sprite[] pdlSprite;
    public Sprite[] ballSprite;
    public static bool btnpressed;
    public int shouldAddBtn;
    public GameObject AddBtn;
    /// <summary>
    /// Gem count shown after the video reward; purchases update ThisIsGemsText instead.
    /// </summary>
    public Text gemstext;
    public GameObject gameplay;
    public GameObject DragTxt;
    public GameObject bestscoreTxt;
    public AudioSource voice;
    public GameObject Scoretxt;
    public GameObject gemstxt;
    public Text ThisIsGemsText;
    /// <summary>
    /// Sprite and color Start picks to match the stored ball skin. The default is ballMaterials[5]
    /// with a cyan-like color whose red channel is 24/255, about 0.094.
    /// </summary>
    public Sprite spritefornewball;
    public Color colorfornewball;
    [Header("Coloring B & P")]
    public GameObject paddle;
    public GameObject purchaseMenu;
    /// <summary>
    /// Parent of the balls; mission tints and skins are applied by walking its direct children in
    /// hierarchy order.
    /// </summary>
    public GameObject BallsOBJ;
    public GameObject MenuBtns;
    /// <summary>
    /// Status line for purchases, selections and the gem video result.
    /// </summary>
    public Text test;
    public GameObject ShareBtn;

    #region Pause Menu
    [Header("Pause Menu")]
    public GameObject pauseMenu;
    /// <summary>
    /// Index 0 is the shared panel and indices 1 to 3 are the notices that l shows for missions two
    /// to four.
    /// </summary>
    public GameObject[] AfterGameOverMissionAppear;
    /// <summary>
    /// Indices 0 to 2 are shown by GameOverMenuFalse.
    /// </summary>
    public GameObject[] AfterGameOverMissionAppear1;
    /// <summary>
    /// Played when a mission notice appears, separately from the voice tap sound.
    /// </summary>
    public AudioSource m_sound;
    /// <summary>
    /// Shown by l at the moment the balls are hidden.
    /// </summary>
    public GameObject STOP_BALLS_PAUSE_MENU;
    #endregion
    /// <summary>
    /// Runs before Start, so the mission button sprites and the RightPaddle state are in place
    /// before Start tints the buttons.
    /// </summary>
    void Awake()
    {
        // A missing key reads 0, so on the first launch every PlayerPrefs key is deleted and the
        // marker is written back; later launches skip this and keep progress.
        if (PlayerPrefs.GetInt("RemoveAllOnce") == 0) {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("RemoveAllOnce",1);

        }
        // Hidden by default. Each check below is independent, so several unlocks stack and either
        // Mission3 or Mission4 shows it again.
        RightPaddle.SetActive(false);
        
        if(PlayerPrefs.GetString("Mission2") == "UnLocked")
        {
            MissionButtons[1].GetComponent<Image>().sprite = MissionButtonImages[1];
        }
        if(PlayerPrefs.GetString("Mission3") == "UnLocked")
        {
            MissionButtons[2].GetComponent<Image>().sprite = MissionButtonImages[2];
            RightPaddle.SetActive(true);
        }
        if (PlayerPrefs.GetString("Mission4") == "UnLocked")
        {
            MissionButtons[3].GetComponent<Image>().sprite = MissionButtonImages[3];
            RightPaddle.SetActive(true);
        }
    }
    /// <summary>
    /// Rebuilds the scene from PlayerPrefs after each load. The order matters: mission tints go on
    /// the balls first and the stored ball skin afterwards, so when "selectedball" holds a known
    /// skin its color replaces the mission tint on every child.
    /// </summary>
    private void Start()
    {
        if(PlayerPrefs.GetInt("AdsRemovel") == 1)
        {
            RemoveAdsBtn.SetActive(false);
            RemoveAdsBtn1.SetActive(false);
        }
        // A value other than 1 covers a first run, where the key is missing and reads 0, and any
        // run after Update has found the reward due again and reset the flag to 0. In both cases
        // the daily reward button is shown.
        if(PlayerPrefs.GetInt("coolectbtn")!= 1)
        {
            CollectGems.SetActive(true);
        }
        else
        {
            CollectGems.SetActive(false);
        }
        // x counts BallsOBJ children from 1 in hierarchy order. It is shared by whichever mission
        // branch runs, and at most one runs because SelectedMission holds a single value.
        int x = 0;
        // When no mission name matches, for example an empty key on a first run, the mission text,
        // image and button colors stay as set in the scene.
        if(PlayerPrefs.GetString("SelectedMission") == "Mission1")
        {
            missionText.text = PlayerPrefs.GetInt("PaddleBounce") + "/250";
            MissionImage.GetComponent<Image>().sprite = MissionImages[1];
            MissionButtons[0].GetComponent<Image>().color = Color.yellow;
            MissionButtons[1].GetComponent<Image>().color = Color.white;
            MissionButtons[2].GetComponent<Image>().color = Color.white;
            MissionButtons[3].GetComponent<Image>().color = Color.white;
        }
        if (PlayerPrefs.GetString("SelectedMission") == "Mission2")
        {
            missionText.text = PlayerPrefs.GetInt("ScoreIncreaser") + "/250";
            MissionImage.GetComponent<Image>().sprite = MissionImages[2];
            MissionButtons[0].GetComponent<Image>().color = Color.white;
            MissionButtons[1].GetComponent<Image>().color = Color.yellow;
            MissionButtons[2].GetComponent<Image>().color = Color.white;
            MissionButtons[3].GetComponent<Image>().color = Color.white;
            // Example: with 25 children, children 1 to 20 become white and 21 to 25 become yellow.
            foreach (Transform child in BallsOBJ.transform)
            {
                x++;
                if (x <= 20)
                {

                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
            }
        }
        if (PlayerPrefs.GetString("SelectedMission") == "Mission3")
        {
            missionText.text = PlayerPrefs.GetInt("PaddleBounceMission4") + "/250";
            MissionImage.GetComponent<Image>().sprite = MissionImages[3];
            MissionButtons[0].GetComponent<Image>().color = Color.white;
            MissionButtons[1].GetComponent<Image>().color = Color.white;
            MissionButtons[2].GetComponent<Image>().color = Color.yellow;
            MissionButtons[3].GetComponent<Image>().color = Color.white;
            foreach (Transform child in BallsOBJ.transform)
            {
                x++;
                if (x <= 19)
                {

                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                }
                else if (x > 19 && x > 30)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
                else
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                }
            }
        }
        if (PlayerPrefs.GetString("SelectedMission") == "Mission4")
        {
            missionText.text = PlayerPrefs.GetInt("PaddleBounceMission4") + "/250";
            MissionImage.GetComponent<Image>().sprite = MissionImages[3];
            MissionButtons[0].GetComponent<Image>().color = Color.white;
            MissionButtons[1].GetComponent<Image>().color = Color.white;
            MissionButtons[2].GetComponent<Image>().color = Color.white;
            MissionButtons[3].GetComponent<Image>().color = Color.yellow;
            // Mission4 layout: children 1 to 15 are yellow, 16 to 30 are green and 31 on are cyan.
            foreach (Transform child in BallsOBJ.transform)
            {
                x++;
                if (x <= 15)
                {

                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
                else if (x > 15 && x <= 30)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                }
                else if (x > 30)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.cyan;
                }
            }
        }
        // Default skin, kept when "selectedball" matches none of the names below, such as on a
        // first run.
        spritefornewball = ballMaterials[5];
        colorfornewball = new Color(24f / 255f, 1f, 1f, 1f);
        ShareBtn.SetActive(true);
        AdManager.Instance.ShowBanner();
        // Each skin block repaints every child and updates spritefornewball and colorfornewball so
        // later balls can match; only one block can match because the key holds one string.
        if (PlayerPrefs.GetString("selectedball") == "hearty")
        {

            foreach (Transform child in BallsOBJ.transform)
            {

                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[1];
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
            }
            spritefornewball = ballMaterials[1];
            colorfornewball = Color.yellow;
        }
        if (PlayerPrefs.GetString("selectedball") == "white")
        {
            foreach (Transform child in BallsOBJ.transform)
            {
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[0];
            }
            spritefornewball = ballMaterials[0];
            colorfornewball = Color.white;
        }
        if (PlayerPrefs.GetString("selectedball") == "shutter")
        {

            foreach (Transform child in BallsOBJ.transform)
            {
              
                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[2];
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
            }
            spritefornewball = ballMaterials[2];
            colorfornewball = Color.green;
        }
        if (PlayerPrefs.GetString("selectedball") == "moon")
        {

            foreach (Transform child in BallsOBJ.transform)
            {
              
                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[3];
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
            spritefornewball = ballMaterials[3];
            colorfornewball = Color.white;
        }
        if (PlayerPrefs.GetString("selectedball") == "bolt")
        {

            foreach (Transform child in BallsOBJ.transform)
            {
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[4];
            }
            spritefornewball = ballMaterials[4];
            colorfornewball = Color.yellow;
        }
        if (PlayerPrefs.GetString("selectedball") == "drop")
        {

            foreach (Transform child in BallsOBJ.transform)
            {   
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[5];
            }
            spritefornewball = ballMaterials[5];
            colorfornewball = Color.green;
        }
        // "white", "blue" and "red" share pdlSprite[3] and differ only by material color, while
        // pdl4 to pdl6 each set their own sprite and reset the color to white. An unmatched value
        // leaves the scene's paddle unchanged.
        if (PlayerPrefs.GetString("selectedpaddle") == "white")
        {
            paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[3];
            // Renderer.material gives this renderer its own material instance, so the tint affects
            // only this paddle.
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
        }
        if (PlayerPrefs.GetString("selectedpaddle") == "blue")
        {
            paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[3];
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.blue;
        }
        if (PlayerPrefs.GetString("selectedpaddle") == "red")
        {
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.red;
            paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[3];

        }
        if (PlayerPrefs.GetString("selectedpaddle") == "pdl4")
        {
            paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[0];
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
        }
        if (PlayerPrefs.GetString("selectedpaddle") == "pdl5")
        {
            paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[1];
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
        }
        if (PlayerPrefs.GetString("selectedpaddle") == "pdl6")
        {
            paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[2];
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
        }

    }
    /// <summary>
    /// Runs every frame, but the body runs only while "coolectbtn" is 1, from a claim until the
    /// time check finds the reward due again; then the button shows and the flag goes back to 0.
    /// </summary>
    void Update()
    {
         
        if (PlayerPrefs.GetInt("coolectbtn") == 1)
        {   
            // Example: a claim at 08:xx stores 480. Checked at 21:xx the same day, newhour is 1260
            // and the gap of 780 exceeds 720, so the reward is due. A claim at 10:xx checked at
            // 21:xx gives 660 and keeps waiting. Any later calendar date is due at once, whatever
            // the hours.
            newday = System.DateTime.Now.Date;
            newhour = System.DateTime.Now.Hour * 60;
            // Parses the date string that CollectGemsFunc writes before it sets the flag to 1.
            oldday = System.DateTime.Parse(PlayerPrefs.GetString("oldday"));
            // Only whole hours are stored, so minutes are lost: a claim at 08:59 counts as 480.
            oldhour = PlayerPrefs.GetInt("oldhour") * 60;

            if (newday > oldday || newhour - oldhour > 720)
            {
                PlayerPrefs.SetInt("coolectbtn",0);
                CollectGems.SetActive(true);
            }
        }
    }
    public static bool touching = true;
    /// <summary>
    /// Gives Arrow a straight-up velocity of 500 along y; Rigidbody2D takes only the x and y of the
    /// Vector3.
    /// </summary>
    public void ShootBtn()
    {
        voice.Play();
        Arrow.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 500, 0);
    }
    #region COOLECGEMS
    /// <summary>
    /// Stores the claim date and hour, then sets "coolectbtn" to 1. That hides the button now and
    /// in later Start calls, and makes Update begin checking the clock. The date is saved as text
    /// and parsed back with the same current-culture settings.
    /// </summary>
    public void CollectGemsFunc()
    {
        voice.Play();
        PlayerPrefs.SetString("oldday",System.DateTime.Now.Date.ToString());
        PlayerPrefs.SetInt("oldhour", System.DateTime.Now.Hour);
        // Reloads the fields from the values just saved, so they match what Update will parse.
        oldday = System.DateTime.Parse(PlayerPrefs.GetString("oldday"));
        oldhour = PlayerPrefs.GetInt("oldhour") * 60;
        Instantiate(CollectGemsPrefab);
        CollectGems.SetActive(false);
        PlayerPrefs.SetInt("coolectbtn",1);
    }
    #endregion
    #region MissionFunctions
    /// <summary>
    /// Toggles the mission menu; an interstitial is requested only when the menu opens.
    /// </summary>
    public void MissionState()
    {
        voice.Play();
        if (MissionMenu.active == true)
        {
            MissionMenu.SetActive(false);
        }
        else
        {
            AdManager.Instance.ShowInterstiall();
            MissionMenu.SetActive(true);
        }

    }
    /// <summary>
    /// n is the mission number 1 to 4 passed by the button. For n from 2 to 4 nothing changes
    /// unless that mission's "MissionN" key is "UnLocked", and any other n only plays the sound.
    /// </summary>
    public void MissionHandler(int n)
    {
        voice.Play();
        int x = 0;
        if (n == 1)
        {
            PlayerPrefs.SetString("SelectedMission", "Mission1");
            MissionImage.GetComponent<Image>().sprite = MissionImages[1];
            MissionButtons[0].GetComponent<Image>().color = Color.yellow;
            MissionButtons[2].GetComponent<Image>().color = Color.white;
            MissionButtons[3].GetComponent<Image>().color = Color.white;
            MissionButtons[1].GetComponent<Image>().color = Color.white;
            // When Mission2 is already unlocked, mission one shows "DONE" and the stored selection
            // is written as "Mission2".
            if(PlayerPrefs.GetString("Mission2") == "UnLocked")
            {
                PlayerPrefs.SetString("SelectedMission", "Mission2");
                missionText.text = "DONE";
                MissionImage.GetComponent<Image>().sprite = MissionImages[1];
            }
            else
            {
                missionText.text = PlayerPrefs.GetInt("PaddleBounce") + "/250";
                MissionImage.GetComponent<Image>().sprite = MissionImages[1];
            }
            // Mission one sets every ball to white.
            foreach (Transform child in BallsOBJ.transform)
            {

                child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
        else if (n == 2 && PlayerPrefs.GetString("Mission2") == "UnLocked")
        {
            PlayerPrefs.SetString("SelectedMission", "Mission2");
            MissionButtons[1].GetComponent<Image>().sprite = MissionButtonImages[1];
            MissionButtons[0].GetComponent<Image>().color = Color.white;
            MissionButtons[2].GetComponent<Image>().color = Color.white;
            MissionButtons[3].GetComponent<Image>().color = Color.white;
            MissionButtons[1].GetComponent<Image>().color = Color.yellow;
            missionText.text = PlayerPrefs.GetInt("ScoreIncreaser") + "/250";
            MissionImage.GetComponent<Image>().sprite = MissionImages[2];
            // Same split as Start uses for Mission2: children 1 to 20 white and the rest yellow.
            foreach (Transform child in BallsOBJ.transform)
            {
                x++;
                if (x <= 20)
                {

                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
            }
        }
        else if (n == 3 && PlayerPrefs.GetString("Mission3") == "UnLocked")
        {
            PlayerPrefs.SetString("SelectedMission", "Mission3");
            MissionButtons[2].GetComponent<Image>().sprite = MissionButtonImages[2];
            MissionButtons[0].GetComponent<Image>().color = Color.white;
            MissionButtons[2].GetComponent<Image>().color = Color.yellow;
            MissionButtons[3].GetComponent<Image>().color = Color.white;
            MissionButtons[1].GetComponent<Image>().color = Color.white;
            MissionImage.GetComponent<Image>().sprite = MissionImages[3];
            missionText.text = "DONE";
            PlayerPrefs.SetString("Mis4","UnLocked");
            foreach (Transform child in BallsOBJ.transform)
            {
                x++;
                if (x <= 19)
                {

                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                }
                else if (x > 19 && x > 30)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
                else
                {
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                }
            }
        }
        else if (n == 4)
        {
            if (PlayerPrefs.GetString("Mission4") == "UnLocked")
            {
                PlayerPrefs.SetString("SelectedMission", "Mission4");
                MissionButtons[3].GetComponent<Image>().sprite = MissionButtonImages[3];
                MissionButtons[0].GetComponent<Image>().color = Color.white;
                MissionButtons[2].GetComponent<Image>().color = Color.white;
                MissionButtons[3].GetComponent<Image>().color = Color.yellow;
                MissionButtons[1].GetComponent<Image>().color = Color.white;
                MissionImage.GetComponent<Image>().sprite = MissionImages[3];
                missionText.text = "DONE";
                // Same thresholds as Start's Mission4 layout, so reloading the scene shows the
                // same colors.
                foreach (Transform child in BallsOBJ.transform)
                {
                    x++;
                    if (x <= 15)
                    {

                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                    }
                    else if (x > 15 && x <= 30)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                    }
                    else if (x > 30)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.cyan;
                    }
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// Toggles the purchase menu. Time freezes with timeScale 0 while the menu is open and returns
    /// to 1 when it closes. Gameplay is hidden in both cases and is not shown again here.
    /// </summary>
    public void customizebtn()
    {
        voice.Play();
        gameplay.SetActive(false);
        
        if (purchaseMenu.active == true)
        {
            purchaseMenu.SetActive(false);
             startgameOBJ.SetActive(true);
            Time.timeScale = 1;
            MenuBtns.SetActive(true);

        }
        else
        {
            AdManager.Instance.ShowInterstiall();
            startgameOBJ.SetActive(false);
            Time.timeScale = 0;
            purchaseMenu.SetActive(true);
            MenuBtns.SetActive(false);


        }
    }
    /// <summary>
    /// Acts only while time runs at scale 1, so a tap while paused, or while another menu has
    /// already frozen time, does nothing but play the sound.
    /// </summary>
    public void Pause()
    {
        voice.Play();
        if (Time.timeScale == 1)
        {   
            AdManager.Instance.ShowInterstiall();
            voice.Play();
            SettingBtn.SetActive(true);
            Time.timeScale = 0;
            gameplay.gameObject.SetActive(false);
            bestscoreTxt.SetActive(false);
            Scoretxt.SetActive(false);
            DragTxt.SetActive(false);
            MenuBtns.SetActive(false);
            pauseMenu.SetActive(true);
        }
    }
    /// <summary>
    /// Restores the gameplay HUD and unfreezes time if it was frozen; MenuBtns stays hidden.
    /// </summary>
    public void Resume()
    {
        gameplay.gameObject.SetActive(true);
        voice.Play();
        bestscoreTxt.SetActive(true);
        Scoretxt.SetActive(true);
        SettingBtn.SetActive(false);
        gemstxt.SetActive(true);
        pauseMenu.SetActive(false);
        MenuBtns.SetActive(false);
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

    }
    /// <summary>
    /// Opening the menu freezes time. Closing it unfreezes time only when the pause menu is not
    /// active in the hierarchy, so closing settings from the pause menu keeps the game paused.
    /// </summary>
    public void settingMenuFunction()
    {
        voice.Play();
        if (settingMenu.active == false)
        {
            settingMenu.SetActive(true);
            AdManager.Instance.ShowInterstiall();
            Time.timeScale = 0;
        }
        else
        {
            settingMenu.SetActive(false);
            if (pauseMenu.activeInHierarchy == false)
            {
                Time.timeScale = 1;
            }
        }
    }
    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void exit()
    {
        voice.Play();

        Application.Quit();
    }
    #region ADDGEMS
    /// <summary>
    /// Shows an interstitial when one is ready and credits 50 gems right after the show call. When
    /// offline, or when no ad is ready, it reports "Check Internet" in red and leaves the balance
    /// alone. Example: a stored balance of 120 becomes 170.
    /// </summary>
    public void AddGemsByVideo()
    {
        voice.Play();
        test.text = "...";

        // Reachability only says whether a network route exists, not that a request will succeed,
        // so ad readiness is checked as well.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            test.text = "Check Internet";
            test.color = Color.red;
        }
        else
        {
            test.color = Color.yellow;
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                int gems = PlayerPrefs.GetInt("gems");
                gems = gems + 50;
                PlayerPrefs.SetInt("gems", gems);
                gemstext.text = gems + string.Empty;
                voice.Play();
                test.text = "50 Gems Added";
                test.color = Color.yellow;
            }
            else
            {
                test.text = "Check Internet";
                test.color = Color.red;
            }
        }
    }
    #endregion
    #region LOADURL
    /// <summary>
    /// Passes the string from the button straight to the system's URL handler.
    /// </summary>
    public void loadurl(string n)
    {
        voice.Play();
        Application.OpenURL(n);
    }
    #endregion
    #region LOADLEVEL
    /// <summary>
    /// Called at game over. It hides gameplay and balls, sets timeScale to 1, then walks three
    /// stages guarded by "SecondyMission", "ThirdyMission" and "FouryMission". The first stage
    /// whose key is not 86 shows its notice if that mission is unlocked, or reloads the scene
    /// otherwise. Once a notice shows, its key is set to 86, so the next call moves to the
    /// following stage.
    /// </summary>
    public void l()
    {
        voice.Play();
        gameplay.SetActive(false);
        STOP_BALLS_PAUSE_MENU.SetActive(true);
        BallsOBJ.SetActive(false);
        Time.timeScale = 1;
        // Example: with Mission2 unlocked and nothing marked, panels 0 and 1 appear and
        // SecondyMission becomes 86. The next call checks ThirdyMission and reloads if Mission3 is
        // still locked.
        if (PlayerPrefs.GetInt("SecondyMission") != 86)
        {
            if (PlayerPrefs.GetString("Mission2") == "UnLocked")
            {
                m_sound.Play();
                AfterGameOverMissionAppear[0].SetActive(true);
                AfterGameOverMissionAppear[1].SetActive(true);
                PlayerPrefs.SetString("Consec3", "MIS3");
                PlayerPrefs.SetInt("SecondyMission", 86);
                Debug.Log("1");

            }
            else
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("ThirdyMission") != 86)
            {
                if (PlayerPrefs.GetString("Mission3") == "UnLocked")
                {
                    m_sound.Play();
                    AfterGameOverMissionAppear[0].SetActive(true);
                    AfterGameOverMissionAppear[2].SetActive(true);
                    PlayerPrefs.SetString("Consec4", "MIS4");
                    PlayerPrefs.SetInt("ThirdyMission", 86);
                    Debug.Log("2");

                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            else if (PlayerPrefs.GetInt("FouryMission") != 86)
            {
                if (PlayerPrefs.GetString("Mission4") == "UnLocked")
                {
                    m_sound.Play();
                    AfterGameOverMissionAppear[0].SetActive(true);
                    AfterGameOverMissionAppear[3].SetActive(true);
                    PlayerPrefs.SetInt("FouryMission", 86);
                    Debug.Log("3");

                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            else
            {
                // Once all three stages are marked, every later game over reloads directly.
                Debug.Log("Loading Level in void l function");
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }
    /// <summary>
    /// Closes the after-game-over panel and shows follow-up panels, stepping through its own keys
    /// "SecondyyMission", "ThirdyyMission" and "FouryyMission", which are separate from the keys l
    /// uses. While Mission4 is not unlocked, panel [0] of the first array is hidden and panel [0]
    /// of the second is shown before the stage checks.
    /// </summary>
    public void GameOverMenuFalse()
    {
        voice.Play();
        if(PlayerPrefs.GetString("Mission4") != "UnLocked")
        {
            AfterGameOverMissionAppear[0].SetActive(false);
            AfterGameOverMissionAppear1[0].SetActive(true);
            Debug.Log("Mission 4 unlocked in gameoverfalsemenu");
        }
        // When the mission at the current stage is locked, the key stays unmarked, so the same
        // stage is tried again on the next call.
        if (PlayerPrefs.GetInt("SecondyyMission") != 86)
        {
            if (PlayerPrefs.GetString("Mission2") == "UnLocked")
            {
                m_sound.Play();
                AfterGameOverMissionAppear[0].SetActive(false);
                AfterGameOverMissionAppear1[1].SetActive(true);
                PlayerPrefs.SetInt("SecondyyMission", 86);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("ThirdyyMission") != 86)
            {
                if (PlayerPrefs.GetString("Mission3") == "UnLocked")
                {
                    m_sound.Play();
                    AfterGameOverMissionAppear[0].SetActive(false);
                    AfterGameOverMissionAppear1[2].SetActive(true);
                    PlayerPrefs.SetInt("ThirdyyMission", 86);
                }
            }
            else if (PlayerPrefs.GetInt("FouryyMission") != 86)
            {
                // At this stage the scene reloads only when Mission4 is unlocked; otherwise the
                // call ends here.
                if (PlayerPrefs.GetString("Mission4") == "UnLocked")
                {
                    voice.Play();
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            else
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }
    /// <summary>
    /// Reloads the active scene in both branches. The interstitial is tried first only when a
    /// network route exists and "AdsRemovel" is not 1. timeScale is global, so setting it back to 1
    /// stops a reload from a frozen menu starting paused.
    /// </summary>
    public void loadlevel(int n)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("AdsRemovel") != 1)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }
            else
            {

            }
            Application.LoadLevel(Application.loadedLevel);
            gameplay.SetActive(false);
            Time.timeScale = 1f;
            voice.Play();
            gameplay.SetActive(false);
        }
        else
        {
            voice.Play();
            gameplay.SetActive(false);
            Application.LoadLevel(Application.loadedLevel);
            gameplay.SetActive(false);
            Time.timeScale = 1f;
        }

    }
    #endregion
    /// <summary>
    /// Destroys the whole AddBtn game object; later uses of AddBtn in this class would reach a
    /// destroyed object.
    /// </summary>
    public void dest()
    {
        Destroy(AddBtn.gameObject);
    }
    /// <summary>
    /// Plain show/hide toggle for the help image.
    /// </summary>
    public void HelpImage()
    {
        voice.Play();
        if (helpImage.active == true)
        {
            helpImage.SetActive(false);
        }
        else
        {
            helpImage.SetActive(true);
        }
    }
    /// <summary>
    /// Mutes all audio through the global listener volume and swaps to the off button.
    /// </summary>
    public void soundOnFunction()
    {
        voice.Play();
        AudioListener.volume = 0;
        soundOnBtn.SetActive(false);
        soundOffBtn.SetActive(true);
    }
    /// <summary>
    /// Restores the listener volume to 0.5, half of full, and swaps back to the on button.
    /// </summary>
    public void soundOffFunction()
    {
        voice.Play();
        AudioListener.volume = 0.5f;
        soundOffBtn.SetActive(false);
        soundOnBtn.SetActive(true);
    }
    /// <summary>
    /// col names a paddle. White is free. Red, blue and pdl4 to pdl6 are bought once with gems,
    /// remembered by setting "2b" to "6b" to "true", and selected for free after that. A purchase
    /// checks the balance, deducts the price, saves the balance and the owned flag, and applies the
    /// skin. An unknown col only clears the highlights.
    /// </summary>
    public void ColorPaddle(string col)
    {
        voice.Play();
        // Clears all six highlight animators so that only the chosen entry's animator ends up
        // enabled, even when the purchase is refused.
        for (int i = 0; i < 6; i++)
        {
            Paddles[i].gameObject.GetComponent<Animator>().enabled = false;
        }
        // The balance is read once; each branch works on this local copy and writes it back only
        // when a purchase succeeds.
        int gems = PlayerPrefs.GetInt("gems");
        if (col == "white")
        {
            Paddles[0].gameObject.GetComponent<Animator>().enabled = true;
            paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
            PlayerPrefs.SetString("selectedpaddle", "white");
            test.text = "White selected";
        }
        if (col == "red")
        {
            Paddles[1].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("2b") != "true")
            {
                if (gems < 250)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    PlayerPrefs.SetString("selectedpaddle", "red");
                    paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.red;
                    test.text = "UNLOCKED!";
                    // Example: 600 gems after buying red leaves 350.
                    gems = gems - 250;
                    PlayerPrefs.SetInt("gems", gems);
                    PlayerPrefs.SetString("2b", "true");
                }
                // Shows the local balance, which is unchanged when the purchase was refused.
                ThisIsGemsText.text = gems + string.Empty;
            }
            else
            {
                test.text = "Red selected";
                paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.red;
                PlayerPrefs.SetString("selectedpaddle", "red");
            }
        }
        if (col == "blue")
        {
            Paddles[2].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("3b") != "true")
            {
                // Example: blue costs 500, so a balance of 499 shows "less Gems!" and saves
                // nothing, while a balance of 500 buys it and leaves 0.
                if (gems < 500)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.blue;
                    PlayerPrefs.SetString("selectedpaddle", "blue");
                    test.text = "UNLOCKED";
                    gems -= 500;
                    PlayerPrefs.SetString("3b", "true");
                    PlayerPrefs.SetInt("gems", gems);
                }
                ThisIsGemsText.text = gems + string.Empty;
            }
            else
            {
                test.text = "Blue selected";
                paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.blue;
                PlayerPrefs.SetString("selectedpaddle", "blue");
            }
        }
        if (col == "pdl4")
        {
           Paddles[3].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("4b") != "true")
            {
                if (gems < 250)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    // Sprite-based paddles set both the sprite and a white tint, so an earlier red
                    // or blue tint does not carry over.
                    paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[0];
                    paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
                    PlayerPrefs.SetString("selectedpaddle", "pdl4");
                    test.text = "UNLOCKED";
                    gems -= 250;
                    PlayerPrefs.SetString("4b", "true");
                    PlayerPrefs.SetInt("gems", gems);
                }
                ThisIsGemsText.text = gems + string.Empty;

            }
            else
            {
                test.text = "Paddle 4 selected";
                paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[0];
                paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
                PlayerPrefs.SetString("selectedpaddle", "pdl4");
            }
        }
        if (col == "pdl5")
        {
            Paddles[4].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("5b") != "true")
            {
                if (gems < 250)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[1];
                    paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
                    PlayerPrefs.SetString("selectedpaddle", "pdl5");
                    test.text = "UNLOCKED";
                    gems -= 250;
                    PlayerPrefs.SetString("5b", "true");
                    PlayerPrefs.SetInt("gems", gems);
                }
                ThisIsGemsText.text = gems + string.Empty;
            }
            else
            {
                test.text = "Paddle 5 selected";
                paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[1];
                paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
                PlayerPrefs.SetString("selectedpaddle", "pdl5");
            }
        }
        if (col == "pdl6")
        {
            Paddles[5].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("6b") != "true")
            {
                if (gems < 500)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[2];
                    paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
                    PlayerPrefs.SetString("selectedpaddle", "pdl6");
                    test.text = "UNLOCKED";
                    gems -= 500;
                    PlayerPrefs.SetString("6b", "true");
                    PlayerPrefs.SetInt("gems", gems);
                }
                ThisIsGemsText.text = gems + string.Empty;
            }
            else
            {
                test.text = "Paddle 6 selected";
                paddle.gameObject.GetComponent<SpriteRenderer>().sprite = pdlSprite[2];
                paddle.gameObject.GetComponent<SpriteRenderer>().material.color = Color.white;
                PlayerPrefs.SetString("selectedpaddle", "pdl6");
            }
        }
    }
    /// <summary>
    /// Closes all three skin menus without restarting play.
    /// </summary>
    public void playbtn()
    {
        voice.Play();
        PaddleSkinMenu.SetActive(false);
        BallsSkinMenu.SetActive(false);
        SkinMenu.SetActive(false);
    }
    /// <summary>
    /// Same buy-once model as ColorPaddle, for ball skins, with owned flags "2p" to "6p". A
    /// purchase or selection stores "selectedball", which Start reads to repaint the balls after a
    /// reload, and repaints every child of BallsOBJ now. Hearty, moon and bolt cost 250, shutter
    /// and drop cost 500, and white is free.
    /// </summary>
    public void ColorBalls(string col)
    {
        voice.Play();
        int gems = PlayerPrefs.GetInt("gems");
        for (int i = 0; i < 6; i++)
        {
            Balls[i].gameObject.GetComponent<Animator>().enabled = false;
        }
        if (col == "white")
        {
            PlayerPrefs.SetString("selectedball", "white");
            test.text = "White Selected";
            foreach (Transform child in BallsOBJ.transform)
            {
               
                // Enabled inside the loop, so when BallsOBJ has no children the white highlight
                // stays off.
                Balls[0].gameObject.GetComponent<Animator>().enabled = true;

                child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[0];
                child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
        // Here the owned check wraps the name check, unlike the other skins; the outcome matches
        // because both branches test col == "hearty".
        if (PlayerPrefs.GetString("2p") != "true")
        {
            if (col == "hearty")
            {
                Balls[1].gameObject.GetComponent<Animator>().enabled = true;
                if (gems < 250)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    PlayerPrefs.SetString("selectedball", "hearty");
                    test.text = "UNLOCKED!";
                    gems -= 250;
                    PlayerPrefs.SetInt("gems", gems);
                    foreach (Transform child in BallsOBJ.transform)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[1];
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                        // The owned flag is written inside the loop, once per child, so it is set
                        // only when BallsOBJ has at least one child.
                        PlayerPrefs.SetString("2p", "true");
                    }
                }
            }
        }
        else
        {
            if (col == "hearty")
            {
                Balls[1].gameObject.GetComponent<Animator>().enabled = true;
                test.text = "Hearty Selected";
                PlayerPrefs.SetString("selectedball", "hearty");
                foreach (Transform child in BallsOBJ.transform)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[1];
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }

            }
        }
        if (col == "shutter")
        {
            Balls[2].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("3p") != "true")
            {
                if (gems < 500)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    test.text = "UNLOCKED!";
                    gems -= 500;
                    PlayerPrefs.SetString("selectedball", "shutter");
                    PlayerPrefs.SetInt("gems", gems);
                    foreach (Transform child in BallsOBJ.transform)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[2];
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                        PlayerPrefs.SetString("3p", "true");
                    }
                }
            }
            else
            {
                PlayerPrefs.SetString("selectedball", "shutter");
                test.text = "Shutter Selected";
                foreach (Transform child in BallsOBJ.transform)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[2];
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                }
            }
        }
        if (col == "moon")
        {
            Balls[3].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("4p") != "true")
            {
                if (gems < 250)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    test.text = "UNLOCKED!";
                    gems -= 250;
                    PlayerPrefs.SetString("selectedball", "moon");
                    PlayerPrefs.SetInt("gems", gems);
                    foreach (Transform child in BallsOBJ.transform)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[3];
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                        PlayerPrefs.SetString("4p", "true");
                    }
                }
            }
            else
            {
                PlayerPrefs.SetString("selectedball", "moon");
                test.text = "Moon Selected";
                foreach (Transform child in BallsOBJ.transform)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[3];
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                }
            }
        }
        if (col == "bolt")
        {
            Balls[4].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("5p") != "true")
            {
                if (gems < 250)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    test.text = "UNLOCKED!";
                    gems -= 250;
                    PlayerPrefs.SetString("selectedball", "bolt");
                    PlayerPrefs.SetInt("gems", gems);
                    foreach (Transform child in BallsOBJ.transform)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[4];
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                        PlayerPrefs.SetString("5p", "true");
                    }
                }
            }
            else
            {
                PlayerPrefs.SetString("selectedball", "bolt");
                test.text = "Bolt Selected";
                foreach (Transform child in BallsOBJ.transform)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[4];
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
            }
        }
        if (col == "drop")
        {
            Balls[5].gameObject.GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetString("6p") != "true")
            {
                if (gems < 500)
                {
                    test.text = "less Gems!";
                }
                else
                {
                    test.text = "UNLOCKED!";
                    gems -= 500;
                    PlayerPrefs.SetString("selectedball", "drop");
                    PlayerPrefs.SetInt("gems", gems);
                    foreach (Transform child in BallsOBJ.transform)
                    {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[5];
                        child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                        PlayerPrefs.SetString("6p", "true");
                    }
                }
            }
            else
            {
                PlayerPrefs.SetString("selectedball", "drop");
                test.text = "Drop Selected";
                foreach (Transform child in BallsOBJ.transform)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().sprite = ballMaterials[5];
                    child.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                }
            }
        }
        // Refreshes the display once at the end with the local balance, whether or not anything
        // was bought.
        ThisIsGemsText.text = gems + string.Empty;
    }
    /// <summary>
    /// Starts a share unless one is already running, then calls AddButtonObj.addten on every tap,
    /// including taps made while a share is running.
    /// </summary>
    public void ShareBtnPress()
    {
        voice.Play();
        if (!isProcessing)
            StartCoroutine(ShareScreenshot());
        AddButtonObj.addten();
    }
    /// <summary>
    /// Game-over variant with no tap sound and no addten call.
    /// </summary>
    public void ShareBtnPressfORgAMEOVER()
    {
        if (!isProcessing)
            StartCoroutine(ShareScreenshot());
    }
 

    /// <summary>
    /// isProcessing stays true from the start until focus returns, so repeated taps cannot start
    /// overlapping shares.
    /// </summary>
    IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        

        // wait for graphics to render
        yield return new WaitForEndOfFrame();
        // Saves the capture at twice the screen resolution. The file may not exist at once, so the
        // realtime wait below gives it time to appear; a realtime wait also runs while timeScale
        // is 0.
        ScreenCapture.CaptureScreenshot("screenshot.png", 2);
        string destination = Path.Combine(Application.persistentDataPath, "screenshot.png");
        
        yield return new WaitForSecondsRealtime(0.3f);
        // Outside the editor, an Android send intent is built through the Java bridge; in the
        // editor the coroutine goes straight to waiting for focus.
        if (!Application.isEditor)
        {


            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            // ACTION_SEND carries the image in EXTRA_STREAM and the message in EXTRA_TEXT, and
            // setType marks the payload as PNG.
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Can you beat my score?  Get it from here! https://apps.example/details?id=com.examplegames.colorballzpaddle&hl=en");
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            // A chooser lets the user pick the receiving app; opening it usually takes focus away
            // from the game.
            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share your new score");
            currentActivity.Call("startActivity", chooser);

            // Gives the chooser time to take focus before the WaitUntil below checks isFocus;
            // without this pause the check could pass while the game still has focus.
            yield return new WaitForSecondsRealtime(1f);
        }

        // Continues only after OnApplicationFocus(true), that is, once the user is back in the
        // game.
        yield return new WaitUntil(() => isFocus);

        isProcessing = false;
    }
    

    /// <summary>
    /// Unity calls this on focus gain and loss; ShareScreenshot is the only reader of the value.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        isFocus = focus;
    }
    /// <summary>
    /// Opens the skin container on the balls tab and closes the paddle tab, so only one tab shows.
    /// </summary>
    public void ActiveBallsSkinMenu()
    {
        voice.Play();
        SkinMenu.SetActive(true);

        BallsSkinMenu.SetActive(true);
        PaddleSkinMenu.SetActive(false);
    }
    /// <summary>
    /// Opens the skin container on the paddle tab and closes the balls tab.
    /// </summary>
    public void ActivePaddleSkinMenu()
    {
        voice.Play();
        SkinMenu.SetActive(true);
        PaddleSkinMenu.SetActive(true);
        BallsSkinMenu.SetActive(false);
    }
    /// <summary>
    /// Closes the skin container and both tabs.
    /// </summary>
    public void DisActiveMenu()
    {
        voice.Play();
        BallsSkinMenu.SetActive(false);
        PaddleSkinMenu.SetActive(false);
        SkinMenu.SetActive(false);
    }
    
    /// <summary>
    /// Set only by ShareScreenshot and read by both share buttons.
    /// </summary>
    private bool isProcessing;
    /// <summary>
    /// Starts false and is updated only by OnApplicationFocus.
    /// </summary>
    private bool isFocus;

}
