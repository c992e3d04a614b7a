/*
 * Spinning pickup that reacts when a ball enters. It shows a message, enlarges the ball to scale
 * 0.3 with collider radius 0.6, hides itself and plays a sound; offtext hides the message one
 * second later.
 */
using UnityEngine;









public class BallSize : MonoBehaviour
{
    public AudioSource ssound;
    public GameObject anytxt;
    // Start is called before the first frame update
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            anytxt.SetActive(true);
            // A ball already at scale 0.3 keeps its current radius.
            if (other.gameObject.transform.localScale.x != 0.3f)
            {
                other.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                other.gameObject.GetComponent<CircleCollider2D>().radius = 0.6f;
            }


            gameObject.SetActive(false);
            ssound.Play();
            Invoke("offtext", 1f);




        }




    }
    void offtext()
    {
        anytxt.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {

        transform.Rotate(0f, 0f, 50f * Time.deltaTime);

    }
   

}
