/*
 * A spinning gem pickup. A ball entering it adds one to ballrunning.gems, saves the total under
 * "gems" and updates the text. It also spawns an effect object that is destroyed after 0.7 s and
 * shows anyt for 0.2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gems : MonoBehaviour
{
	public Text gemstxt;
	public Sprite gemSprite;
	public Sprite originalSprite;
	public ballrunning forgems;
	void Start ()
	{
		
	}

	public AudioSource gemsound;
	public GameObject anyt;
	public GameObject GemTriggerObj;
	GameObject newObj;
	public GameObject gempos;
	 void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag=="ball")
		{
			anyt.SetActive(true);
			gemsound.Play();
			forgems.gems=forgems.gems+1;

		    PlayerPrefs.SetInt("gems",forgems.gems);
            newObj =Instantiate(GemTriggerObj, gempos.transform.position, Quaternion.identity)as GameObject;
            Destroy(newObj,0.7f);

			gemstxt.text = forgems.gems+"";
			// change hides anyt again once the delay ends.
			Invoke("change",0.2f);
            
        }
	}
	void change (){
		anyt.SetActive(false);
	}
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(0,0,50*Time.deltaTime);
	}
}
