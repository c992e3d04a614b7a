/*
 * Sets any ball entering this trigger to move straight up at 35 units per second.
 */
using UnityEngine;

public class uppush : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 35, 0);


        }
    }
}
