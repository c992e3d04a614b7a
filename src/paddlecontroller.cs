/*
 * On each ball collision, moves particle system s to the ball and shows it with a sound for 0.6 s.
 * It also sets the ball's velocity to (3, 7). Until "Mission2" is unlocked, it counts the bounce
 * toward a 250-bounce mission stored under "PaddleBounce".
 */
using UnityEngine;
using UnityEngine.UI;
public class paddlecontroller : MonoBehaviour
{
    private Vector3 offSet;

    float x;
    Touch touch;
   
    public Rigidbody2D rb;
    float z;
    public float thrust;
    Vector2 touchDeltaPosition;

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "ball")
        {



            s.gameObject.transform.position = other.gameObject.transform.position;

            if (PlayerPrefs.GetString("Mission2") != "UnLocked")
            {
                // The count is read from PlayerPrefs on each bounce, so it carries across
                // sessions; the field holds it only during this call.
                bounces = PlayerPrefs.GetInt("PaddleBounce");

                if (bounces < 250)
                {
                    bounces++;
                    missionText.text = bounces + "/250";
                }
                PlayerPrefs.SetInt("PaddleBounce", bounces);
                // Reaching 250 unlocks Mission2 and marks it as selected and shown after game
                // over, after which this block is skipped.
                if (bounces >= 250)
                {
                    PlayerPrefs.SetString("Mission2", "UnLocked");

                    
                    PlayerPrefs.SetString("SelectedMission", "Mission2");
                    PlayerPrefs.SetString("AfterGameOverMissionAppear", "Mission2");

                    missionText.text = "DONE";

                }
            }

            pdlsound.Play();
            s.gameObject.SetActive(true);

            rb = other.gameObject.GetComponent<Rigidbody2D>();
            // The fixed velocity replaces the physics rebound, so every ball leaves up and to the
            // right at the same speed.
            rb.velocity = new Vector3(3, 7, 0);
            Invoke("UnActive", 0.6f);
        }
    }
    public AudioSource pdlsound;
    void UnActive()
    {
        s.gameObject.SetActive(false);
    }
    public ParticleSystem s;

    public Text missionText;
    int bounces = 0;
    void Update()
    {
    }
}
