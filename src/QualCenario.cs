/*
 * Activates the cenarios element at the static qualCenario index, which NextScene reads. The
 * random pick is overwritten with 0, so only element 0 is activated, and nothing happens when the
 * array is empty.
 */
using UnityEngine;

public class QualCenario : MonoBehaviour
{
    public GameObject[] cenarios;
    public static int qualCenario;
    void Start()
    {
        qualCenario = Random.Range(0, cenarios.Length);
        qualCenario = 0;

        for (int i = 0; i < cenarios.Length; i++)
        {
            if (qualCenario == i)
            {
                cenarios[i].SetActive(true);
            }
        }
    }
}
