/*
 * Records the position, rotation and velocity of the first ball to enter, then puts every later
 * ball into that same state. Each later ball therefore follows the first ball's path from here.
 */
using UnityEngine;









public class DeleteIt : MonoBehaviour
{
    private Vector3 velocity;
    private Vector3 position;
    private Quaternion rotation;
    /// <summary>
    /// Public, so a nonzero starting value skips recording and later balls receive the fields'
    /// default values.
    /// </summary>
    public int first;



    // Start is called before the first frame update
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            if (first == 0)
            {
                position = other.gameObject.transform.position;
                rotation = other.gameObject.transform.rotation;
                velocity = other.gameObject.GetComponent<Rigidbody2D>().velocity;
                first = 1;

            }
            else
            {
                other.gameObject.transform.position = position;
                other.gameObject.transform.rotation = rotation;

                other.gameObject.GetComponent<Rigidbody2D>().velocity = velocity;


            }
        }

    }
    // Update is called once per frame

    void Update()
    {


    }
}
