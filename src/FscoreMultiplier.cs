/*
 * A spinning multiplier gate that upgrades each ball passing through it to the next color, which
 * ballrunning scores higher, and counts hits toward a mission. Every entry, ball or not, shows the
 * gate sprite and scales ScoreInsideImage to 0.8; change restores both half a second later. For
 * balls it plays a sound, advances mission progress stored in PlayerPrefs when that mission is
 * active, then recolors both the SpriteRenderer and the TrailRenderer material.
 */
using UnityEngine;
using UnityEngine.UI;




public class FscoreMultiplier : MonoBehaviour
{
    private Rigidbody2D rb;
    public ballrunning forscore;
    public Text scoret;
    public AudioSource ssound;
    public GameObject anytxt;
    public GameObject ScoreInsideImage;


    private string WhiteColor;
    private string YellowColor;
    private string GreenColor;
    private string MagentaColor;
    private string BlueColor;
    private string CyanColor;
    private string RedColor;
    private string c;

    /// <summary>
    /// Mission hit count, loaded from and saved back to the ScoreIncreaser key on each ball hit, so
    /// progress survives between sessions.
    /// </summary>
    private int hits;
    public Text missionText;
    void Awake()
    {

        WhiteColor = Color.white.ToString();
        YellowColor = Color.yellow.ToString();
        GreenColor = Color.green.ToString();
        MagentaColor = Color.magenta.ToString();
        BlueColor = Color.blue.ToString();
        CyanColor = Color.cyan.ToString();
        RedColor = Color.red.ToString();
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        ScoreInsideImage.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Invoke("change", 0.5f);

        if (other.gameObject.tag == "ball")
        {
            ssound.Play();
            // Progress counts only while Consec3 is MIS3 and Mission3 is not yet UnLocked. Once
            // unlocked, this block is skipped.
            if (PlayerPrefs.GetString("Consec3") == "MIS3" && PlayerPrefs.GetString("Mission3") != "UnLocked")
            {
                hits = PlayerPrefs.GetInt("ScoreIncreaser");
                // Capped at 250: a stored 249 becomes 250, is saved, and triggers the unlock below
                // in the same hit.
                if (hits < 250)
                {
                    hits += 1;
                }
                missionText.text = hits + "/250";
                PlayerPrefs.SetInt("ScoreIncreaser", hits);
                if (hits >= 250)
                {
                    // Setting Mission3 to UnLocked here is what stops this block from running on
                    // later hits.
                    PlayerPrefs.SetString("Mission3", "UnLocked");
                    PlayerPrefs.SetString("SelectedMission", "Mission3");
                    PlayerPrefs.SetString("Consec4", "MIS4");
                    PlayerPrefs.SetString("AfterGameOverMissionAppear", "Mission3");
                    missionText.text = "DONE";
                }
            }
            // Defaults to white, so a color outside the list below is treated as white and becomes
            // yellow.
            string colorName = "white";
            Color color = other.gameObject.GetComponent<SpriteRenderer>().color;


            if (color == Color.white)
                colorName = "white";
            if (color == Color.yellow)
                colorName = "yellow";
            if (color == Color.green)
                colorName = "green";
            if (color == Color.cyan)
                colorName = "cyan";
            if (color == Color.blue)
                colorName = "blue";
            // Magenta is named red here, so both magenta and red balls go to the default case and
            // end up red.
            if (color == Color.magenta)
                colorName = "red";
            if (color == Color.red)
                colorName = "red";

            // Each case moves a ball one step along white, yellow, green, cyan, blue, magenta,
            // red. ballrunning awards 1 to 7 points for these colors, so a white ball that passes
            // two gates becomes green and scores 3.
            switch (colorName)
            {
                case "white":
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.yellow;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.yellow;
                    break;
                case "yellow":
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.green;
                    break;
                case "green":
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.cyan;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.cyan;
                    break;
                case "cyan":
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.blue;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.blue;
                    break;
                case "blue":
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.magenta;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.magenta;
                    break;
                case "magenta":
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.red;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.red;
                    break;
                default:
                    other.gameObject.GetComponent<SpriteRenderer>().color = Color.red;
                    other.gameObject.GetComponent<TrailRenderer>().material.color = Color.red;
                    break;



            }





        }













    }
    void change()
    {

        anytxt.SetActive(false);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        ScoreInsideImage.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

    }

    // Update is called once per frame
    void Update()
    {

        transform.Rotate(0f, 0f, 50f * Time.deltaTime);

    }
   
}
