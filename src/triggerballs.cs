using UnityEngine;

public class triggerballs : MonoBehaviour
{
    Rigidbody2D rb;
    public float thrust;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {
            // Resets mass to 1, which undoes the mass of 2 set by twowaypoint.
            other.gameObject.GetComponent<Rigidbody2D>().mass = 1;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Turns 600° a second on each axis, 10° a frame at 60 fps.
        transform.Rotate(600 * Time.deltaTime, 600 * Time.deltaTime, 600 * Time.deltaTime);
    }
}
