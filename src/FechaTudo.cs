/*
 * The first time the player enters this trigger after ApareceFarrapo.playerEntrouCela is set, it
 * plays a sound, shows farrapo, closes five gates and raises dueloMasmorra. While that flag is up,
 * Update keeps colliderPortaSalomão disabled. When VidaCorvo.farrapoMorreu is set, the flag drops
 * and AbreTudo reopens everything four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FechaTudo : MonoBehaviour
{
    public GameObject farrapo;
    public Animator[] portasAnim;
    /// <summary>
    /// Makes the closing run once per instance; nothing here resets it.
    /// </summary>
    bool trigger = true;
    public static bool dueloMasmorra;
    public Collider colliderPortaSalomão;
    void Start()
    {
        dueloMasmorra = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && ApareceFarrapo.playerEntrouCela && trigger)
        {
            dueloMasmorra = true;
            trigger = false;
            FindObjectOfType<AudioManager>().Play("FechaTodosPortoes");
            farrapo.gameObject.SetActive(true);
            // portasAnim needs at least five entries; any beyond index 4 are never touched.
            portasAnim[0].SetBool("FechaPortao", true);
            portasAnim[1].SetBool("FechaPortao", true);
            portasAnim[2].SetBool("FechaPortao", true);
            portasAnim[3].SetBool("FechaPortao", true);
            portasAnim[4].SetBool("FechaPortao", true);
        }
    }
    void Update()
    {
        if (dueloMasmorra)
        {
            colliderPortaSalomão.enabled = false;
        }
        if (VidaCorvo.farrapoMorreu && dueloMasmorra)
        {
            // Cleared before the coroutine starts, so Update launches AbreTudo only once.
            dueloMasmorra = false;
            StartCoroutine(AbreTudo());
        }
    }

    IEnumerator AbreTudo()
    {
        yield return new WaitForSeconds(4f);
        FindObjectOfType<AudioManager>().Play("AbreCelas");
        // Re-enabled after the wait, once Update no longer disables it because dueloMasmorra is
        // false.
        colliderPortaSalomão.enabled = true;

        portasAnim[0].SetBool("FechaPortao", false);
        portasAnim[1].SetBool("FechaPortao", false);
        portasAnim[2].SetBool("FechaPortao", false);
        portasAnim[3].SetBool("FechaPortao", false);
        portasAnim[4].SetBool("FechaPortao", false);
    }
}
