using UnityEngine;

public class MoveIcon : MonoBehaviour
{
    // Start is called before the first frame update
  Vector3 pos1=new Vector3(-1.28f,-3.219f,0);
    Vector3 pos2=new Vector3(0.28f,-3.219f,0);  
    public float speed=1.0f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The sine term is mapped into 0..1, so the icon swings between pos1 and pos2 once every
        // 2π/speed seconds.
        transform.position = Vector3.Lerp(pos1, pos2, (Mathf.Sin(speed*Time.time) + 1.0f) / 2.0f);

    }
}
