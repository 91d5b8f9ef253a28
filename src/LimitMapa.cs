/*
 * Shows a boundary warning while the player stays in this trigger and hides it three seconds after
 * the player leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LimitMapa : MonoBehaviour
{
    public Text mensagemLimitDeMapa;

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            mensagemLimitDeMapa.gameObject.SetActive(true);
            mensagemLimitDeMapa.text = "Você não pode passar desse ponto.";
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Stay re-shows the text each physics step, so a timer that fires after re-entry only
            // hides it until the next step.
            StartCoroutine(Desaparece(3));
        }
    }
    IEnumerator Desaparece(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        mensagemLimitDeMapa.gameObject.SetActive(false);
    }
}
