/*
 * Each physics step that a collider tagged Objeto stays inside this trigger, this object's
 * material is set to red.
 */
using UnityEngine;

public class RangePegarItem : MonoBehaviour
{
    Color startcolor;
    void OnTriggerStay(Collider other)
    {
         
            if(other.gameObject.CompareTag("Objeto"))
            {
                startcolor = GetComponent<Renderer>().material.color;
               GetComponent<Renderer>().material.color = Color.red;
            }
      
    }

  
}
