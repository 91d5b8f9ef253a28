/*
 * Brightens or dims the material's base color by 2 to the power of intensity each frame. Intensity
 * 0 keeps the color, 1 doubles it and -1 halves it. Alpha is left unchanged.
 */
using UnityEngine;

public class SombraSalomon : MonoBehaviour
{
    public float intensity;

    private Material shaderSelecao;
    private Color materialShader;
    private float R;
    private float G;
    private float B;
    private float brilhoAtual;


    void Awake()
    {
        // Reading .material gives this renderer its own material instance, so the brightness
        // change stays on this object.
        shaderSelecao = gameObject.GetComponent<MeshRenderer>().material;
        // The base color is captured once, so each frame scales the original and the values don't
        // compound.
        materialShader = shaderSelecao.GetColor("Color_62C850EE");

        R = materialShader.r;
        G = materialShader.g;
        B = materialShader.b;
    }

    // Update is called once per frame
    void Update()
    {
        brilhoAtual = Mathf.Pow(2, intensity);


        AtualizaBrilho();
    }

    void AtualizaBrilho()
    {
        shaderSelecao.SetColor("Color_62C850EE", new Vector4(R * brilhoAtual, G * brilhoAtual, B * brilhoAtual, materialShader.a));
    }

}
