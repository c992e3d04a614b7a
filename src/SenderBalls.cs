/*
 * Runs a repeating launch cycle. Start calls check every 2.1 s; check resets the launcher objects
 * and schedules ON after a random delay. ON enables the sender and c and picks a random slowu for
 * Addforce. One second later, bbalanceVelocity disables balanceVelocity, clears the first flags on
 * the DeleteIt objects and rolls new force values.
 */
using UnityEngine;

public class SenderBalls : MonoBehaviour
{
    int sends=0;
    [Header("KeepsOnOff")]
    public GameObject TwoWayPoint;
    [Space(10)]
    [Header("Other Objects")]
    public GameObject balanceVelocity;
    public DeleteIt bc;
    
     float timer;
    int secondHalf=0;

    public DeleteItThree OBJDeleteItThree;
    public DeleteIttwo OBJDeleteIttwo;

    float speedSender=2.5f;
    public int force = 10;
    public GameObject right;
      public GameObject c;
    public GameObject firstsender;
    public Addforce OBJaddforce;
    Rigidbody2D rb;
    public float speed;
    public float a;
    public float yaxisforce;
   int checkfortwowaypoint=0;
    public StartGame ScriptStartGameObj;

    // Start is called before the first frame update
    void Start()
    {
        speed = 2.1f;
        // speed is read only here, so later changes to speed do not change the repeat rate.
        InvokeRepeating("check", 0, speed);
       

    }

    void check(){

        c.gameObject.SetActive(false);
        balanceVelocity.gameObject.SetActive(true);
         right.SetActive(true);
        firstsender.gameObject.SetActive(false);
       
         timer = Random.Range(0.1f,1);
        
        if(ballrunning.score<3)
        {
             // Until the score reaches 3, the launch delay is fixed at 0.1 s.
             timer=0.1f;
        }
       
         Invoke ("ON", timer);

        

         // Integer division applies here: with 7 balls, 7/2 is 3, so 4 must have fallen before
         // slowu's range widens.
         if (ScriptStartGameObj.falledballs> ScriptStartGameObj.totalballs/2)
         {
            speedSender = 2f;
            secondHalf=1;
         }
         





    }
    void ON()
    {
        sends++;
       firstsender.gameObject.SetActive(true) ;
        c.gameObject.SetActive(true);
        // sends cycles from 1 to 4, so c stays on for three ON calls and is switched off on the
        // fourth, which resets the count.
        if(sends>3 && sends<15)
        {
            c.gameObject.SetActive(false);
            sends=0;
        }
       
        if (secondHalf == 0)
        {
            // Integer Random.Range excludes its upper bound, so slowu is 0 to 5 here and 0 to 6 in
            // the second half.
            OBJaddforce.slowu = Random.Range(0, 6);
        }
        else
        {
            OBJaddforce.slowu = Random.Range(0, 7);
        }
        
        right.SetActive(false);
        Invoke("bbalanceVelocity", 1);
    }

    void OFF()
    {
        if (ballrunning.score > 500)
        { speed = 1.8f;
        }
        c.gameObject.SetActive(false);
    }
    void bbalanceVelocity()
    {
        
        
 
        balanceVelocity.gameObject.SetActive(false);
        bc.first = 0;
        
       
        OBJDeleteItThree.first=0;
         OBJDeleteIttwo.first =0;
        
        // force becomes 80, 90, 100 or 110, and yaxisforce becomes a whole number from 160 to 209.
        force = Random.Range(8,12)*10;
        yaxisforce = Random.Range(160,210);
       

    }


    void Update(){

         // The flag flips every frame, so TwoWayPoint is active on every other frame.
         if(checkfortwowaypoint==0){
       TwoWayPoint.SetActive(true);
       checkfortwowaypoint=1;
       }
       else{
        TwoWayPoint.SetActive(false);
        checkfortwowaypoint=0;
       }
    }

}
