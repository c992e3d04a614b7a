using UnityEngine;

public class paddleLeft : MonoBehaviour
{
    Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            // Fixed velocity (-5, 5): up and to the left at 45 degrees, whatever the incoming
            // speed.
            rb.velocity = new Vector3(-5, 5 , 0);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
