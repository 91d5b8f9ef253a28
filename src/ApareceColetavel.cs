/*
 * Fades a collectible in through a shader float: a public call starts a self-restarting coroutine
 * that steps the value, and Update pushes it to the material each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ApareceColetavel : MonoBehaviour
{
    Material chaveColetavel;
    [SerializeField]
    public float reapareceChave = -0.9f;

    // Start is called before the first frame update
    void Start()
    {
        chaveColetavel = GetComponent<MeshRenderer>().material;
    }
    void Update()
    {
        chaveColetavel.SetFloat("Vector1_FA8D061E", reapareceChave);
    }
    IEnumerator ApareceColetavelShader()
    {
        // From -0.9, steps of 0.015 reach 0.6 in about 100 passes, roughly 0.01 seconds apart.
        if(reapareceChave < 0.6f)
        {
            reapareceChave += 0.015f;
        }
        else
        {
            yield break;
        }
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(ApareceColetavelShader());
    }
    public void StartCorotinaApareceColetavelShader()
    {
        StartCoroutine(ApareceColetavelShader());
        FindObjectOfType<AudioManager>().Play("apareceColetavel");
    }
}
