using UnityEngine;
using UnityEngine.UI;

public class loadingcolorful : MonoBehaviour
{
    RectTransform rectComponent;
    Image imageComp;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();


        imageComp.fillAmount = 0;
       
    }

    // Update is called once per frame
    void Update()
    {
        // Fills at speed per second (0.5 takes two seconds); the clamp at 1 lets the equality
        // check hit, restarting at zero.
        if(imageComp.fillAmount != 1)
            imageComp.fillAmount += Time.deltaTime * speed;

        else
        {
            imageComp.fillAmount = 0;
        }
            
    }
}
