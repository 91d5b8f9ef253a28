using UnityEngine;

public class MexerFolhas : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it; VentoEfolhas toggles it.
    /// </summary>
    public static bool PodeMexer;
    Animator Folhas;
    // Start is called before the first frame update
    void Start()
    {
        Folhas = gameObject.GetComponent<Animator>();
        PodeMexer = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (PodeMexer)
        {
            Folhas.Play("Folhas");
        }
    }
}
