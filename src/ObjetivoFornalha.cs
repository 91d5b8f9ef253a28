/*
 * Keeps the furnace-area objective text on both this label and the information panel, based on the
 * shared key count and whether either boss object is active. Each objective's "areaNova" animation
 * goes through a coroutine guarded by its own flag, so it plays at most once even though Update
 * restarts the coroutine every frame. The opening objective waits 5.3 s after Start.
 */
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjetivoFornalha : MonoBehaviour
{
    TextMeshProUGUI objetivo_txt;
    public GameObject corvoCima;
    public GameObject corvoBaixo;

    public GameObject informacoesGerais;
    public Animator informacoesAnimator;
    TextMeshProUGUI informacoesTxt;

    private bool trigger_obj0 = false;
    private bool trigger_obj1 = false;
    private bool trigger_obj2 = false;

    void Start()
    {
        informacoesTxt = informacoesGerais.GetComponent<TextMeshProUGUI>();
        // Replaces any animator assigned in the inspector with the one on informacoesGerais.
        informacoesAnimator = informacoesGerais.GetComponent<Animator>();
        objetivo_txt = GetComponent<TextMeshProUGUI>();
        StartCoroutine(Objetivo_0());
    }

    void Update()
    {
        // This runs every frame once 6 keys are held. The first Objetivo_1 passes its check before
        // the flag is set here, so its animation fires once; the later ones find the flag set.
        if(ChavesColetadas.chavesColetadas >= 6)
        {
            objetivo_txt.text = "Procure pela saída através das portas antes que acabe o tempo";
            informacoesTxt.text = "Procure pela saída através das portas antes que acabe o tempo";
            StartCoroutine(Objetivo_1());
            trigger_obj1 = true;
        }
        else if(ChavesColetadas.chavesColetadas == 5)
        {
            // With exactly five keys the boss objective shows only while one of the two boss
            // objects is active.
            if (corvoCima.activeSelf || corvoBaixo.activeSelf)
            {
                objetivo_txt.text = "Derrote o feiticeiro para obter o último fragmento de chave";
                informacoesTxt.text = "Derrote o feiticeiro para obter o último fragmento de chave";
                // Objetivo_2 sets its flag before waiting, so the copies started in later frames
                // exit at once and the animation plays once.
                StartCoroutine(Objetivo_2());
            }
        }
    }

    public IEnumerator Objetivo_0()
    {
        // The flag is set only after the 5.3 s wait; Start launches this once, so the late flag
        // has no second caller to race with.
        if (!trigger_obj0)
        {
            yield return new WaitForSeconds(5.3f);
            objetivo_txt.text = "Colete todos os fragmentos de chave";
            informacoesTxt.text = "Colete todos os fragmentos de chave";
            informacoesAnimator.SetTrigger("areaNova");
            trigger_obj0 = true;
        }
    }

    IEnumerator Objetivo_1()
    {
        if (!trigger_obj1)
        {
            yield return new WaitForSeconds(0.3f);
            informacoesAnimator.SetTrigger("areaNova");
            trigger_obj1 = true;
            StopCoroutine(Objetivo_1());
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
}
