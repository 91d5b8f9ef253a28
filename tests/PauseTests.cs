/*
 * Checks PauseMenu's Escape toggle. Pausing must mute audio, slow time to 0.2, show the pause menu
 * and camera, stop enemy agents and animators, and pause attack particles. A second Escape must
 * undo all of it. The helpers create enemies and attacks under the exact names the test expects
 * the pause to reach.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Xunit.Assert;

public class PauseTests
{
    /// <summary>
    /// The NavMeshAgent and Animator are added before the controller T, so they already exist when
    /// the controller is attached.
    /// </summary>
    static GameObject Inimigo<T>(string nome) where T : Component, new()
    {
        var inimigo = new GameObject(nome);
        inimigo.AddComponent<NavMeshAgent>();
        inimigo.AddComponent<Animator>();
        inimigo.Poe<T>();
        return inimigo;
    }

    static ParticleSystem Ataque(string nome)
    {
        // The attack is started playing so the pause shows as isPaused and the resume shows as
        // isPlaying.
        var ataque = new GameObject(nome).AddComponent<ParticleSystem>();
        ataque.Play();
        return ataque;
    }

    /// <summary>
    /// A frame runs first so PauseMenu's startup has happened, and its player attack is played so
    /// pausing it can be observed. Release before Press makes each call a new key-down, so repeated
    /// calls toggle again.
    /// </summary>
    static PauseMenu Escape(PauseMenu pausa = null)
    {
        pausa ??= Cena.Novo<PauseMenu>();
        Engine.Frames();
        pausa.ataqueJogador.Play();
        Engine.Release(KeyCode.Escape);
        Engine.Press(KeyCode.Escape);
        Engine.Frames();
        return pausa;
    }

    [Fact]
    public void EscapePausaOCorvoEOJogadorEVoltaDepois()
    {
        Cena.Nova();
        VidaJogador.vidaJogador = 3;
        var sons = Cena.Sons("Todas as chaves");
        Cena.Jogador().transform.position = new Vector3(100, 0, 0);
        var baixo = Inimigo<CorvoController>("CorvoBaixo");
        var cima = Inimigo<CorvoControllerCima>("CorvoCima");
        var bola = Ataque("BoladeFogoCorvoBaixo");
        Ataque("BoladeFogoCorvoCima");
        var pausa = Escape();
        // Pausing must hide the upper crow entirely and also play "Todas as chaves".
        False(cima.activeSelf);
        True(AudioListener.pause && PauseMenu.menuAtivo && Time.timeScale == 0.2f && sons.Tocou("Todas as chaves"));
        True(pausa.menuPause.activeSelf && pausa.PauseCamera.activeSelf);
        True(baixo.GetComponent<NavMeshAgent>().isStopped && !baixo.GetComponent<CorvoController>().enabled);
        Equal(0, baixo.GetComponent<Animator>().speed);
        True(bola.isPaused && pausa.ataqueJogador.isPaused);
        Equal(0, pausa.ampulheta.speed);

        // podeAtacar is cleared so the check can show that resuming sets it back to true.
        CoolDownAtaque.podeAtacar = false;
        Escape(pausa);
        True(!AudioListener.pause && !PauseMenu.menuAtivo && Time.timeScale == 1 && CoolDownAtaque.podeAtacar);
        True(!pausa.menuPause.activeSelf && !pausa.PauseCamera.activeSelf && Cursor.lockState == CursorLockMode.Locked);
        True(!baixo.GetComponent<NavMeshAgent>().isStopped && baixo.GetComponent<CorvoController>().enabled);
        Equal(1, baixo.GetComponent<Animator>().speed);
        True(bola.isPlaying && pausa.ataqueJogador.isPlaying);
        Equal(1, pausa.ampulheta.speed);
    }

    [Fact]
    public void NaMasmorraPausaOFarrapoEComVidaZeroEscapeRetoma()
    {
        Cena.Nova("Masmorra");
        VidaJogador.vidaJogador = 3;
        Cena.Sons("Todas as chaves");
        var farrapo = Inimigo<FarrapoController>("Farrapo");
        var bola = Ataque("BoladeFogoFarrapo");
        var cela = Ataque("AtaqueTeleporteCela");
        // Objects only checked in Masmorra: the hand's animator must freeze and resume together
        // with the Farrapo's.
        var mao = new GameObject("Mao Salomon_3").AddComponent<Animator>();
        new GameObject("Portao 2_obj").AddComponent<Animator>();
        new GameObject("Portao 3_obj").AddComponent<Animator>();
        var pausa = Escape();
        False(farrapo.activeSelf);
        True(!farrapo.GetComponent<FarrapoController>().enabled && bola.isPaused && cela.isPaused);
        True(farrapo.GetComponent<Animator>().speed == 0 && mao.speed == 0);
        Escape(pausa);
        True(farrapo.GetComponent<FarrapoController>().enabled && bola.isPlaying && cela.isPlaying);
        True(farrapo.GetComponent<Animator>().speed == 1 && mao.speed == 1);

        // With life at 0, Escape must leave the game running: menu off, audio on, time scale 1.
        VidaJogador.vidaJogador = 0;
        Escape(pausa);
        True(!PauseMenu.menuAtivo && !AudioListener.pause && Time.timeScale == 1 && !pausa.menuPause.activeSelf);
    }
}
