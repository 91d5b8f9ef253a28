/*
 * Covers the exit side of a level: random exit planes, door smoke and sounds, FimdeJogo loading
 * the next scene and the wrong-door warning. It also covers the countdown that starts at six
 * fragments and the objective texts of Fornalha and Masmorra. ChavesColetadas.chavesColetadas,
 * VidaJogador.vidaJogador, PauseMenu.menuAtivo and FechaTudo.dueloMasmorra are static, so the
 * tests set them directly to push the scripts into each state.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class SaidaTests
{
    [Fact]
    public void PortasDeSaidaFumacaESomELoadDaProxima()
    {
        Cena.Nova();
        var sons = Cena.Sons("AbrePorta", "FechaPorta");
        var jogador = Cena.Jogador();
        var planos = Enumerable.Range(0, 3).Select(i => new GameObject("Plano " + i)).ToArray();
        // All three exit planes start inactive, so Single proves SelecionaPlano switched on
        // exactly one.
        foreach (var plano in planos) plano.SetActive(false);
        Cena.Novo<SelecionaPlano>(s => s.planoSaida = planos);
        var fumaca = Cena.Novo<AtivaFumaca>(a =>
        {
            // Only the fifth child (index 4) has a collider; AtivaFumacaPorta must enable it and
            // DesativaFumacaPorta must disable it.
            for (int i = 0; i < 5; i++) new GameObject("Filho " + i).transform.parent = a.transform;
            a.transform.GetChild(4).gameObject.AddComponent<BoxCollider>();
        });
        var porta = new GameObject("Porta").AddComponent<Animator>();
        porta.gameObject.Poe<SonsPorta>();
        // FimdeJogo sits under the door, and its GameManager audio is started so a later check can
        // see entering the exit stop it.
        var fim = Cena.Novo<FimdeJogo>(f => { f.transform.parent = porta.transform; f.GameManager.AddComponent<AudioSource>().Play(); f.panelLoading.SetActive(false); });
        Engine.Frames();
        Single(planos, p => p.activeSelf);

        // With planoFimJogo inactive only the black smoke plays; once the plane is active, the
        // door smoke plays.
        fumaca.planoFimJogo.SetActive(false);
        fumaca.AtivaFumacaPorta();
        Engine.Frames();
        True(fumaca.fumacaPreta.isPlaying && !fumaca.fumacaPorta.isPlaying);
        True(fumaca.transform.GetChild(4).GetComponent<Collider>().enabled);
        fumaca.DesativaFumacaPorta();
        Engine.Frames();
        False(fumaca.transform.GetChild(4).GetComponent<Collider>().enabled);
        fumaca.planoFimJogo.SetActive(true);
        fumaca.AtivaFumacaPorta();
        True(fumaca.fumacaPorta.isPlaying);

        // Before the AbrePorta bool is set, SomAbrePorta plays nothing, while FechaPorta plays its
        // own sound.
        porta.gameObject.SendMessage("FechaPorta");
        porta.gameObject.SendMessage("SomAbrePorta");
        True(sons.Tocou("FechaPorta") && !sons.Tocou("AbrePorta"));
        // While the door is closed, entering leaves the scene at Fornalha and the panel hidden.
        // After AbrePorta is set, entering stops the music, shows loading and reaches Masmorra.
        fim.Entra(jogador);
        Engine.Frames();
        Equal("Fornalha", Cena.Cenario);
        False(fim.panelLoading.activeSelf);

        porta.SetBool("AbrePorta", true);
        porta.gameObject.SendMessage("SomAbrePorta");
        True(sons.Tocou("AbrePorta"));
        fim.Entra(jogador);
        False(fim.GameManager.GetComponent<AudioSource>().isPlaying);
        True(fim.panelLoading.activeSelf);
        Engine.Frames();
        Equal("Masmorra", Cena.Cenario);

        // R with a SelecionaPlano present reloads Masmorra: the name is unchanged but the marker
        // is gone.
        var marca = new GameObject("Marca");
        Cena.Novo<SelecionaPlano>();
        Engine.Press(KeyCode.R);
        Engine.Frames();
        Equal("Masmorra", Cena.Cenario);
        Null(GameObject.Find("Marca"));
    }

    [Fact]
    public void PortaErradaSoAvisaComSeisFragmentosESemPlanoDeSaida()
    {
        Cena.Nova();
        var jogador = Cena.Jogador();
        var errada = Cena.Novo<ColisãoPortaErrada>();
        // The warning appears only with six fragments and the exit plane inactive. Five fragments
        // or an active plane leave the text empty, and leaving the trigger sets it to a single
        // space.
        foreach (var (fragmentos, plano, aviso) in new[] { (5, false, ""), (6, true, ""), (6, false, "Porta errada! Tente outra") })
        {
            ChavesColetadas.chavesColetadas = fragmentos;
            errada.planoSaida.SetActive(plano);
            errada.Entra(jogador, "OnTriggerStay");
            Equal(aviso, errada.textAviso.text);
        }
        errada.Entra(jogador, "OnTriggerExit");
        Equal(" ", errada.textAviso.text);
    }

    [Fact]
    public void ComSeisFragmentosAContagemAqueceECorreAteZero()
    {
        Cena.Nova();
        var temporizador = Cena.Novo<Temporizador>(t =>
        {
            t.somFlamethrower = new[] { new GameObject().AddComponent<AudioSource>() };
            t.esquentaFornalha = new[] { new GameObject().AddComponent<Animator>() };
            t.flamethrower = new[] { new GameObject().AddComponent<ParticleSystem>() };
        });
        var masmorra = Cena.Novo<TemporizadorMasmorra>();
        temporizador.temporizador_txt.gameObject.SetActive(false);
        masmorra.temporizador_txt.gameObject.SetActive(false);
        VidaJogador.vidaJogador = 3;
        // Sixty frames below six fragments must keep both timer texts hidden.
        Engine.Frames(60);
        False(temporizador.temporizador_txt.gameObject.activeSelf || masmorra.temporizador_txt.gameObject.activeSelf);

        // Two frames after reaching six fragments, the flamethrower sound loops at full volume,
        // the fire and heat animations start and both timers appear.
        ChavesColetadas.chavesColetadas = 6;
        Engine.Frames(2);
        var som = temporizador.somFlamethrower[0];
        True(som.isPlaying && som.loop && som.volume == 1 && temporizador.flamethrower[0].isPlaying && temporizador.flamethrower[0].main.loop);
        True(temporizador.esquentaFornalha[0].GetBool("fogoConstante") && temporizador.luzEsquentaCenario.GetBool("esquentaCenario"));
        True(temporizador.temporizador_txt.gameObject.activeSelf && masmorra.temporizador_txt.gameObject.activeSelf);
        // The count starts at 60, since 20 s gives "40". It does not move while menuAtivo is set.
        // After 39.5 s more, 0.5 s remain and life is still 3; one more second reaches "0" and
        // sets life to 0.
        Cena.Segundos(20);
        Equal("40", temporizador.temporizador_txt.text);
        PauseMenu.menuAtivo = true;
        Cena.Segundos(30);
        PauseMenu.menuAtivo = false;
        Equal("40", masmorra.temporizador_txt.text);
        Cena.Segundos(39.5f);
        Equal(3, VidaJogador.vidaJogador);
        Cena.Segundos(1);
        Equal(0, VidaJogador.vidaJogador);
        Equal("0", temporizador.temporizador_txt.text);
        Equal("0", masmorra.temporizador_txt.text);
    }

    /// <summary>
    /// The info text gets an Animator so its areaNova flag can be read.
    /// </summary>
    static TextMeshProUGUI Informacoes()
    {
        var informacoes = Cena.Novo<TextMeshProUGUI>();
        informacoes.gameObject.AddComponent<Animator>();
        return informacoes;
    }

    [Fact]
    public void ObjetivosDaFornalha()
    {
        Cena.Nova();
        var informacoes = Informacoes();
        var objetivo = Cena.Novo<ObjetivoFornalha>(o => { o.gameObject.AddComponent<TextMeshProUGUI>(); o.informacoesGerais = informacoes.gameObject; });
        // At 5.2 s the info text is still empty; by 5.4 s the objective is written and areaNova is
        // set.
        Cena.Segundos(5.2f);
        Equal("", informacoes.text);
        Cena.Segundos(0.2f);
        Equal("Colete todos os fragmentos de chave", objetivo.GetComponent<TextMeshProUGUI>().text);
        True(informacoes.GetComponent<Animator>().GetBool("areaNova"));
        // With both crows hidden and five fragments, the first objective stays. Showing the lower
        // crow switches to the sorcerer objective, and six fragments switch to the exit objective.
        objetivo.corvoBaixo.SetActive(false);
        objetivo.corvoCima.SetActive(false);
        ChavesColetadas.chavesColetadas = 5;
        Engine.Frames();
        Equal("Colete todos os fragmentos de chave", informacoes.text);
        objetivo.corvoBaixo.SetActive(true);
        Engine.Frames();
        Equal("Derrote o feiticeiro para obter o último fragmento de chave", informacoes.text);
        ChavesColetadas.chavesColetadas = 6;
        Engine.Frames();
        Equal("Procure pela saída através das portas antes que acabe o tempo", objetivo.GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void ObjetivosDaMasmorraEmOrdem()
    {
        Cena.Nova("Masmorra");
        var objetivo = Informacoes().gameObject.Poe<ObjetivoMasmorra>();
        // Masmorra runs in order: the first objective at 5.4 s, then five fragments to seek the
        // sorcerer, then dueloMasmorra for the duel. Clearing the duel and hiding the farrapo
        // returns the first text within 0.4 s, and six fragments give the exit.
        Cena.Segundos(5.4f);
        Equal("Colete todos os fragmentos de chave", objetivo.objetivo_txt.text);
        ChavesColetadas.chavesColetadas = 5;
        Engine.Frames();
        Equal("Procure pelo feiticeiro para obter o último fragmento de chave", objetivo.objetivo_txt.text);
        FechaTudo.dueloMasmorra = true;
        Engine.Frames();
        Equal("Duele com o feiticeiro", objetivo.objetivo_txt.text);
        FechaTudo.dueloMasmorra = false;
        objetivo.farrapo.SetActive(false);
        Cena.Segundos(0.4f);
        Equal("Colete todos os fragmentos de chave", objetivo.GetComponent<TextMeshProUGUI>().text);
        ChavesColetadas.chavesColetadas = 6;
        Engine.Frames();
        Equal("Procure pela saída através das portas antes que acabe o tempo", objetivo.objetivo_txt.text);
    }
}
