using UnityEngine;

public class rightpush : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D rb;
    int i=0;
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            rb = other.gameObject.GetComponent<Rigidbody2D>();
            // Fixed velocity (10, 5) whatever the incoming speed.
            rb.velocity = new Vector3(10, 5 , 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The collider is on only every other frame, so entries register just on the frames it is
        // enabled.
        if(i==0){
        gameObject.GetComponent<BoxCollider2D>().enabled=false;
        i=1;
        }
        else {
             gameObject.GetComponent<BoxCollider2D>().enabled=true;
             i=0;
        }
        
    }
}
