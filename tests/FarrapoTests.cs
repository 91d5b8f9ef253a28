/*
 * Checks the Farrapo enemy in the Masmorra scene: chasing and attacking, the cell attack chosen by
 * seeded random numbers, its health and dissolve, teleporting between floors, the duel gates, and
 * the AjudaSalomon scripts that close and reopen gates. Nova rebuilds the scene with the sounds
 * these scripts play and resets both life counters. Farrapo builds a controller wired to a cell
 * attack whose hold point is (9, 0, 9) and whose only teleport spot sits at the origin, then runs
 * one frame so start-up has already happened.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Xunit.Assert;

public class FarrapoTests
{
    static Collider jogador;
    static AudioManager sons;

    static void Nova()
    {
        Cena.Nova("Masmorra");
        sons = Cena.Sons("CorvoTeleporte", "RisadaCorvoCela", "MarvinDano", "impactoAtaqueFarrapo", "risadaFarrapo", "tomaDanoFarrapo",
            "farrapoDerrotado", "apareceColetavel", "FechaTodosPortoes", "AbreCelas", "umPortaoFecha", "abrePortao");
        jogador = Cena.Jogador();
        VidaJogador.vidaJogador = 3;
        VidaCorvo.vidaCorvo = 3;
    }

    static FarrapoController Farrapo(Vector3 lugar)
    {
        var prende = Cena.Novo<AtaquePrendeCela>(a => { a.gameObject.AddComponent<ParticleSystem>(); a.gameObject.AddComponent<AudioSource>(); });
        prende.posicaoJogadorPreso.transform.position = new Vector3(9, 0, 9);
        var farrapo = new GameObject("Farrapo");
        farrapo.transform.position = lugar;
        farrapo.AddComponent<NavMeshAgent>();
        farrapo.AddComponent<Animator>();
        farrapo.AddComponent<AudioSource>();
        var controle = farrapo.Poe<FarrapoController>(c =>
        {
            c.ataquePrendeCela = prende.gameObject;
            c.ringsEffect.AddComponent<ParticleSystem>();
            // Lugar 0 stays at the origin, which is why teleports later end at Vector3.zero.
            c.teleportSpotBaixo = new[] { new GameObject("Lugar 0") };
        });
        Engine.Frames();
        return controle;
    }

    [Fact]
    public void FarrapoPersegueAtacaEPrendeOJogadorNaCela()
    {
        Nova();
        var farrapo = Farrapo(new Vector3(0, 0, 15));
        var animator = farrapo.GetComponent<Animator>();
        animator.Play("Rindo");
        // While the animator plays Rindo, the Farrapo is provoked and walking but not attacking;
        // after the switch to Parado, one frame starts the attack and stops the agent.
        Engine.Frames(2);
        True(farrapo.corvoProvocado && farrapo.vidaCorvoHud.activeSelf && animator.GetBool("Andando"));
        False(animator.GetBool("Atacar"));
        animator.Play("Parado");
        Engine.Frames();
        True(animator.GetBool("Atacar") && farrapo.GetComponent<NavMeshAgent>().isStopped);

        // Seed 1 with full life and no prior capture picks the cell attack, heard through the
        // Farrapo's AudioSource; the cell particles start between 0.9 s and 1.1 s later.
        Random.InitState(1);
        farrapo.gameObject.SendMessage("Dispara");
        True(farrapo.GetComponent<AudioSource>().isPlaying);
        var cela = farrapo.ataquePrendeCela.GetComponent<ParticleSystem>();
        Cena.Segundos(0.9f);
        False(cela.isPlaying);
        Cena.Segundos(0.2f);
        True(cela.isPlaying);

        // Teleporting after the capture makes the Farrapo laugh and moves it to the origin spot.
        farrapo.FarrapoTeleportaJogadorPreso();
        True(animator.GetBool("risada") && sons.Tocou("RisadaCorvoCela"));
        Equal(Vector3.zero, farrapo.transform.position);
    }

    [Fact]
    public void DisparaPrendeSoPorSorteComVidaESemJaTerPreso()
    {
        Nova();
        var farrapo = Farrapo(new Vector3(0, 0, 100));
        var prende = farrapo.ataquePrendeCela.GetComponent<AtaquePrendeCela>();
        // Each row is the seed, the player's life, jaFoiPreso and whether the cell attack is
        // expected. Only seed 1 with 3 lives and no prior capture gives the cell; every other row
        // fires the fireball.
        foreach (var (semente, vida, preso, cela) in new[] { (0, 3, false, false), (1, 1, false, false), (1, 3, true, false), (1, 3, false, true) })
        {
            // Both sounds are stopped each round so a result cannot carry over from the row
            // before.
            farrapo.GetComponent<AudioSource>().Stop();
            farrapo.bolaDeFogo.Stop();
            Random.InitState(semente);
            VidaJogador.vidaJogador = vida;
            prende.jaFoiPreso = preso;
            farrapo.Dispara();
            Equal(cela, farrapo.GetComponent<AudioSource>().isPlaying);
            Equal(!cela, farrapo.bolaDeFogo.isPlaying);
        }
        // The loop ended with jaFoiPreso false, so this hit captures: the player goes to (9, 0, 9)
        // facing 180°. The second hit leaves the player at the origin.
        prende.gameObject.SendMessage("OnParticleCollision", jogador.gameObject);
        Equal(new Vector3(9, 0, 9), jogador.transform.position);
        Equal(180, jogador.transform.eulerAngles.y, 3);
        True(prende.GetComponent<AudioSource>().isPlaying);
        jogador.transform.position = Vector3.zero;
        prende.gameObject.SendMessage("OnParticleCollision", jogador.gameObject);
        Equal(Vector3.zero, jogador.transform.position);
    }

    [Fact]
    public void AtaqueVidaDissolveEAndaresDoFarrapo()
    {
        Nova();
        var ataque = Cena.Novo<AtaqueInimigoFarrapo>(a => a.gameObject.AddComponent<ParticleSystem>());
        ataque.Entra(jogador.gameObject, "OnParticleCollision");
        // The attack takes the player from 3 lives to 2.
        Equal(2, VidaJogador.vidaJogador);
        True(ataque.farrapoAnimator.GetBool("risada") && ataque.canvas3D.GetBool("TomaDano"));
        True(sons.Tocou("risadaFarrapo") && sons.Tocou("MarvinDano") && sons.Tocou("impactoAtaqueFarrapo"));

        var material = new Material();
        var farrapo = Cena.Novo<Farrapo>(f =>
        {
            f.luva = f.roupa = f.mascara = f.cordas = material;
            f.apareceColetavel = f.fragmento.gameObject.Poe<ApareceColetavel>(a => a.gameObject.AddComponent<MeshRenderer>());
        });
        farrapo.ReduzVida();
        True(sons.Tocou("tomaDanoFarrapo") && farrapo.vidaCorvoHud.activeSelf);
        // Setting VidaCorvo.vidaCorvo to 1 is what makes the next hit the last, so Farrapo shares
        // that counter.
        VidaCorvo.vidaCorvo = 1;
        farrapo.ReduzVida();
        True(sons.Tocou("farrapoDerrotado"));
        farrapo.gameObject.SendMessage("Farrapodissolve");
        farrapo.gameObject.SendMessage("DropaColetavel");
        // After 120 frames the dissolve value lies between 0.7 and 0.72, and the fragment sits at
        // (0, 1.5, 0).
        Engine.Frames(120);
        InRange(material.GetFloat("Vector1_FA8D061E"), 0.7f, 0.72f);
        Equal(new Vector3(0, 1.5f, 0), farrapo.fragmento.position);

        var controle = Farrapo(new Vector3(0, 0, 100));
        controle.corvoProvocado = true;
        var andares = new GameObject("Andares").AddComponent<TeleportaFarrapoAndares>();
        // Both triggers are children of the same TeleportaFarrapoAndares, whose andarBaixo flag
        // the test reads to see which floor is current.
        var cima = Cena.Novo<TeleporteFarrapoCima>(t => { t.transform.parent = andares.transform; t.farrapo = controle.gameObject; });
        var baixo = Cena.Novo<TeleportaFarrapoBaixo>(t => { t.transform.parent = andares.transform; t.farrapo = controle.gameObject; });
        cima.lugardeTeleporte.transform.position = new Vector3(0, 50, 0);
        baixo.lugardeTeleporte.transform.position = new Vector3(0, 0, 60);
        baixo.transform.position = new Vector3(5, 0, 0);
        Engine.Frames();
        // Entering the lower trigger first changes nothing, and the Farrapo stays at (0, 0, 100).
        baixo.Entra(jogador);
        Equal(new Vector3(0, 0, 100), controle.transform.position);
        cima.Entra(jogador);
        False(andares.andarBaixo);
        Equal(new Vector3(0, 50, 0), controle.transform.position);
        // The upper trigger's dust plays where the Farrapo stood, (0, 0, 100), while the lower
        // trigger's dust later stays at the trigger's own (5, 0, 0).
        Equal(new Vector3(0, 0, 100), cima.dustExplosion.transform.position);
        True(cima.dustExplosion.isPlaying && sons.Tocou("CorvoTeleporte"));
        baixo.Entra(jogador);
        True(andares.andarBaixo);
        Equal(new Vector3(0, 0, 60), controle.transform.position);
        Equal(new Vector3(5, 0, 0), baixo.dustExplosion.transform.position);
    }

    static Animator Portao(bool fechado)
    {
        // Builds a bare gate whose FechaPortao flag starts as given.
        var portao = new GameObject("Portao").AddComponent<Animator>();
        portao.SetBool("FechaPortao", fechado);
        return portao;
    }

    [Fact]
    public void DueloSoDepoisDaCelaEPortoesReabremUmaVez4sDepoisDaMorte()
    {
        Nova();
        var cela = Cena.Novo<ApareceFarrapo>();
        var portoes = new[] { Portao(false), Portao(false), Portao(false), Portao(false), Portao(false) };
        var fecha = Cena.Novo<FechaTudo>(f => f.portasAnim = portoes);
        fecha.farrapo.SetActive(false);
        Engine.Frames();
        // Entering before the cell does nothing. Only after ApareceFarrapo.playerEntrouCela is set
        // does the same entry start the duel, show the Farrapo and close all five gates.
        fecha.Entra(jogador);
        False(FechaTudo.dueloMasmorra || fecha.farrapo.activeSelf);
        cela.Entra(jogador);
        True(ApareceFarrapo.playerEntrouCela && sons.Tocou("RisadaCorvoCela"));
        fecha.Entra(jogador);
        Engine.Frames();
        True(FechaTudo.dueloMasmorra && fecha.farrapo.activeSelf && sons.Tocou("FechaTodosPortoes"));
        All(portoes, p => True(p.GetBool("FechaPortao")));
        fecha.colliderPortaSalomão.enabled = true;
        // While the duel lasts, colliderPortaSalomão is switched off again within a frame.
        Engine.Frames();
        False(fecha.colliderPortaSalomão.enabled);

        VidaCorvo.farrapoMorreu = true;
        // Once farrapoMorreu is set, nothing opens at 3.9 s; by 4.1 s the cells, the collider and
        // all the gates have reopened.
        Cena.Segundos(3.9f);
        False(sons.Tocou("AbreCelas") || fecha.colliderPortaSalomão.enabled);
        Cena.Segundos(0.2f);
        True(sons.Tocou("AbreCelas") && fecha.colliderPortaSalomão.enabled);
        All(portoes, p => False(p.GetBool("FechaPortao")));
        portoes[0].SetBool("FechaPortao", true);
        // A gate closed afterwards is still closed 5 s after another entry, and the duel does not
        // restart, so the reopening happens only once.
        fecha.Entra(jogador);
        Cena.Segundos(5);
        True(portoes[0].GetBool("FechaPortao") && !FechaTudo.dueloMasmorra);
    }

    [Fact]
    public void PortaoFechaComAjudaEAjudaDeSalomaoReabre()
    {
        Nova();
        var portao = Portao(false);
        var fecha = Cena.Novo<FechaPortao>(f => f.transform.parent = portao.transform);
        fecha.ajudaSalomon.SetActive(false);
        var farrapo = Farrapo(new Vector3(0, 0, 100));
        var ajuda = Cena.Novo<AjudaSalomon>(a =>
        {
            a.farrapo = farrapo.gameObject;
            a.gameObject.AddComponent<AudioSource>();
            a.sombraSalomon = new[] { new GameObject("Sombra") };
            a.sombraSalomon[0].AddComponent<Animator>();
            a.maoSalomon.AddComponent<Animator>();
            a.portao1Animator = portao;
        }, "AjudaSalomon_2");
        var reseta = Cena.Novo<ResetaSistemaPortao>();
        var sombra = Cena.Novo<SombraSalomon>(s =>
        {
            s.intensity = 1;
            s.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
            // With intensity 1 the material copy gets each channel doubled: (0.25, 0.5, 0.125)
            // becomes (0.5, 1, 0.25).
            s.GetComponent<MeshRenderer>().sharedMaterial.SetColor("Color_62C850EE", new Color(0.25f, 0.5f, 0.125f));
        });
        Engine.Frames();
        Equal(new Color(0.5f, 1, 0.25f), sombra.GetComponent<MeshRenderer>().material.GetColor("Color_62C850EE"));
        reseta.Entra(jogador);
        True(reseta.ajudaSalomon_2.activeSelf && reseta.portao_2.GetBool("FechaPortao"));

        fecha.Entra(jogador);
        True(fecha.ajudaSalomon.activeSelf);
        // Counting from entry, the gate is closed by 0.95 s, the gate sound has played by 1.77 s
        // and the trigger is off by 4.77 s.
        Cena.Segundos(0.95f);
        True(portao.GetBool("FechaPortao"));
        Cena.Segundos(0.82f);
        True(sons.Tocou("umPortaoFecha"));
        Cena.Segundos(3);
        False(fecha.gameObject.activeSelf);

        ajuda.Entra(jogador);
        True(sons.Tocou("RisadaCorvoCela"));
        // Counting from entering the help trigger: hand, shadow and sound appear by 5.1 s; the
        // gate reopens with one life lost by 10.6 s; help and hand are off by 17.1 s.
        Cena.Segundos(5.1f);
        True(ajuda.maoSalomon.activeSelf && ajuda.sombraSalomon[0].activeSelf && ajuda.GetComponent<AudioSource>().isPlaying);
        True(ajuda.maoSalomon.GetComponent<Animator>().GetBool("jogadorpreso"));
        Cena.Segundos(5.5f);
        False(portao.GetBool("FechaPortao"));
        True(VidaJogador.vidaJogador == 2 && ajuda.canvas3D.GetBool("TomaDano") && sons.Tocou("abrePortao"));
        Cena.Segundos(6.5f);
        False(ajuda.gameObject.activeSelf || ajuda.maoSalomon.activeSelf);
    }

    [Fact]
    public void PortoesNaoFechamComSeisFragmentosOuUmaVidaEReabremDeDoisJeitos()
    {
        Nova();
        var fecha = Cena.Novo<FechaPortao>(f => f.gameObject.AddComponent<Animator>());
        fecha.ajudaSalomon.SetActive(false);
        // Six fragments, or a single life, must each keep the gate open and the help hidden for 2
        // s after entering.
        foreach (var (fragmentos, vida) in new[] { (6, 3), (5, 1) })
        {
            ChavesColetadas.chavesColetadas = fragmentos;
            VidaJogador.vidaJogador = vida;
            Engine.Frames();
            fecha.Entra(jogador);
            Cena.Segundos(2);
            False(fecha.ajudaSalomon.activeSelf || fecha.GetComponent<Animator>().GetBool("FechaPortao"));
        }

        var abre = Cena.Novo<AbrePortaoNovamente>(a => a.gameObject.AddComponent<BoxCollider>());
        abre.somMaoSalomon.Play();
        abre.portao3_obj.SetBool("FechaPortao", true);
        abre.colliderPortaSalomao.enabled = false;
        Engine.Frames();
        // During the duel the trigger only shows ajudaSalomon3 and leaves gate 3 closed.
        FechaTudo.dueloMasmorra = true;
        abre.Entra(jogador);
        True(abre.ajudaSalomon3.activeSelf && abre.portao3_obj.GetBool("FechaPortao"));
        FechaTudo.dueloMasmorra = false;
        // Outside the duel it opens the gate, fades the shadow, stops the sound, hides
        // ajudaSalomon3, disables its own collider and enables colliderPortaSalomao.
        abre.Entra(jogador);
        True(!abre.portao3_obj.GetBool("FechaPortao") && abre.sombraMaoSalomon.GetBool("someSombra"));
        False(abre.somMaoSalomon.isPlaying || abre.ajudaSalomon3.activeSelf || abre.GetComponent<Collider>().enabled);
        True(abre.colliderPortaSalomao.enabled);

        // A gate closed again is reopened on the next entry, which also plays abrePortao and
        // deactivates the trigger object.
        abre.portao3_obj.SetBool("FechaPortao", true);
        abre.Entra(jogador);
        True(!abre.portao3_obj.GetBool("FechaPortao") && sons.Tocou("abrePortao") && !abre.gameObject.activeSelf);
    }
}
