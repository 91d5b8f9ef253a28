using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    static FuncaoBotoesUI Botoes(loadingtext tela)
    {
        var botoes = Cena.Novo<FuncaoBotoesUI>(b => b.canvasLoading = tela.gameObject);
        Engine.Frames();
        return botoes;
    }

    [Fact]
    public void BotoesCarregamCenasPeloLoading()
    {
        Cena.Nova("PerdeuJogo");
        var sons = Cena.Sons("Vitoria", "Derrota");
        Object.DontDestroyOnLoad(sons.gameObject);
        var tela = Cena.Tela();
        Botoes(tela);
        Assert.True(sons.Tocou("Derrota"));
        Assert.False(tela.gameObject.activeSelf);
        foreach (var (botao, cena) in new[] { ("SalaEterea", "SalaEterea"), ("Fornalha", "Fornalha"),
            ("Vagao", "VagaoInterno"), ("Masmorra", "Masmorra"), ("MenuInicial", "MenuInicial") })
        {
            Botoes(tela).gameObject.SendMessage(botao);
            Assert.True(tela.gameObject.activeSelf);
            Engine.Frames(4);
            Assert.Equal(cena, Cena.Cenario);
        }
        Cena.Novo<MenuInicial>();
        Engine.Frames();
        Assert.Equal(6, ChavesColetadas.chavesColetadas);

        var marca = new GameObject("Marca");
        Botoes(tela).gameObject.SendMessage("ResetarCena");
        Engine.Frames();
        Assert.Equal("MenuInicial", Cena.Cenario);
        Assert.Null(GameObject.Find("Marca"));
        SceneManager.LoadScene("GanhouJogo");
        Engine.Frames();
        Botoes(tela);
        Assert.True(sons.Tocou("Vitoria"));

        Time.timeScale = 0.2f;
        AudioListener.pause = true;
        var ultimos = Botoes(tela);
        ultimos.VoltarProJogo();
        Assert.True(Time.timeScale == 1 && !AudioListener.pause && !Cursor.visible && Cursor.lockState == CursorLockMode.Locked);
        ultimos.gameObject.SendMessage("SairDoJogo");
        Assert.True(Engine.HasQuit);

        Cena.Novo<ESCMenuInicial>(e => { e.canvasLoading = tela.gameObject; e.loading = tela; });
        Engine.Press(KeyCode.Escape);
        Engine.Frames(5);
        Assert.Equal("MenuInicial", Cena.Cenario);
    }

    [Fact]
    public void TeclasDeDebugETempo()
    {
        Cena.Nova();
        var hack = Cena.Novo<Hack>(h => h.gameObject.AddComponent<AudioSource>());
        var escala = Cena.Novo<AdjustTimeScale>(a => a.gameObject.AddComponent<TextMeshProUGUI>());
        Engine.Frames();
        Engine.Scroll(-1);
        Engine.Frames();
        Assert.Equal(0.9f, Time.timeScale, 3);
        Assert.Equal(0.018f, Time.fixedDeltaTime, 4);
        Assert.Equal("Time Scale : 0.9", escala.GetComponent<TextMeshProUGUI>().text);
        hack.GetComponent<AudioSource>().Play();
        Engine.Press(KeyCode.Keypad6);
        Engine.Press(KeyCode.Keypad0);
        Engine.Press(KeyCode.KeypadPlus);
        Engine.Frames();
        Assert.Equal(6, ChavesColetadas.chavesColetadas);
        Assert.Equal(0, VidaJogador.vidaJogador);
        Assert.Equal("Masmorra", Cena.Cenario);
        Assert.False(hack.GetComponent<AudioSource>().isPlaying);
        Engine.Press(KeyCode.KeypadMinus);
        Engine.Frames();
        Assert.Equal("Fornalha", Cena.Cenario);

    }

    [Fact]
    public void EscalaDeTempoTemLimitesEIndiceForaDoBuildNaoCarrega()
    {
        Cena.Nova("GanhouJogo");
        var hack = Cena.Novo<Hack>(h => h.gameObject.AddComponent<AudioSource>());
        Cena.Novo<AdjustTimeScale>();
        Engine.Frames();
        Engine.Press(KeyCode.KeypadPlus);
        Engine.Frames();
        Assert.Equal("GanhouJogo", Cena.Cenario);

        for (int i = 0; i < 15; i++) { Engine.Scroll(-1); Engine.Frames(); }
        Assert.InRange(Time.timeScale, 0.09f, 0.21f);
        for (int i = 0; i < 15; i++) { Engine.Scroll(1); Engine.Frames(); }
        Assert.InRange(Time.timeScale, 0.99f, 1.001f);
        Application.Quit();
        Assert.True(Time.timeScale == 1 && Time.fixedDeltaTime == 0.02f);
    }

    [Fact]
    public void InicioDoNivelEOTituloDaArea()
    {
        Cena.Nova();
        AudioListener.pause = PauseMenu.menuAtivo = Cursor.visible = true;
        Time.timeScale = 0.2f;
        Cena.Novo<ConfiguracoesIniciais>(c => c.canvas3D = null);
        var lugar = Cena.Novo<LugarNoJogo>(l => { l.gameObject.AddComponent<TextMeshProUGUI>(); l.gameObject.AddComponent<Animator>(); });
        Engine.Frames();
        Assert.True(!AudioListener.pause && !PauseMenu.menuAtivo && !Cursor.visible && Time.timeScale == 1);
        var comAnimator = Cena.Novo<ConfiguracoesIniciais>();
        Cena.Segundos(0.4f);
        Assert.True(comAnimator.canvas3D.GetBool("InicioLevel"));
        Assert.Equal("", lugar.GetComponent<TextMeshProUGUI>().text);
        Cena.Segundos(0.2f);
        Assert.Equal("Fornalha Flamel", lugar.GetComponent<TextMeshProUGUI>().text);
        Assert.True(lugar.GetComponent<Animator>().GetBool("areaNova"));

        Cena.Nova("MenuInicial");
        lugar = Cena.Novo<LugarNoJogo>(l => { l.gameObject.AddComponent<TextMeshProUGUI>(); l.gameObject.AddComponent<Animator>(); });
        Cena.Segundos(1);
        Assert.Equal("", lugar.GetComponent<TextMeshProUGUI>().text);
    }
}
