using UnityEngine;

public class GemPrefab : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Drifts up one unit per second whatever the frame rate.
        transform.Translate(0,1*Time.deltaTime,0);
    }
}
