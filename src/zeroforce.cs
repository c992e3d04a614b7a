using UnityEngine;

public class zeroforce : MonoBehaviour
{
    Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects tagged "ball" are affected.
        if (other.gameObject.tag == "ball")
        {
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            rb.velocity = new Vector3(0, 0, 0);
            // Normalizing (0, -5) gives (0, -1), so the ball always moves down at speed 1.
            rb.velocity = new Vector3(0, -5f, 0).normalized;

        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
