/*
 * Sets the circle collider radius of any ball entering this trigger to 0.8, whatever its earlier
 * size.
 */
using UnityEngine;

public class whiteup : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            other.gameObject.GetComponent<CircleCollider2D>().radius = 0.8f;

        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
