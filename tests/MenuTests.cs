/*
 * Drives the menu and debug scripts through messages, key presses and scroll input. Each test then
 * checks the scene name, time scale, audio pause and cursor state they leave behind.
 * ChavesColetadas.chavesColetadas and VidaJogador.vidaJogador are static, so the assertions read
 * them directly across scene loads.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Xunit.Assert;

public class MenuTests
{
    /// <summary>
    /// Builds a fresh FuncaoBotoesUI wired to the loading screen and runs one frame, so its startup
    /// code has run before the caller sends a message.
    /// </summary>
    static FuncaoBotoesUI Botoes(loadingtext tela)
    {
        var botoes = Cena.Novo<FuncaoBotoesUI>(b => b.canvasLoading = tela.gameObject);
        Engine.Frames();
        return botoes;
    }

    [Fact]
    public void BotoesCarregamCenasPeloLoading()
    {
        // Starting in "PerdeuJogo" is what makes the buttons play "Derrota" on startup, and the
        // loading screen must stay hidden until a button is pressed.
        Cena.Nova("PerdeuJogo");
        var sons = Cena.Sons("Vitoria", "Derrota");
        // The sound object is kept across loads so later Tocou checks still find it after each
        // scene change.
        Object.DontDestroyOnLoad(sons.gameObject);
        var tela = Cena.Tela();
        Botoes(tela);
        True(sons.Tocou("Derrota"));
        False(tela.gameObject.activeSelf);
        // Each pair is a button message and the scene it must open; "Vagao" is the only one whose
        // scene name differs from the message.
        foreach (var (botao, cena) in new[] { ("SalaEterea", "SalaEterea"), ("Fornalha", "Fornalha"),
            ("Vagao", "VagaoInterno"), ("Masmorra", "Masmorra"), ("MenuInicial", "MenuInicial") })
        {
            // A new button object is created each round because the previous one belonged to the
            // scene that was just replaced.
            Botoes(tela).gameObject.SendMessage(botao);
            True(tela.gameObject.activeSelf);
            // Four frames let the loading screen finish its load before the scene name is
            // compared.
            Engine.Frames(4);
            Equal(cena, Cena.Cenario);
        }
        // Back in MenuInicial, the MenuInicial component's startup is expected to leave the
        // fragment count at 6.
        Cena.Novo<MenuInicial>();
        Engine.Frames();
        Equal(6, ChavesColetadas.chavesColetadas);

        // The marker proves that ResetarCena really reloads the scene: once the scene is reloaded,
        // no object named "Marca" is left.
        var marca = new GameObject("Marca");
        Botoes(tela).gameObject.SendMessage("ResetarCena");
        Engine.Frames();
        Equal("MenuInicial", Cena.Cenario);
        Null(GameObject.Find("Marca"));
        SceneManager.LoadScene("GanhouJogo");
        Engine.Frames();
        Botoes(tela);
        True(sons.Tocou("Vitoria"));

        // The slowed time and paused audio give VoltarProJogo something to undo. It must restore
        // scale 1, unpause audio, hide the cursor and lock it.
        Time.timeScale = 0.2f;
        AudioListener.pause = true;
        var ultimos = Botoes(tela);
        ultimos.VoltarProJogo();
        True(Time.timeScale == 1 && !AudioListener.pause && !Cursor.visible && Cursor.lockState == CursorLockMode.Locked);
        ultimos.gameObject.SendMessage("SairDoJogo");
        True(Engine.HasQuit);

        // ESCMenuInicial gets the same loading screen, and Escape must bring the game to
        // MenuInicial within five frames.
        Cena.Novo<ESCMenuInicial>(e => { e.canvasLoading = tela.gameObject; e.loading = tela; });
        Engine.Press(KeyCode.Escape);
        Engine.Frames(5);
        Equal("MenuInicial", Cena.Cenario);
    }

    [Fact]
    public void TeclasDeDebugETempo()
    {
        Cena.Nova();
        var hack = Cena.Novo<Hack>(h => h.gameObject.AddComponent<AudioSource>());
        var escala = Cena.Novo<AdjustTimeScale>(a => a.gameObject.AddComponent<TextMeshProUGUI>());
        Engine.Frames();
        // One scroll step down moves the scale from 1 to 0.9, and fixedDeltaTime follows as 0.02 ×
        // 0.9 = 0.018. The label reads "Time Scale : 0.9".
        Engine.Scroll(-1);
        Engine.Frames();
        Equal(0.9f, Time.timeScale, 3);
        Equal(0.018f, Time.fixedDeltaTime, 4);
        Equal("Time Scale : 0.9", escala.GetComponent<TextMeshProUGUI>().text);
        hack.GetComponent<AudioSource>().Play();
        // Keypad6 fills the fragments to 6, Keypad0 sets life to 0, and KeypadPlus moves to
        // Masmorra and stops the Hack's AudioSource. KeypadMinus then goes back to Fornalha.
        Engine.Press(KeyCode.Keypad6);
        Engine.Press(KeyCode.Keypad0);
        Engine.Press(KeyCode.KeypadPlus);
        Engine.Frames();
        Equal(6, ChavesColetadas.chavesColetadas);
        Equal(0, VidaJogador.vidaJogador);
        Equal("Masmorra", Cena.Cenario);
        False(hack.GetComponent<AudioSource>().isPlaying);
        Engine.Press(KeyCode.KeypadMinus);
        Engine.Frames();
        Equal("Fornalha", Cena.Cenario);

    }

    [Fact]
    public void EscalaDeTempoTemLimitesEIndiceForaDoBuildNaoCarrega()
    {
        Cena.Nova("GanhouJogo");
        var hack = Cena.Novo<Hack>(h => h.gameObject.AddComponent<AudioSource>());
        Cena.Novo<AdjustTimeScale>();
        Engine.Frames();
        // From "GanhouJogo" the next index lies outside the build, so KeypadPlus must leave the
        // scene unchanged.
        Engine.Press(KeyCode.KeypadPlus);
        Engine.Frames();
        Equal("GanhouJogo", Cena.Cenario);

        // Fifteen steps each way overshoot the range, so the scale must stop at a floor near 0.1
        // and a ceiling of 1.
        for (int i = 0; i < 15; i++) { Engine.Scroll(-1); Engine.Frames(); }
        InRange(Time.timeScale, 0.09f, 0.21f);
        for (int i = 0; i < 15; i++) { Engine.Scroll(1); Engine.Frames(); }
        InRange(Time.timeScale, 0.99f, 1.001f);
        // Quitting must put timeScale back to 1 and fixedDeltaTime back to 0.02.
        Application.Quit();
        True(Time.timeScale == 1 && Time.fixedDeltaTime == 0.02f);
    }

    [Fact]
    public void InicioDoNivelEOTituloDaArea()
    {
        Cena.Nova();
        // Every pause flag starts in its paused state, so ConfiguracoesIniciais must clear them
        // all on start, even when canvas3D is null.
        AudioListener.pause = PauseMenu.menuAtivo = Cursor.visible = true;
        Time.timeScale = 0.2f;
        Cena.Novo<ConfiguracoesIniciais>(c => c.canvas3D = null);
        var lugar = Cena.Novo<LugarNoJogo>(l => { l.gameObject.AddComponent<TextMeshProUGUI>(); l.gameObject.AddComponent<Animator>(); });
        Engine.Frames();
        True(!AudioListener.pause && !PauseMenu.menuAtivo && !Cursor.visible && Time.timeScale == 1);
        // This instance keeps its default canvas3D. By 0.4 s InicioLevel is set while the area
        // title is still empty, and by 0.6 s the title reads "Fornalha Flamel" with areaNova set.
        var comAnimator = Cena.Novo<ConfiguracoesIniciais>();
        Cena.Segundos(0.4f);
        True(comAnimator.canvas3D.GetBool("InicioLevel"));
        Equal("", lugar.GetComponent<TextMeshProUGUI>().text);
        Cena.Segundos(0.2f);
        Equal("Fornalha Flamel", lugar.GetComponent<TextMeshProUGUI>().text);
        True(lugar.GetComponent<Animator>().GetBool("areaNova"));

        // In MenuInicial no area title is written, even after a full second.
        Cena.Nova("MenuInicial");
        lugar = Cena.Novo<LugarNoJogo>(l => { l.gameObject.AddComponent<TextMeshProUGUI>(); l.gameObject.AddComponent<Animator>(); });
        Cena.Segundos(1);
        Equal("", lugar.GetComponent<TextMeshProUGUI>().text);
    }
}
