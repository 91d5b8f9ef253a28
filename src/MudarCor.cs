using UnityEngine;


public class MudarCor : MonoBehaviour
{
    public void ViraChild()
    {
        this.transform.parent = this.transform;
    }

    private Color startcolor;
    /// <summary>
    /// Tints this object's material yellow until the pointer leaves. Reading .material gives this
    /// renderer its own material instance.
    /// </summary>
    public void OnHoverEnter()
    {
        startcolor = GetComponent<Renderer>().material.color;
        GetComponent<Renderer>().material.color = Color.yellow;
    }

    public void OnHoverExit()
    {
        GetComponent<Renderer>().material.color = startcolor;
    }
}
