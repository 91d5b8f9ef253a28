using UnityEngine;

/// <summary>
/// Carries the view rotation across scene loads through a static field.
/// </summary>
public class RotacaoCamera : MonoBehaviour
{
    public static Vector3 rotacaoPlayer;

    // Start is called before the first frame update
    void Start()
    {
        // Starts from the rotation last saved by any instance, which is zero on the first load.
        transform.rotation = Quaternion.Euler(rotacaoPlayer);
    }

    // Update is called once per frame
    void Update()
    {
        rotacaoPlayer = transform.rotation.eulerAngles;
    }
}
