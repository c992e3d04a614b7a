/*
 * Scores each ball that enters this trigger by its color and updates the score, best-score and gem
 * texts. It then turns off the ball's trail and sends it upward at 35 units per second. The score
 * is static and reset in Start; Update saves a new best to PlayerPrefs as soon as the score passes
 * it.
 */
using UnityEngine;









using UnityEngine.UI;


public class ballrunning : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by all instances and survives scene reloads until Start sets it back
    /// to 0.
    /// </summary>
    public static int score = 0;
    public Text bestscore;
    int bscore;
    public Text ScoreTxt;
    public Text GemsTxt;

    private Rigidbody2D rb;
    public int gems;


    void Start()
    {
        score = 0;
        bscore = PlayerPrefs.GetInt("bestscore");
        gems = PlayerPrefs.GetInt("gems");
        ScoreTxt.text = score + string.Empty;
        GemsTxt.text = PlayerPrefs.GetInt("gems") + string.Empty;
        bestscore.text = "Best:" + bscore;

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            other.gameObject.GetComponent<TrailRenderer>().enabled = false;
            // Exact color matches score from white 1 to red 7. Any other color adds nothing, but
            // the ball is still relaunched.
            if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.white)
            {
                score += 1;
            }

            else if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.yellow)
            {
                score += 2;
            }
            else if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.green)
            {
                score += 3;
            }
            else if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.cyan)
            {
                score += 4;
            }
            else if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.blue)
            {
                score += 5;
            }
            else if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.magenta)
            {
                score += 6;
            }

            else if (other.gameObject.GetComponent<SpriteRenderer>().color == Color.red)
            {
                score += 7;
            }



            bestscore.text = "Best:" + bscore;
            ScoreTxt.text = score + string.Empty;
            // The latest score is written to PlayerPrefs on every hit, not only at the end.
            PlayerPrefs.SetInt("score", score);
            GemsTxt.text = gems + string.Empty;
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            rb.velocity = new Vector3(0f, 35f, 0f);

        }

    }
    void Update()
    {

        if (bscore < score)
        {
            PlayerPrefs.SetInt("bestscore", score);
            bscore = score;
            bestscore.text = "Best:" + bscore;


        }


    }
}
