/*
 * Snaps each ball that enters to this object's position. For exact scales 0.2 and 0.23 it sets
 * collider radius 0.9 with mass 1, or radius 0.7; other scales are left unchanged.
 */
using UnityEngine;









public class downpush : MonoBehaviour 
{

	void Start() 
	{

	}
	void OnTriggerEnter2D(Collider2D other) 
	{
			if (other.gameObject.tag == "ball") 
			{
			other.transform.position = transform.position;
			if (other.gameObject.transform.localScale.x == 0.2f)
			{
				other.gameObject.GetComponent<CircleCollider2D>().radius = 0.9f;
				other.gameObject.GetComponent<Rigidbody2D>().mass = 1f;

			}
			if (other.gameObject.transform.localScale.x == 0.23f)
			{
				other.gameObject.GetComponent<CircleCollider2D>().radius = 0.7f;

			}




		}

	}
	// Update is called once per frame
	void Update () 
	{

	}

}
