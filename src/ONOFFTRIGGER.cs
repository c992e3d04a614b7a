/*
 * When a ball enters, turns the rotator object on and schedules Active to turn it off two seconds
 * later.
 */
using UnityEngine;

public class ONOFFTRIGGER : MonoBehaviour
{
    public GameObject rotator;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag=="ball"){
            rotator.SetActive(true);
            Invoke("Active",2f);
        }
    }

    void Active(){
        rotator.SetActive(false);
    }


    void Update()
    {
        
    }
}
