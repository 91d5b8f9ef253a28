/*
 * Drives a glow on porta and marcoPorta from gaze: while gazed at, both take the selecionado
 * material and intensity climbs 0.01 per frame; otherwise intensity falls back and both return to
 * naoselecionado at zero. Brightness is 2^intensity times the base RGB read from shaderSelecao at
 * Start, written back into that material's color property. Once the static selecionouPorta is set,
 * gaze is ignored and the glow only fades; while OlhouPorta is true and selecionouPorta is false,
 * intensity stays where it is.
 */
using UnityEngine;

public class ObjetoSelecionado : MonoBehaviour, iGazeReceiver
{
    public Material selecionado, naoselecionado, shaderSelecao;
    public Renderer porta,   marcoPorta;
    private Color materialShader, startcolor;
    private bool isGazingUpon;
    float R,G,B,brilhoAtual;
    public float intensity;
    /// <summary>
    /// Static, so setting it anywhere affects every instance, and each instance's Start clears it
    /// again.
    /// </summary>
    public static bool selecionouPorta;
    
    bool tocouSomPortaCerta;

    void Start()
    {
        intensity = 0.2f;
        brilhoAtual = 0f;
        selecionouPorta = false;

        // The base color is kept so brightness is applied as a multiplier on it, not compounded on
        // an already scaled value.
        materialShader = shaderSelecao.GetColor("Color_F1BC0D");
        
        R = materialShader.r;
        G = materialShader.g;
        B = materialShader.b;
    }

    void Update()
    {
      
         if (GetComponent<Animator>().GetBool("OlhouPorta") == false && selecionouPorta == false)
         {
               if (isGazingUpon)
               {
                      TocaSomPortaCerta();
                      // Starting from 0.2 makes the glow visible at once; 2^0.2 is about 1.15.
                      if(intensity < 0.2f){intensity = 0.2f;}
                      // Computed before the increment, so each frame uses the previous intensity;
                      // after 100 gazed frames from 0.2, intensity is 1.2 and brightness about
                      // 2.3.
                      brilhoAtual = Mathf.Pow(2, intensity);
                      intensity += 0.01f;
                      porta.GetComponent<Renderer>().material = selecionado;
                      marcoPorta.GetComponent<Renderer>().material = selecionado;
                      AtualizaBrilho();
                }
          
              else
              {
                      // Clearing the flag lets the sound play again on the next gaze.
                      tocouSomPortaCerta = false;
                      if (intensity > 0f)
                      {
                            brilhoAtual = Mathf.Pow(2, intensity);
                      // Falls faster above 2 (0.06 per frame) than below (0.005), so a long stare
                      // unwinds quickly at first; from 2 down to 0 takes about 400 frames.
                      if (intensity > 2f){ intensity -= 0.06f;}
                      else{intensity -= 0.005f;}
                      AtualizaBrilho();
                      }
                      else if (intensity <= 0f && porta.sharedMaterial != naoselecionado)
                      {
                            brilhoAtual = Mathf.Pow(2, intensity);
                            AtualizaBrilho();
                           // The materials switch back only once intensity reaches zero, when
                           // brightness is about 2^0 = 1, the base color. A door already back on
                           // naoselecionado leaves the shared color to the others.
                           porta.GetComponent<Renderer>().material = naoselecionado;
                           marcoPorta.GetComponent<Renderer>().material =  naoselecionado;
                        }
                 }

         }
        
        else if (selecionouPorta == true)
        {
            // Same fade as the ungazed branch, but reached regardless of gaze or OlhouPorta.
            if (intensity > 0f)
            {
                brilhoAtual = Mathf.Pow(2, intensity);
                if (intensity > 2f){ intensity -= 0.06f;}
                else{intensity -= 0.005f;}
                AtualizaBrilho();
            }
            else if (porta.sharedMaterial != naoselecionado)
            {
                brilhoAtual = Mathf.Pow(2, intensity);
                AtualizaBrilho();
                porta.GetComponent<Renderer>().material = naoselecionado;
                marcoPorta.GetComponent<Renderer>().material =  naoselecionado;
            }
        }
     }

     void TocaSomPortaCerta()
     {
         // The flag limits the sound to once per gaze spell instead of every frame.
         if(!tocouSomPortaCerta)
         {
             FindObjectOfType<AudioManager>().Play("PortaCerta");
             tocouSomPortaCerta = true;
         }
     }

      public void GazingUpon()
    {
        isGazingUpon = true;
    }

    public void NotGazingUpon()
    {
        isGazingUpon = false;
    }

    /// <summary>
    /// Puts the shared color property back to the base RGB, brightness 2^0 = 1.
    /// </summary>
    void OnDestroy()
    {
        intensity = 0;
        brilhoAtual = Mathf.Pow(2, intensity);
        shaderSelecao.SetColor("Color_F1BC0D", new Vector4(R * brilhoAtual, G * brilhoAtual, B * brilhoAtual, 255));
    }


    void AtualizaBrilho()
    {
         shaderSelecao.SetColor("Color_F1BC0D", new Vector4(R * brilhoAtual, G * brilhoAtual, B * brilhoAtual, 255));
    }
}
