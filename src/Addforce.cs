/*
 * Launches any ball that enters this trigger: it plays a sound, snaps the ball to this object's
 * position and rotation, then sets a fixed velocity chosen by slowu.
 */
using UnityEngine;









public class Addforce : MonoBehaviour
{
    private Rigidbody2D rb;
    public SenderBalls scriptSenderBalls;
    /// <summary>
    /// Selects the launch vector: values 0 to 5 each have their own, and any other value uses (100,
    /// 300).
    /// </summary>
    public int slowu;
    public AudioSource d;
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        {
            if (other.gameObject.tag == "ball")
            {
                rb = other.gameObject.GetComponent<Rigidbody2D>();

                d.Play();
                other.gameObject.transform.position = transform.position;
                other.gameObject.transform.rotation = transform.rotation;
                // Each vector is scaled by Time.deltaTime, so with a 0.02 s step slowu 0 gives
                // (2.4, 5) and slowu 5 gives (5.2, 0). Values 2 to 5 send the ball flat along x.
                if (slowu == 0)
                { 
                    rb.velocity = new Vector3(120f, 250f, 0f) * Time.deltaTime;
                }
                else if (slowu == 1)
                {
                    rb.velocity = new Vector3(100f, 200f, 0f) * Time.deltaTime;
                }
                else if (slowu == 2)
                {
                    rb.velocity = new Vector3(50f, 0f, 0f) * Time.deltaTime;
                }
                else if (slowu == 3)
                {
                    rb.velocity = new Vector3(100f, 0f, 0f) * Time.deltaTime;
                }
                else if (slowu == 4)
                {
                    rb.velocity = new Vector3(75f, 0f, 0f) * Time.deltaTime;
                }
                else if (slowu == 5)
                {
                    rb.velocity = new Vector3(260f, 0f, 0f) * Time.deltaTime;
                }
                else
                {
                    rb.velocity = new Vector3(100f, 300f, 0f) * Time.deltaTime;
                }







            }
        }

    }
    // Update is called once per frame
    void Update()
    {

    }

}
