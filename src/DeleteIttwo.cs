/*
 * Uses the same record-then-replay approach as DeleteItThree: it saves the first ball's position
 * and velocity, then moves each later ball there and gives it that velocity.
 */
using UnityEngine;







public class DeleteIttwo : MonoBehaviour
{

    private Vector3 velocity;
    public int first;
    private Vector3 position;


    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame

    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            // Only the first ball seen while first is 0 is recorded; the saved state is never
            // refreshed.
            if (first == 0)
            {
                position = other.gameObject.transform.position;

                velocity = other.gameObject.GetComponent<Rigidbody2D>().velocity;
                first = 1;

            }
            else
            {
                other.gameObject.transform.position = position;

                other.gameObject.GetComponent<Rigidbody2D>().velocity = velocity;
            }
        }

    }
}
