/*
 * Each frame after FAlledBalled sets sized, sets the paddle's width from the balls still in play,
 * totalballs minus falledballs.
 */
using UnityEngine;

public class PaddleDecreaser : MonoBehaviour
{
    public GameObject paddle;
    public StartGame  T;
    public bool sized;
    public GameObject objballsend;
    public GameObject objballstop;
    public GameObject objMAIN;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

         if (sized)
        {

            // Only the exact counts 15, 10, 6 and 3 change the width; counts in between keep the
            // last width set. For example, 8 remaining keeps the 0.9 set when 10 remained.
            if (T.totalballs - T.falledballs == 15)
            {
                paddle.gameObject.transform.localScale = new Vector3(1f, 0.91216f, 1f);
            }
            if (T.totalballs - T.falledballs == 10)
            {
              paddle.gameObject.transform.localScale = new Vector3(0.9f, 0.91216f, 1f);
            }
            if (T.totalballs - T.falledballs == 6)
            {
                paddle.gameObject.transform.localScale = new Vector3(0.8f, 0.91216f, 1f);
            }
            if (T.totalballs - T.falledballs == 3)
            {
                paddle.gameObject.transform.localScale = new Vector3(0.5f, 0.91216f, 1f);
                
            }
          
            // More than 15 balls left gives the widest scale, 1.24; the Y scale stays 0.91216 in
            // every case.
            if (T.totalballs - T.falledballs > 15 )
            {
                paddle.gameObject.transform.localScale = new Vector3(1.24f, 0.91216f, 1f);
            }


        }
    }
}
