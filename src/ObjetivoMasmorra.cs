/*
 * Picks the dungeon objective each frame through an ordered chain: six or more keys first, then
 * five keys with the boss active and no duel, then the duel itself, then the boss gone after the
 * duel. Every branch rewrites both texts each frame and starts a guarded coroutine that sets its
 * flag before a 0.3 s wait, so each objective's "areaNova" animation plays once. ObjetivoInicial
 * has no guard and runs once from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ObjetivoMasmorra : MonoBehaviour
{
    public TextMeshProUGUI objetivo_txt;
    private Animator informacoesAnimator;
    private TextMeshProUGUI informacoesTxt;
    /// <summary>
    /// Set while the duel flag is on; it lets the last branch return the text to key collection
    /// once the boss object is deactivated.
    /// </summary>
    private bool farrapoDerrotado;
    public GameObject farrapo;

    private bool trigger_obj0 = false;
    private bool trigger_obj1 = false;
    private bool trigger_obj2 = false;
    private bool trigger_obj3 = false;
    private bool trigger_obj4 = false;

    // Start is called before the first frame update
    void Start()
    {
        // Both come from this object, while objetivo_txt is assigned in the inspector; the two
        // labels always receive the same text.
        informacoesTxt = GetComponent<TextMeshProUGUI>();
        informacoesAnimator = GetComponent<Animator>();
        StartCoroutine(ObjetivoInicial());
    }

    // Update is called once per frame
    void Update()
    {
        // Checked first, so six keys overrides the duel and boss states.
        if(ChavesColetadas.chavesColetadas >= 6)
        {
            objetivo_txt.text = "Procure pela saída através das portas antes que acabe o tempo";
            informacoesTxt.text = "Procure pela saída através das portas antes que acabe o tempo";
            StartCoroutine(Objetivo_1());
        }
        else if(ChavesColetadas.chavesColetadas == 5 && !FechaTudo.dueloMasmorra && farrapo.activeSelf)
        {
            objetivo_txt.text = "Procure pelo feiticeiro para obter o último fragmento de chave";
            informacoesTxt.text = "Procure pelo feiticeiro para obter o último fragmento de chave";
            StartCoroutine(Objetivo_2());
        }
        else if (FechaTudo.dueloMasmorra)
        {
            objetivo_txt.text = "Duele com o feiticeiro";
            informacoesTxt.text = "Duele com o feiticeiro";
            StartCoroutine(Objetivo_3());
            farrapoDerrotado = true;
        }
        else if (!farrapo.activeSelf && farrapoDerrotado)
        {
            objetivo_txt.text = "Colete todos os fragmentos de chave";
            informacoesTxt.text = "Colete todos os fragmentos de chave";
            StartCoroutine(Objetivo_0());
        }
    }

    public IEnumerator ObjetivoInicial()
    {
        yield return new WaitForSeconds(5.3f);
        objetivo_txt.text = "Colete todos os fragmentos de chave";
        informacoesTxt.text = "Colete todos os fragmentos de chave";
        informacoesAnimator.SetTrigger("areaNova");
    }

    public IEnumerator Objetivo_0()
    {
        if (!trigger_obj0)
        {
            // The flag is set before the wait so the per-frame restarts from Update return
            // immediately.
            trigger_obj0 = true;
            yield return new WaitForSeconds(0.3f);
            objetivo_txt.text = "Colete todos os fragmentos de chave";
            informacoesTxt.text = "Colete todos os fragmentos de chave";
            informacoesAnimator.SetTrigger("areaNova");
        }
    }

    IEnumerator Objetivo_1()
    {
        if (!trigger_obj1)
        {
            trigger_obj1 = true;
            yield return new WaitForSeconds(0.3f);
            informacoesAnimator.SetTrigger("areaNova");
        }
    }

    IEnumerator Objetivo_2()
    {
        if (!trigger_obj2)
        {
            trigger_obj2 = true;
            yield return new WaitForSeconds(0.3f);
            informacoesAnimator.SetTrigger("areaNova");
        }
    }

    IEnumerator Objetivo_3()
    {
        if (!trigger_obj3)
        {
            trigger_obj3 = true;
            yield return new WaitForSeconds(0.3f);
            informacoesAnimator.SetTrigger("areaNova");
        }
    }

    IEnumerator Objetivo_4()
    {
        if (!trigger_obj4)
        {
            yield return new WaitForSeconds(0.3f);
            informacoesAnimator.SetTrigger("areaNova");
            trigger_obj4 = true;
        }
    }
}
