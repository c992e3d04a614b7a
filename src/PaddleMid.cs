using UnityEngine;

public class PaddleMid : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D rb;
    void Start()
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            // Sets a fixed velocity of (10, 5) whatever the incoming speed, sending the ball right
            // and up.
            rb.velocity = new Vector3(10, 5, 0);
        }
    }

    void Update()
    {
        
    }
}
