using UnityEngine;

public class twowaypoint : MonoBehaviour
{
    Rigidbody2D rb;
    // Start is called before the first frame update

    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            // Pushes left and up by an amount scaled by frame time, about (-8.3, 3.3) at 60 fps.
            // The mass and radius changes stay after the ball leaves.
            rb.velocity = new Vector3(-5 * Time.deltaTime * 100, 2 * Time.deltaTime * 100, 0);
            rb.mass = 2;
            other.gameObject.GetComponent<CircleCollider2D>().radius = 0.6f;


        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
