using UnityEngine;

public class LeftColliderThrow : MonoBehaviour
{

    Rigidbody2D rb;
    Vector3 oldv;
    // Start is called before the first frame update
    void Start()
    {

    }




    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            oldv = other.gameObject.GetComponent<Rigidbody2D>().velocity;
            // Mirrors only the horizontal speed, so (3, 5) becomes (-3, 5).
            oldv.x = -oldv.x;
            other.gameObject.GetComponent<Rigidbody2D>().velocity = oldv;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
