/*
 * A spinning pickup that reacts when a ball-tagged collider enters it. It plays a sound, adds one
 * ball to the StartGame totals and briefly shows a text object. After 0.1 seconds, change spawns a
 * new ball at newballpos, using the sprite and color from UiManager, and then disables the pickup.
 */
using UnityEngine;

public class ExtraBall : MonoBehaviour
{
	GameObject newObject;
	int ballNumber =0;
	public UiManager uimanagerobj;
	Rigidbody2D rb;
	void Start () {

	}
	public GameObject ExtraBal;
	public GameObject newballpos;
	public AudioSource ssound;
    public StartGame script_start_game;
    public Sprite org;
    public GameObject anytxt;
    void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "ball")
		{
            ssound.Play();
            script_start_game.totalballs = script_start_game.totalballs + 1;

            script_start_game.addedballs++;
            anytxt.SetActive(true);
            other.gameObject.GetComponent<CircleCollider2D>().radius = 0.6f;
            // The spawn is delayed through Invoke so the text stays visible for 0.1 s before
            // change hides it.
            Invoke("change", 0.1f);





        }
	}
	void change ()
	{
        anytxt.SetActive(false);

        // ballNumber is raised before naming, so the first ball spawned by this pickup is called
        // balllz1.
        ballNumber++;
		  newObject=Instantiate(ExtraBal, newballpos.transform.position, newballpos.transform.rotation) as GameObject;
		newObject.GetComponent<SpriteRenderer>().sprite=uimanagerobj.spritefornewball;
		newObject.GetComponent<SpriteRenderer>().color=uimanagerobj.colorfornewball;
		newObject.name = "balllz"+ballNumber;

		rb=newObject.gameObject.GetComponent<Rigidbody2D>();
		// The upward speed scales with the fixed physics step; with a 0.02 s step it is 1 × 0.02 ×
		// 100 = 2 units per second.
		rb.velocity=new Vector3(0,1*Time.fixedDeltaTime*100,0);


		// Disabling the pickup stops its rotation and any further trigger entries.
		gameObject.SetActive(false);



	}
	
	void born ()
	{
		newObject=Instantiate(ExtraBal, newballpos.transform.position, newballpos.transform.rotation) as GameObject;
		rb=newObject.gameObject.GetComponent<Rigidbody2D>();
		rb.velocity=new Vector3(0,1*Time.fixedDeltaTime*100,0);
		


	}
	void Update()
	{
		transform.Rotate(0,0,50*Time.deltaTime);
	}
}
