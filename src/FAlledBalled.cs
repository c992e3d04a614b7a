/*
 * Counts balls that reach this trigger into StartGame.falledballs and shows the game-over menu
 * once the fallen count equals the total. A ball is counted only when its name differs from the
 * last ball that entered, so one ball entering twice in a row counts once.
 */
using UnityEngine;

public class FAlledBalled : MonoBehaviour
{
    public int counter = 0;

    public int temp = 0;

    public GameObject bestscoretxt;
    public StartGame script_start_game;

    private Rigidbody2D rb;
    string oldname = string.Empty;
    string newname = string.Empty;

    public GameObject GameOverMenu;
    public PaddleDecreaser b;



    void Start()
    {
        b.sized = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
           
            other.gameObject.GetComponent<TrailRenderer>().enabled = false;
            oldname = newname;
            newname = other.gameObject.name;

            //newname newly entered object
            if (oldname != newname)
            { 
            script_start_game.falledballs = script_start_game.falledballs+1;
            }

               temp++;
          
            other.gameObject.GetComponent<CircleCollider2D>().radius = 0.6f;
        }

        // Any collider entering, ball or not, sets sized, which lets PaddleDecreaser start
        // resizing the paddle.
        b.sized = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Checked every frame; with totalballs 5 and falledballs 5 the menu opens and the
        // best-score text hides.
        if (script_start_game.falledballs == script_start_game.totalballs)
        {
            GameOverMenu.SetActive(true);
            bestscoretxt.SetActive(false);
        }
           
    }

}
