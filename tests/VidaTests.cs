/*
 * Tests for player health and the objects that change it. At zero life the player must switch to
 * the death camera, stop moving and load PerdeuJogo after a delay. The bar must follow the life
 * count. Potions, falls, map limits, collectibles and fragments must each react as asserted.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class VidaTests
{
    /// <summary>
    /// Gives the loading screen to VidaJogador as both load and loadingCanvas, so the death path
    /// has something to show.
    /// </summary>
    static VidaJogador Vida()
    {
        var tela = Cena.Tela();
        var vida = Cena.Novo<VidaJogador>(v => { v.load = tela; v.loadingCanvas = tela.gameObject; });
        Engine.Frames();
        return vida;
    }

    [Fact]
    public void SemVidaOJogadorMorreEVaiParaPerdeuJogo()
    {
        Cena.Nova();
        var vida = Vida();
        VidaJogador.vidaJogador = 0;
        Engine.Frames();
        True(vida.cameraMorte.activeSelf && !vida.cameraPrincipal.activeSelf && !vida.scriptMovimentacao.enabled);
        // The loading canvas is expected to appear between 2.4 s and 2.6 s after death, and the
        // scene change four frames later.
        Cena.Segundos(2.4f);
        False(vida.loadingCanvas.activeSelf);
        Cena.Segundos(0.2f);
        True(vida.loadingCanvas.activeSelf);
        Engine.Frames(4);
        Equal("PerdeuJogo", Cena.Cenario);
    }

    [Fact]
    public void BarraPorVidaEMorteSoUmaVez()
    {
        Cena.Nova();
        var vida = Vida();
        // Each pair is a life value and its expected fill. 5 and 4 both give a full bar, 3 gives
        // 0.74 rather than 0.75, and the rest fall by quarters down to 0.
        foreach (var (n, barra) in new[] { (5, 1f), (4, 1f), (3, 0.74f), (2, 0.5f), (1, 0.25f), (0, 0f) })
        {
            VidaJogador.vidaJogador = n;
            Engine.Frames();
            Equal(barra, vida.barraVidaJogador.fillAmount);
        }
        // The death camera is turned off by hand before life drops to -1. It must stay off, which
        // shows the death handling runs only once, and the bar must stay at 0.
        vida.cameraMorte.SetActive(false);
        VidaJogador.vidaJogador = -1;
        Cena.Segundos(1);
        False(vida.cameraMorte.activeSelf);
        Equal(0, vida.barraVidaJogador.fillAmount);
    }

    [Fact]
    public void PocaoQuedaELimiteDoMapa()
    {
        Cena.Nova();
        var sons = Cena.Sons("bebepocao");
        var jogador = Cena.Jogador();
        VidaJogador.vidaJogador = 2;
        // With 2 lives, picking up the potion adds one life and plays bebepocao. It also moves the
        // effect onto the potion and hides the potion and disables its collider.
        var pocao = Cena.Novo<ElixirVida>(e => { e.gameObject.AddComponent<MeshRenderer>(); e.gameObject.AddComponent<BoxCollider>(); });
        pocao.transform.position = new Vector3(1, 2, 3);
        pocao.playerPegouVida = true;
        Engine.Frames(2);
        Equal(3, VidaJogador.vidaJogador);
        True(sons.Tocou("bebepocao") && pocao.efeitoElixir.isPlaying);
        Equal(pocao.transform.position, pocao.efeitoElixir.transform.position);
        False(pocao.GetComponent<Renderer>().enabled || pocao.GetComponent<Collider>().enabled);

        var queda = Cena.Novo<PlayerCaiu>();
        queda.spawnPosition.position = new Vector3(0, 10, 0);
        queda.Entra(jogador);
        Equal(new Vector3(0, 10, 0), jogador.transform.position);

        // The limit message shows while the player stays inside. After exit it stays up for about
        // 3 s and is gone by 3.1 s.
        var limite = Cena.Novo<LimitMapa>();
        limite.Entra(jogador, "OnTriggerStay");
        Equal("Você não pode passar desse ponto.", limite.mensagemLimitDeMapa.text);
        limite.Entra(jogador, "OnTriggerExit");
        Cena.Segundos(2.9f);
        True(limite.mensagemLimitDeMapa.gameObject.activeSelf);
        Cena.Segundos(0.2f);
        False(limite.mensagemLimitDeMapa.gameObject.activeSelf);
    }

    [Fact]
    public void ColetavelAparecePorPassosEChaveSurgeComSeisFragmentos()
    {
        Cena.Nova();
        var sons = Cena.Sons("apareceColetavel");
        var material = new Material();
        var coletavel = Cena.Novo<ApareceColetavel>(a => a.gameObject.AddComponent<MeshRenderer>().sharedMaterial = material);
        var troca = Cena.Novo<TrocaParaChave>();
        troca.chave.SetActive(false);
        var chave = Cena.Novo<Chave>();
        // The count is set to 3 before ChavesColetadas exists, and after its first frame it must
        // read 0. The Chave must also have rotated by then.
        ChavesColetadas.chavesColetadas = 3;
        Cena.Novo<ChavesColetadas>();
        Engine.Frames();
        Equal(0, ChavesColetadas.chavesColetadas);
        NotEqual(Quaternion.identity, chave.transform.rotation);
        coletavel.StartCorotinaApareceColetavelShader();
        True(sons.Tocou("apareceColetavel"));
        Engine.Frames();
        // The value is read from the renderer's own material. One frame in it holds -0.885, and
        // after 120 more frames about 0.61, while the shared material stays at 0.
        var propria = coletavel.GetComponent<MeshRenderer>().material;
        Equal(-0.885f, propria.GetFloat("Vector1_FA8D061E"), 3);
        Engine.Frames(120);
        InRange(propria.GetFloat("Vector1_FA8D061E"), 0.6f, 0.62f);
        Equal(0, material.GetFloat("Vector1_FA8D061E"));

        // Six fragments must activate the key and deactivate the swapper object itself.
        ChavesColetadas.chavesColetadas = 6;
        Engine.Frames();
        True(troca.chave.activeSelf && !troca.gameObject.activeSelf);
    }
}
