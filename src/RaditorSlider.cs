using UnityEngine;
using UnityEngine.UI;

public class RaditorSlider : MonoBehaviour
{
    public Transform LoadingBar;
    [SerializeField]  private float speed;
    public float  currentAmount;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame adds speed units per second, scaled by frame time, until the amount reaches
        // 100.
        if (currentAmount < 100)
        {
            currentAmount += speed * Time.deltaTime;
        }
        // Image fill runs from 0 to 1, so 100 means full; for example, 50 gives 0.5.
        LoadingBar.gameObject.GetComponent<Image>().fillAmount = (currentAmount / 100.0f);
    }
}
