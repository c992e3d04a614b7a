/*
 * Spinning pickup that reacts when a ball enters. It shows a message, adds ten to
 * StartGame.totalballs, and spawns ten balls at the point object, styled by the selected ball key
 * in PlayerPrefs. A tenth of a second later, change hides the message and deactivates this pickup.
 */
using UnityEngine;









public class BallsInitiator : MonoBehaviour
{
    public StartGame scriptobj1;
    public AudioSource ssound;
    public GameObject prefabballs;
    public GameObject point;


    public GameObject anytxt;
    public UiManager uimanagerobj;
    GameObject newballobj;
    /// <summary>
    /// Starts at 90, so these names differ from the 200 and 300 ranges that AddTen and BallsGen use
    /// for their first grants.
    /// </summary>
    int ballNumber = 90;
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            anytxt.SetActive(true);

            scriptobj1.totalballs = scriptobj1.totalballs + 10;


            // Key to index: white 0, hearty 1, shutter 2, moon 3, bolt 4, drop 5. An unknown key
            // leaves the earlier style on uimanagerobj.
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

            // ballNumber starts at 90, so the first use names balls bbalz91 to bbalz100.
            for (int i = 0; i < 10; i++)
            {
                newballobj = (GameObject)Instantiate(prefabballs, point.transform.position, point.transform.rotation);
                newballobj.GetComponent<SpriteRenderer>().sprite = uimanagerobj.spritefornewball;
                newballobj.GetComponent<SpriteRenderer>().color = uimanagerobj.colorfornewball;
                ballNumber++;
                newballobj.name = "bbalz" + ballNumber;
            }
            // The pickup stays active until change runs, so another ball entering within 0.1 s
            // grants and spawns again.
            Invoke("change", 0.1f);

        }






    }
    void change()
    {

        anytxt.SetActive(false);
        // Deactivating the whole object also stops the rotation in Update.
        gameObject.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {

        transform.Rotate(0f, 0f, 50f * Time.deltaTime);

    }
   
}
