/*
 * Keeps this object across scene loads only while exactly one loadingtext exists, and otherwise
 * destroys it.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    private void Awake()
    {
        if (FindObjectsOfType<loadingtext>().Length != 1)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }
}
