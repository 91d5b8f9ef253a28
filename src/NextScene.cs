/*
 * While avancaCamera is set, slides this object along z at two units per second with x pinned to
 * 0. From z 11 it fires TrocaCena; at exactly 13.2 it clears the flag, shows the loading canvas
 * and loads the scene picked from QualCenario.qualCenario.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextScene : MonoBehaviour
{
    public static bool avancaCamera;
    public Animator canvasAnimator;
    public loadingtext loading;
    public GameObject canvasLoading;

    string cena;

    void FixedUpdate()
    {

        if (avancaCamera)
        {
            if (transform.position.z < 13.2f)
            {
                transform.position = new Vector3(0, transform.position.y, transform.position.z + 2f * Time.deltaTime);
            }
            else
            {
                // A step that passes 13.2 is snapped back here on the following step, so the
                // equality test below can match exactly.
                transform.position = new Vector3(0, transform.position.y, 13.2f);
            }

            if (transform.position.z == 13.2f)
            {
                avancaCamera = false;
                if (QualCenario.qualCenario == 0)
                {
                    // cena is assigned only when qualCenario is 0.
                    cena = "Fornalha";
                }

                canvasLoading.SetActive(true);
                loading.TeladeLoading(cena);
            }
            else if (transform.position.z >= 11f)
            {
                // Fires on every fixed step while z is between 11 and 13.2.
                canvasAnimator.SetTrigger("TrocaCena");
            }
        }
    }
}
