using UnityEngine;

public class fourpuch : MonoBehaviour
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
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            // The horizontal push scales with the time step, so its size depends on it. The
            // vertical part is a fixed 4.
            Vector2 leftforce = new Vector2(-50f*Time.deltaTime*100, 4f  );
            rb.AddForce(leftforce);


        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
