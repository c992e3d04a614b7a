using UnityEngine;









/// <summary>
/// Makes an entering ball solid again by clearing isTrigger, undoing BALLS.
/// </summary>
public class BallsTriggerOnnn : MonoBehaviour
{
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball")
        {

            other.gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

}
