using UnityEngine;
using UnityEngine.UI;

public class SimpleLoading : MonoBehaviour
{
    public float rotateSpeed = 200f;
    RectTransform rectComponent;
    Image imageComp;
    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // A negative Z angle turns the spinner clockwise at rotateSpeed degrees per second,
        // whatever the frame rate.
        rectComponent.Rotate(0f, 0f, -(rotateSpeed * Time.deltaTime));
    }
}
