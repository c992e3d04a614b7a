using UnityEngine;

public class threewaypoint : MonoBehaviour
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
            // Replaces the ball's velocity with a straight-down push. It is scaled by frame time,
            // so at 60 fps it gives about -0.83 units/s.
            rb.velocity = new Vector3(0, -0.5f * Time.deltaTime * 100, 0);


        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
