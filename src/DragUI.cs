using UnityEngine;









public class DragUI : MonoBehaviour
{
    SpriteRenderer Sprite;

    private bool isPressed;
    // Start is called before the first frame update
    void Start()
    {


    }
    // Update is called once per frame

    void Update()
    {
     
    }
    /// <summary>
    /// Drags the object sideways with the pointer while keeping its y. OnMouseDrag needs a collider
    /// on this object and a main camera.
    /// </summary>
    private void OnMouseDrag()
    {
        Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Vector2 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        // Moves only while the pointer x is between -3 and 1.4. Outside that range the object
        // stays at its last position rather than clamping to the edge.
        if (objPosition.x > -3f && objPosition.x < 1.4)
        { transform.position = new Vector2(objPosition.x, transform.position.y); }



    }
}
