/*
 * Handles the continue after game over. Any collider entering this trigger adds 15 to
 * StartGame.totalballs, marks firstgameover, sets the static continued flag, shows an
 * interstitial, and swaps the game-over menu for gameplay. Only an object tagged arrow also hides
 * BallsObj and itself, applies the selected ball style to UiManager, and spawns 15 styled balls at
 * the point object.
 */
using UnityEngine;










public class BallsGen : MonoBehaviour
{
    public UiManager uimanagerobj;
    public GameObject FeaturedOBJ;
    /// <summary>
    /// Static, so other scripts can read whether this scene has used its continue without holding a
    /// reference.
    /// </summary>
    public static bool continued = false;
    public GameObject Menu;
    public GameObject GameOverMenu;
    int ballNumber = 300;
    GameObject newballobj;
    public GameObject prefabballs;
    public GameObject point;


    public StartGame startgameobj;
    public GameObject BallsObj;
    public GameObject gameplay;
    /// <summary>
    /// continued is static, so it is reset on each scene load and set true once a continue happens.
    /// </summary>
    void Start()
    {continued = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // These effects run before the tag check, so a collider not tagged arrow still adds 15 to
        // the counter without spawning any balls.
        startgameobj.totalballs = startgameobj.totalballs + 15;
        startgameobj.firstgameover = 1;

        continued = true;
        AdManager.Instance.ShowInterstiall();

        gameplay.SetActive(true);
        GameOverMenu.SetActive(false);

        if (other.gameObject.tag == "arrow")
        {
            BallsObj.gameObject.SetActive(false);
            other.gameObject.SetActive(false);

            Debug.LogError("PlayerPrefs.GetString " + PlayerPrefs.GetString("selectedball"));

            // Same style table as the other spawners: white 0, hearty 1, shutter 2, moon 3, bolt
            // 4, drop 5. With no match, the previous sprite and color stay.
            if (PlayerPrefs.GetString("selectedball") == "hearty")
            { uimanagerobj.spritefornewball = uimanagerobj.ballMaterials[1]; uimanagerobj.colorfornewball = Color.yellow; }
            if (PlayerPrefs.GetString("selectedball") == "white")
            { uimanagerobj.spritefornewball = uimanagerobj.ballMaterials[0]; uimanagerobj.colorfornewball = Color.white; }


            if (PlayerPrefs.GetString("selectedball") == "shutter")
            { uimanagerobj.spritefornewball = uimanagerobj.ballMaterials[2]; uimanagerobj.colorfornewball = Color.green; }


            if (PlayerPrefs.GetString("selectedball") == "moon")
            { uimanagerobj.spritefornewball = uimanagerobj.ballMaterials[3]; uimanagerobj.colorfornewball = Color.white; }

            if (PlayerPrefs.GetString("selectedball") == "bolt")
            { uimanagerobj.spritefornewball = uimanagerobj.ballMaterials[4]; uimanagerobj.colorfornewball = Color.yellow; }


            if (PlayerPrefs.GetString("selectedball") == "drop")
            { uimanagerobj.spritefornewball = uimanagerobj.ballMaterials[5]; uimanagerobj.colorfornewball = Color.green; }

            // ballNumber starts at 300, so the first use names balls bbalz301 to bbalz315.
            for (int i = 0; i < 15; i++)
            {
                // Each clone takes the style stored on uimanagerobj just above, so that style must
                // be set before this loop.
                newballobj = (GameObject)Instantiate(prefabballs, point.transform.position, point.transform.rotation);
                ballNumber++;
                newballobj.GetComponent<SpriteRenderer>().sprite = uimanagerobj.spritefornewball;
                newballobj.GetComponent<SpriteRenderer>().color = uimanagerobj.colorfornewball;
                newballobj.name = "bbalz" + ballNumber;
            }
            FeaturedOBJ.SetActive(true);
            startgameobj.firstgameover = 1;



        }





    }
    // Update is called once per frame
    void Update()
    {

    }
}
