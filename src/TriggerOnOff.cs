using UnityEngine;

/// <summary>
/// An empty behaviour with no logic, so attaching it changes nothing at runtime.
/// </summary>
public class TriggerOnOff : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
