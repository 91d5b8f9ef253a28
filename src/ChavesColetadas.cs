/*
 * Holds the static chavesColetadas count, zeroes it at Start, and writes it as "n / 6" each frame
 * while the text is active.
 */
using UnityEngine;
using TMPro;

public class ChavesColetadas : MonoBehaviour
{
    public static int chavesColetadas;
    public TMP_Text fragmentosCanvas;

    void Start()
    {
        chavesColetadas = 0;
    }

    void Update()
    {
        if (fragmentosCanvas.gameObject.activeSelf)
        {
            fragmentosCanvas.text = chavesColetadas.ToString() + " / " + 6;
        }
    }
}
