/*
 * Checks the crow enemies and the stairs between floors: chasing, attacking, choosing a teleport
 * spot, firing only on its own floor, changing floors, hurting the player, and the crow's own
 * death and dissolve. Lugares and Corvo build the scene pieces, and Nova resets the static
 * counters and flags the scripts read, since static fields keep their values from one test to the
 * next.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Xunit.Assert;

public class CorvoTests
{
    static Collider jogador;

    /// <summary>
    /// Each x becomes an object named Lugar at (x, 0, 0), used as a teleport spot.
    /// </summary>
    static GameObject[] Lugares(params float[] xs) => Array.ConvertAll(xs, x => new GameObject("Lugar") { transform = { position = new Vector3(x, 0, 0) } });

    static T Corvo<T>(Vector3 lugar, Action<T> inspector = null) where T : Component, new()
    {
        var corvo = new GameObject("Corvo");
        corvo.transform.position = lugar;
        corvo.AddComponent<NavMeshAgent>();
        corvo.AddComponent<Animator>();
        // dynamic lets one helper reach ringsEffect on either controller type. It is resolved at
        // run time, so a T without that member fails only when the test runs. The particle system
        // is added before the inspector action runs.
        return corvo.Poe<T>(c => { ((dynamic)c).ringsEffect.AddComponent<ParticleSystem>(); inspector?.Invoke(c); });
    }

    static void Nova()
    {
        Cena.Nova();
        Cena.Sons("CorvoTeleporte", "BolaDeFogo", "MarvinDano", "BoomFogo", "RisadaCorvo", "TomarDanoCorvo", "CorvoDerrotado", "apareceColetavel");
        jogador = Cena.Jogador();
        VidaCorvo.vidaCorvo = 3;
        SubirEscada.embaixo = true;
    }

    [Fact]
    public void CorvoDeBaixoPersegueAtacaTeleportaEPassaParaOCorvoDeCima()
    {
        Nova();
        jogador.transform.position = new Vector3(50, 0, 0);
        var corvo = Corvo<CorvoController>(new Vector3(50, 0, 30), c => c.teleportSpotBaixo = Lugares(40));
        var animator = corvo.GetComponent<Animator>();
        Engine.Frames(2);
        // Two frames after starting 30 units from the player, the crow must show its HUD, be
        // walking and have already closed some of the gap.
        True(corvo.vidaCorvoHud.activeSelf && animator.GetBool("Andando") && corvo.transform.position.z < 30);
        True(corvo.PontaDaVarinhaPerigo.isPlaying && !corvo.PontaDaVarinhaNormal.isPlaying);
        Cena.Segundos(2);
        // There is no attack at 2 s, but there is one by 3 s, with the agent stopped; VoltaAAndar
        // must let the crow move again.
        False(animator.GetBool("Atacar"));
        Cena.Segundos(1);
        True(animator.GetBool("Atacar") && corvo.GetComponent<NavMeshAgent>().isStopped);
        corvo.gameObject.SendMessage("VoltaAAndar");
        False(corvo.GetComponent<NavMeshAgent>().isStopped);

        // Five units from the player is close enough that a single frame teleports the crow to its
        // only spot, x 40.
        jogador.transform.position = corvo.transform.position + new Vector3(0, 0, -5);
        Engine.Frames();
        Equal(new Vector3(40, 0, 0), corvo.transform.position);
        True(corvo.ringsEffect.GetComponent<ParticleSystem>().isPlaying);
        True(UnityEngine.Object.FindObjectOfType<AudioManager>().Tocou("CorvoTeleporte"));

        // Leaving the lower floor switches this crow off and corvoCima on.
        SubirEscada.embaixo = false;
        Engine.Frames();
        True(corvo.corvoCima.activeSelf);
        False(corvo.gameObject.activeSelf);
    }

    [Fact]
    public void TeleporteEscolheOLugarMaisPertoForaDoRaio()
    {
        Nova();
        jogador.transform.position = new Vector3(100, 0, 0);
        // Measured from the player at x 100, the spots lie 45, 20 and 35 away. 65 is expected, so
        // 80 at 20 falls inside the excluded radius and 65 is the nearest one left.
        var corvo = Corvo<CorvoController>(new Vector3(50, 0, 0), c => c.teleportSpotBaixo = Lugares(55, 80, 65));
        Engine.Frames();
        corvo.TeleportaAndarBaixo();
        Equal(new Vector3(65, 0, 0), corvo.transform.position);
        // A lone spot 40 from the player is taken.
        corvo.teleportSpotBaixo = Lugares(140);
        corvo.TeleportaAndarBaixo();
        Equal(new Vector3(140, 0, 0), corvo.transform.position);
        // For the upper crow, 140 is 40 from the player and 30 is 70, so 140 is chosen.
        var cima = Corvo<CorvoControllerCima>(Vector3.zero, c => c.teleportSpotCima = Lugares(30, 140));
        Engine.Frames();
        cima.TeleportaAndarCima();
        Equal(new Vector3(140, 0, 0), cima.transform.position);
    }

    [Fact]
    public void CadaCorvoSoDisparaNoSeuAndarEOCorvoDeCimaEsperaNoLugarZero()
    {
        Nova();
        jogador.transform.position = new Vector3(100, 0, 0);
        var baixo = Corvo<CorvoController>(Vector3.zero);
        var cima = Corvo<CorvoControllerCima>(Vector3.zero, c => c.teleportSpotCima = Lugares(7));
        Engine.Frames();
        // One frame is enough for the upper crow to stand on its first spot, x 7.
        Equal(new Vector3(7, 0, 0), cima.transform.position);
        cima.Dispara();
        baixo.Dispara();
        True(baixo.bolaDeFogo.isPlaying && !cima.bolaDeFogo.isPlaying);
        SubirEscada.embaixo = false;
        // The lower fireball is stopped first so the second check sees only what this round
        // started.
        baixo.bolaDeFogo.Stop();
        cima.Dispara();
        baixo.Dispara();
        True(cima.bolaDeFogo.isPlaying && !baixo.bolaDeFogo.isPlaying);
    }

    [Fact]
    public void EscadasMudamOJogadorDeAndar()
    {
        Nova();
        var descer = Cena.Novo<DescerEscada>(d => d.gameObject.AddComponent<AudioSource>());
        var subir = Cena.Novo<SubirEscada>(s => s.gameObject.AddComponent<AudioSource>());
        var canvas = Cena.Novo<CanvasEfeito>(c => { c.jogador = jogador.gameObject; c.gameObject.AddComponent<Animator>(); });
        Engine.Frames();
        // One frame turns the true that Nova set for SubirEscada.embaixo into false.
        False(SubirEscada.embaixo);
        descer.Entra(jogador);
        True(CorvoController.Perigo && descer.GetComponent<AudioSource>().isPlaying && descer.canvasFornalha.GetBool("Escada"));
        // The same EscadaPosicao message sets embaixo and moves the player and simulator according
        // to which stair was last entered.
        canvas.gameObject.SendMessage("EscadaPosicao");
        True(SubirEscada.embaixo);
        Equal(new Vector3(-30.62f, 42.44f, -4.88f), jogador.transform.position);
        Equal(new Vector3(-29.5f, 41.47f, -4.63f), canvas.simulator.transform.position);
        subir.Entra(jogador);
        True(!CorvoController.Perigo && subir.GetComponent<AudioSource>().isPlaying);
        canvas.gameObject.SendMessage("EscadaPosicao");
        False(SubirEscada.embaixo);
        Equal(Vector3.zero, jogador.transform.position);
    }

    [Fact]
    public void FogoDoCorvoFereOJogadorEAVidaDoCorvoAcaba()
    {
        Nova();
        var sons = UnityEngine.Object.FindObjectOfType<AudioManager>();
        VidaJogador.vidaJogador = 3;
        var fogo = Cena.Novo<AtaqueInimigo>(a => a.gameObject.AddComponent<ParticleSystem>());
        var luz = Cena.Novo<LuzAcompanhaBolaFogo>(l => l.bolaDeFogo = fogo.gameObject);
        var vida = Cena.Novo<VidaCorvo>(v => { v.inimigo.AddComponent<Animator>(); v.inimigo2.AddComponent<Animator>(); });
        var materiais = new[] { new Material(), new Material(), new Material() };
        var corvo = Cena.Novo<Corvo>(c =>
        {
            (c.luva, c.roupa, c.mascara) = (materiais[0], materiais[1], materiais[2]);
            c.vidaCorvoHud = vida.vidaCorvoHud;
            c.apareceColetavel = c.fragmento.gameObject.Poe<ApareceColetavel>(a => a.gameObject.AddComponent<MeshRenderer>());
        });
        corvo.transform.position = new Vector3(1, 2, 3);
        fogo.transform.position = new Vector3(4, 0, 0);
        fogo.GetComponent<ParticleSystem>().Play();
        Engine.Frames();
        True(sons.Tocou("BolaDeFogo"));
        // The light must sit on the fireball at (4, 0, 0) after one frame, and the crow HUD stays
        // hidden until the crow is hurt.
        Equal(fogo.transform.position, luz.transform.position);
        False(vida.vidaCorvoHud.activeSelf);
        fogo.Entra(jogador.gameObject, "OnParticleCollision");
        True(sons.Tocou("MarvinDano") && sons.Tocou("BoomFogo") && sons.Tocou("RisadaCorvo"));
        True(fogo.canvas3D.GetBool("TomaDano") && fogo.corvoBaixoAnimator.GetBool("risada") && fogo.corvoCimaAnimator.GetBool("risada"));
        // The fire hit takes the player from 3 lives to 2.
        Equal(2, VidaJogador.vidaJogador);

        var bola = Cena.Novo<BoladeFogo>(b => b.gameObject.AddComponent<ParticleSystem>());
        var alvo = corvo.gameObject.AddComponent<Animator>();
        corvo.tag = "Corvo";
        // BoladeFogo marks a target tagged Corvo as Atingido and the player as TomaDano.
        bola.Entra(corvo.gameObject, "OnParticleCollision");
        True(alvo.GetBool("Atingido"));
        var animJogador = jogador.gameObject.AddComponent<Animator>();
        bola.Entra(jogador.gameObject, "OnParticleCollision");
        True(animJogador.GetBool("TomaDano"));
        corvo.gameObject.SendMessage("ReduzVida");
        Engine.Frames();
        True(sons.Tocou("TomarDanoCorvo") && vida.vidaCorvoHud.activeSelf);
        // One hit of three must leave exactly 0.66 in the bar, compared as an exact float rather
        // than as two thirds.
        Equal(0.66f, vida.barraVidaInimigo.fillAmount);
        corvo.ReduzVida();
        corvo.ReduzVida();
        Engine.Frames();
        Equal(0, vida.barraVidaInimigo.fillAmount);
        // Three hits reach zero, bringing the defeat sound, VidaCorvo.farrapoMorreu, a hidden HUD
        // and Morreu on both enemies.
        True(sons.Tocou("CorvoDerrotado") && VidaCorvo.farrapoMorreu && !vida.vidaCorvoHud.activeSelf);
        True(vida.inimigo.GetComponent<Animator>().GetBool("Morreu") && vida.inimigo2.GetComponent<Animator>().GetBool("Morreu"));

        corvo.gameObject.SendMessage("Corvodissolve");
        corvo.gameObject.SendMessage("DropaColetavel");
        Engine.Frames(90);
        // After 90 frames each material's dissolve value lies between 0.7 and 0.72, and the
        // fragment ends 2.5 above the crow's (1, 2, 3).
        All(materiais, m => InRange(m.GetFloat("Vector1_FA8D061E"), 0.7f, 0.72f));
        Equal(new Vector3(1, 4.5f, 3), corvo.fragmento.position);
        True(sons.Tocou("apareceColetavel"));
        corvo.gameObject.SendMessage("DesativaCorvo");
        False(corvo.gameObject.activeSelf);
    }

    [Fact]
    public void SomDoFogoNoMaximoACada3sEMorteDoCorvoSoUmaVez()
    {
        Nova();
        var sons = UnityEngine.Object.FindObjectOfType<AudioManager>();
        var fogo = Cena.Novo<AtaqueInimigo>(a => a.gameObject.AddComponent<ParticleSystem>().Play());
        var vida = Cena.Novo<VidaCorvo>();
        Engine.Frames();
        var som = Array.Find(sons.sounds, s => s.name == "BolaDeFogo").source;
        som.Stop();
        // The sound is stopped just after it played. At 2.9 s it is still silent and by 3.1 s it
        // has restarted, so replays come at most every 3 s.
        Cena.Segundos(2.9f);
        False(som.isPlaying);
        Cena.Segundos(0.2f);
        True(som.isPlaying);
        fogo.gameObject.SendMessage("OnCollisionEnter", new Collision());
        True(sons.Tocou("BoomFogo"));

        VidaCorvo.vidaCorvo = 0;
        Engine.Frames();
        var derrota = Array.Find(sons.sounds, s => s.name == "CorvoDerrotado").source;
        derrota.Stop();
        // Death is handled once: the defeat sound, stopped after vidaCorvo reached 0, is not
        // played again when vidaCorvo falls to −1.
        VidaCorvo.vidaCorvo = -1;
        Engine.Frames();
        False(derrota.isPlaying);
    }
}
