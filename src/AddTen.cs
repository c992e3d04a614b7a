/*
 * Grants ten extra balls from a button press, but only when the device reports a network
 * connection and an interstitial ad is ready. It reads the chosen ball style from PlayerPrefs and
 * stores the matching sprite and color on the shared UiManager. It then spawns ten prefab copies
 * at the point object and adds ten to StartGame.totalballs. Without a connection it only shows a
 * message. Without a ready ad, the start-game object is still activated but no balls are added.
 */
using UnityEngine;









using UnityEngine.UI;


public class AddTen : MonoBehaviour
{



    public GameObject point;
    public Text TENBALLS_text;
    public GameObject prefabballs;
    /// <summary>
    /// Instance counter for ball names. It keeps counting across calls, so a second grant on the
    /// same object continues from 211.
    /// </summary>
    int ballNumber = 200;
    GameObject newballobj;
    public GameObject tenballsaddedtxt;
    public GameObject addbtn;
    public StartGame startgameobj;
    public UiManager uimanagerobj;
    public GameObject startgameOBJ;



    // Start is called before the first frame update
    void Start()
    {
    }
    public void addten()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            tenballsaddedtxt.SetActive(true);
            TENBALLS_text.text = "CHECK INTERNET";
        }
        else
        {
            Debug.LogError("1");

            // Each style key maps to one ballMaterials index: white 0, hearty 1, shutter 2, moon
            // 3, bolt 4, drop 5. An unknown or empty key matches none, so the sprite and color
            // already on uimanagerobj are reused.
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
            startgameOBJ.SetActive(true);
            PlayerPrefs.SetInt("activer", 1);
            if (admob.Admob.Instance().isInterstitialReady() == true)
            {
                AdManager.Instance.ShowInterstiall();
                PlayerPrefs.SetInt("activer", 1);
                for (int i = 0; i < 10; i++)
                {
                    newballobj = (GameObject)Instantiate(prefabballs, point.transform.position, point.transform.rotation);
                    newballobj.GetComponent<SpriteRenderer>().sprite = uimanagerobj.spritefornewball;
                    newballobj.GetComponent<SpriteRenderer>().color = uimanagerobj.colorfornewball;

                    // ballNumber starts at 200, so these balls are named bbalz201, bbalz202 and so on.
                    ballNumber++;
                    newballobj.name = "bbalz" + ballNumber;
                }
                // The counter, button and message change only inside the ad-ready branch, so the
                // button is hidden only after balls were actually added.
                startgameobj.totalballs = startgameobj.totalballs + 10;
                addbtn.SetActive(false);
                tenballsaddedtxt.SetActive(true);

            }
        }


    }

}
