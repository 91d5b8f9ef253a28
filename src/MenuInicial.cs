/*
 * Sets the shared chavesColetadas count to six when this menu object starts.
 */
using UnityEngine;
using TMPro;

public class MenuInicial : MonoBehaviour
{
    void Start()
    {
        ChavesColetadas.chavesColetadas = 6;
    }
}
