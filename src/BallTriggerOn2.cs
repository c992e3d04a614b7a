/*
 * Restores solid collisions for balls entering this trigger and alternates their velocity: the
 * first ball gets a small leftward push, the next is stopped, and so on.
 */
using UnityEngine;









public class BallTriggerOn2 : MonoBehaviour
{
    private Rigidbody2D rb;
    int i;
    // Start is called before the first frame update
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            other.gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
            // i belongs to this instance and flips on each hit. Both branches also zero the
            // vertical velocity.
            if (i == 0)
            {
                rb.velocity = new Vector3(-10f * Time.deltaTime, 0f);
                i = 1;
            }
            else if (i == 1)
            {
                rb.velocity = new Vector3(-0f * Time.deltaTime, 0f);
                i = 0;
            }


        }





    }
    // Update is called once per frame
    void Update()
    {

    }

}
