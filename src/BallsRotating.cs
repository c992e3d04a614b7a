using UnityEngine;









public class BallsRotating : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Spins at 15 degrees/s about X and 400 degrees/s about Z, independent of frame rate.
        transform.Rotate(15f * Time.deltaTime, 0f, 400f * Time.deltaTime);


    }

}
