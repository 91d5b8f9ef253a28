using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class CenarioTests
{
    [Fact]
    public void CenarioSeMexeComOTempo()
    {
        Cena.Nova();
        RenderSettings.skybox = new Material();
        Cena.Novo<Rotationsky>();
        var fogo = Cena.Novo<PlayFogoFornalha>(p => { p.tempoMin = 1; p.tempoMax = 2; p.gameObject.AddComponent<ParticleSystem>(); p.gameObject.AddComponent<Animator>(); });
        Cena.Novo<VentoEfolhas>();
        var folhas = Cena.Novo<MexerFolhas>(m => m.gameObject.AddComponent<Animator>());
        var tronco = Cena.Novo<Tronco>(t => t.gameObject.AddComponent<Animator>());
        GameObject.Find("FolhasCaindo").SetActive(false);
        var cor = Cena.Novo<MudarCor>(m => m.gameObject.AddComponent<MeshRenderer>());
        var alcance = Cena.Novo<RangePegarItem>(r => r.gameObject.AddComponent<MeshRenderer>());
        var inimigo = Cena.Novo<VirarParaCamera>(v => v.gameObject.AddComponent<Animator>().Play("atacando"));
        inimigo.cameraToLookAt.transform.position = new Vector3(10, 5, 0);
        Cena.Segundos(1.1f);
        // The skybox _Rotation is compared with Time.time × 0.2 to four decimals, using Time.time
        // itself rather than the 1.1 s asked for.
        Equal(Time.time * 0.2f, RenderSettings.skybox.GetFloat("_Rotation"), 4);
        True(fogo.GetComponent<ParticleSystem>().isPlaying && fogo.somFornalha.isPlaying && fogo.GetComponent<Animator>().GetBool("esquentaFornalha"));
        True(tronco.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Tronco"));
        // The expected (0, 90, 0) has no tilt even though the camera is placed 5 units up at (10,
        // 5, 0), so the enemy only turns about y.
        Equal(new Vector3(0, 90, 0), inimigo.transform.eulerAngles);
        // With six keys collected, a stopped furnace sound must stay silent through the next 2 s.
        ChavesColetadas.chavesColetadas = 6;
        fogo.somFornalha.Stop();
        Cena.Segundos(2);
        False(fogo.somFornalha.isPlaying);

        // Total time is now 15.1 s, by which point PodeMexer is true; one frame later the leaves
        // animator must be in Folhas, and at 21.1 s PodeMexer is false again.
        Cena.Segundos(12);
        True(MexerFolhas.PodeMexer);
        Engine.Frames();
        True(folhas.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Folhas"));
        Cena.Segundos(6);
        False(MexerFolhas.PodeMexer);

        tronco.gameObject.SendMessage("CaiFolhas");
        // GameObject.Find sees only active objects, so finding FolhasCaindo proves CaiFolhas
        // switched it back on, and Null 11.1 s later proves it was switched off again.
        NotNull(GameObject.Find("FolhasCaindo"));
        Cena.Segundos(11.1f);
        Null(GameObject.Find("FolhasCaindo"));
        cor.OnHoverEnter();
        Equal(Color.yellow, cor.GetComponent<Renderer>().material.color);
        cor.OnHoverExit();
        Equal(new Color(0, 0, 0, 0), cor.GetComponent<Renderer>().material.color);
        var objeto = new GameObject { tag = "Objeto" }.AddComponent<BoxCollider>();
        // An object tagged Objeto staying in the trigger must turn the range renderer red.
        alcance.Entra(objeto, "OnTriggerStay");
        Equal(Color.red, alcance.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void PortaDesbotaNaDirecaoDoAlvo()
    {
        Cena.Nova();
        Random.InitState(0);
        var porta = Cena.Novo<FadePorta>(f => f.gameObject.AddComponent<MeshRenderer>());
        Engine.Frames(11);
        // With Random seeded to 0, 11 frames take alpha to 0.98; after fading is set to 0, another
        // 11 frames take it to 0.02. That is the same 0.02 gap from 0 as there was before from 1.
        Equal(0.98f, porta.GetComponent<Renderer>().material.color.a, 4);
        porta.fading = 0;
        Engine.Frames(11);
        Equal(0.02f, porta.GetComponent<Renderer>().material.color.a, 4);
    }

    [Fact]
    public void PortaisDaoUmaTexturaNovaACadaCameraEAcompanhamOJogador()
    {
        Cena.Nova();
        var velha = new RenderTexture(8, 8, 0);
        var setup = Cena.Novo<PortalTextureSetup>(p => p.cameraA.targetTexture = velha);
        var portal = Cena.Novo<PortalCamera>();
        portal.portal.position = new Vector3(10, 0, 0);
        portal.portal.eulerAngles = new Vector3(0, 90, 0);
        portal.playerCamera.position = new Vector3(1, 2, 3);
        Engine.Frames();
        // The texture assigned before start must be released, and each camera must get its own new
        // 1920 × 1080 texture of depth 24, shared with its material.
        False(velha.IsCreated());
        foreach (var (camera, material) in new[] { (setup.cameraA, setup.CcameraMatA), (setup.cameraB, setup.CcameraMatB) })
        {
            var textura = camera.targetTexture;
            True(textura != velha && textura.width == 1920 && textura.height == 1080 && textura.depth == 24);
            Same(textura, material.mainTexture);
        }
        // The portal camera lands at the player camera's (1, 2, 3) shifted by the portal's x of
        // 10, and takes the portal's 90° yaw.
        Equal(new Vector3(11, 2, 3), portal.transform.position);
        True(new Vector3(0, 90, 0) == portal.transform.eulerAngles);
    }

    [Fact]
    public void PassosAndamCorremEParam()
    {
        Cena.Nova();
        var passos = Cena.Novo<SomMovimento>(s => { s.passosCaminhar = new AudioClip(); s.passosCorrer = new AudioClip(); s.gameObject.AddComponent<AudioSource>(); });
        var fonte = passos.GetComponent<AudioSource>();
        Engine.Press(KeyCode.LeftShift);
        Engine.Press(KeyCode.W);
        Engine.Frames();
        // Shift with W picks the running clip. Releasing only Shift while W is held switches to
        // walking, releasing W stops, and D while PauseMenu.menuAtivo is set must not start any
        // sound.
        True(fonte.isPlaying && fonte.clip == passos.passosCorrer);
        Engine.Release(KeyCode.W);
        Engine.Frames();
        False(fonte.isPlaying);
        Engine.Press(KeyCode.W);
        Engine.Frames();
        Engine.Release(KeyCode.LeftShift);
        Engine.Frames();
        True(fonte.isPlaying && fonte.clip == passos.passosCaminhar);
        Engine.Release(KeyCode.W);
        Engine.Frames();
        False(fonte.isPlaying);
        PauseMenu.menuAtivo = true;
        Engine.Press(KeyCode.D);
        Engine.Frames();
        False(fonte.isPlaying);
    }

    [Fact]
    public void RampaTemSeusPadroesEMarcadoresNaoFazemNada()
    {
        var rampa = ScriptableObject.CreateInstance<RampAsset>();
        True(!rampa.up && rampa.gradient != null && rampa.size == 16 && rampa.overwriteExisting);
        Cena.Nova();
        var marcadores = new GameObject("Marcadores");
        marcadores.AddComponent<ARFoundationPlacement>();
        marcadores.Poe<ARKitPlacement>();
        marcadores.AddComponent<TochasMasmorra>();
        Engine.Frames(3);
        Equal(Vector3.zero, marcadores.transform.position);
        // None of the three markers may move the object or write to the log in three frames.
        Equal("", Cena.Log.ToString());
    }
}
