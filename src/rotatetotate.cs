using UnityEngine;
using UnityEngine.UI;

public class rotatetotate : MonoBehaviour
{
    public float rotateSpeed = 200f;
    RectTransform rectComponent;
    Image imageComp;
    bool up;
    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        float translation = rotateSpeed * Time.deltaTime;

        // A positive Z angle turns counter-clockwise, opposite to SimpleLoading, at rotateSpeed
        // degrees per second.
        rectComponent.Rotate(0f, 0f, translation);
    }
}
