/*
 * Pressing Escape shows the loading canvas and asks loadingtext to load the MenuInicial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ESCMenuInicial : MonoBehaviour
{
    public GameObject canvasLoading;
    public loadingtext loading;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            canvasLoading.SetActive(true);
            loading.TeladeLoading("MenuInicial");
        }
    }
}
