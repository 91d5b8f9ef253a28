/*
 * Each frame casts a ray forward from this transform and reacts to objects tagged "Botao". While
 * the wand effect is active and the ray hits one, the space-key prompt shows and the reticle turns
 * white. When the effect is inactive, the prompt hides and the reticle turns green. In the
 * remaining case, effect active but no button hit, nothing is changed and the last state stays.
 */
using UnityEngine;

public class RayCastVarinha : MonoBehaviour
{
    public GameObject mensagemAperteEspaco;
    public GameObject efeitoVarinha;
    public Material verde;
    public Material branco;

    RaycastHit hit;
    public GameObject mira;
    // Update is called once per frame
    void Update()
    {
        if (EhUmBotao() && efeitoVarinha.activeSelf == true)
        {
            mensagemAperteEspaco.SetActive(true);
            mira.GetComponent<Renderer>().material = branco;
        }
        else if (efeitoVarinha.activeSelf == false)
        {
            mensagemAperteEspaco.SetActive(false);
            mira.GetComponent<Renderer>().material = verde;
        }
    }

    bool EhUmBotao()
    {
        // Unlimited distance on the default layers; only the first hit counts, so a button behind
        // another collider is not detected.
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if (hit.collider.gameObject.tag == "Botao")
            {
                return true;
            }
        }
        return false;
    }
}
