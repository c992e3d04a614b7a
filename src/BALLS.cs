/*
 * Turns a ball's CircleCollider2D into a trigger when it enters, so the ball passes through solid
 * colliders until a script such as BallsTriggerOnnn sets it back.
 */
using UnityEngine;









public class BALLS : MonoBehaviour
{

    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            other.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;

        }

    }
    // Update is called once per frame
    void Update()
    {

    }

}
