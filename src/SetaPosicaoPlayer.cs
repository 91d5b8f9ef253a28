using UnityEngine;

/// <summary>
/// Keeps this object on the book until the book animator's OlhouLivro flag turns true.
/// </summary>
public class SetaPosicaoPlayer : MonoBehaviour
{
    public Transform livro;
    public Animator animLivro;

    // Start is called before the first frame update
    void Start()
    {   

    }

    // Update is called once per frame
    void Update()
    {
        if (!animLivro.GetBool("OlhouLivro"))
        {

            GetComponent<Transform>().position = livro.position;

        }
    }
}
