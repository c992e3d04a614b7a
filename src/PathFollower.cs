/*
 * Moves this object through the path points in order at speed units per second. It advances to the
 * next point once within reachDist of the current one. After the last point it adds 100 to the
 * saved gems, refreshes the object named GemsTxt and destroys this object's parent.
 */
using UnityEngine;
using UnityEngine.UI;
public class PathFollower : MonoBehaviour
{
    public Transform[] path;
    public int currentPoint;
    public float speed = 5;
    public float reachDist = 1;
    public Text GemsText;
    public AudioSource sound_gems;
  

    

    // Use this for Initialization
    void Start()
    {




    }
    /// <summary>
    /// In the editor, draws a sphere of radius reachDist at each non-null path point.
    /// </summary>
    void OnDrawGizmos()
    {
        if (path.Length > 0)
        {
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] != null)
                {

                    Gizmos.DrawSphere(path[i].position, reachDist);


                }
            }
        }

    }

    void Update()
    {
        // dist is measured before this frame's move, so the target advances on the frame after
        // arrival.
        float dist = Vector3.Distance(path[currentPoint].position, transform.position);
        transform.position = Vector3.MoveTowards(transform.position,
              path[currentPoint].position, Time.deltaTime * speed);


        if (dist <= reachDist)
        {
            currentPoint++;

        }
        // currentPoint equal to path.Length means every point has been reached.
        if (currentPoint == path.Length)
        {

            int oldgems = PlayerPrefs.GetInt("gems");
            oldgems = oldgems + 100;
            PlayerPrefs.SetInt("gems", oldgems);
            GameObject.Find("GemsTxt").GetComponent<Text>().text = PlayerPrefs.GetInt("gems") + "";

            Destroy(gameObject.transform.parent.gameObject);

        }

    }
}
