using UnityEngine;
using UnityEngine.UI;

public class simplerotate : MonoBehaviour
{
    public float rotateSpeed = 200f;
    RectTransform rectComponent;
    Image imageComp;
    float currentvalue;

    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        currentvalue += Time.deltaTime * rotateSpeed;

        // The int cast snaps rotation to 72-degree steps, ticking clockwise; five steps complete a
        // turn.
        rectComponent.transform.rotation = Quaternion.Euler(0, 0, -72 * (int)currentvalue);
    }
}
