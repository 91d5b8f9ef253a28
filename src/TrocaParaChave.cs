using UnityEngine;

public class TrocaParaChave : MonoBehaviour
{

public GameObject chave;


    // Update is called once per frame
    void Update()
    {
        // When exactly six keys are collected, shows the key and disables this object, which also
        // ends this check.
        if(ChavesColetadas.chavesColetadas == 6)
        {
            chave.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
