using UnityEngine;

public class gb2 : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D rb;
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            // The trail comes back on here. FAlledBalled turns it off when the ball falls.
            other.gameObject.GetComponent<TrailRenderer>().enabled = true;
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            rb.velocity = new Vector3(0,0,0);
            // The ball moves only rightward, with vertical speed dropped. The speed scales with
            // the time step.
            rb.velocity = new Vector3(100 * Time.deltaTime, 0,0);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
