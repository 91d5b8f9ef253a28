/*
 * Component with empty Start and Update and one private ParticleSystem field.
 */
using UnityEngine;

public class TochasMasmorra : MonoBehaviour
{

    ParticleSystem essaTocha;

    void Start()
    {
    }
    void Update()
    {
        
    }

    
}
