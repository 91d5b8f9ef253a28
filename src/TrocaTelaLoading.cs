using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a random loading image each time the object is enabled.
/// </summary>
public class TrocaTelaLoading : MonoBehaviour
{

    public Sprite[] tela;

    private void OnEnable()
    {
        // The int overload excludes the upper bound, so the index always stays inside the array.
        // An empty array makes it throw.
        var randomIndex = Random.Range(0, tela.Length);
        GetComponent<Image>().sprite  = tela[randomIndex];
    }
}
// It randomly switches the loading screen image when it is set active
