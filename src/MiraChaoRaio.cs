using TMPro;
using UnityEngine;

public class MiraChaoRaio : MonoBehaviour
{
    public Transform pescoco;
    public Transform mira;

    // Start is called before the first frame update
    void Start()
    {

    } 

    // Update is called once per frame
    void Update()
    {
        // The sight's depth follows the neck pitch: 0° → z 1, 90° → 0.75, 270° (looking up) →
        // 0.25.
        transform.localPosition = new Vector3(-0.31f, this.transform.localPosition.y, -(pescoco.eulerAngles.x / 360) + 1);
        
    }

    
}
