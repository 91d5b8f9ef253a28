// The host's part for one short run of Fornalha through the Unity stand-in: the scene's objects with
// their fields set as the Inspector would, the six key fragments picked up, the countdown run out.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Builds an object holding one T the way a scene would: the object stays inactive while
    /// inspector fills the fields, then turns active, so the fields are already set when the
    /// component comes alive, as Inspector values are in Unity.
    /// </summary>
    static T Cria<T>(string nome, Action<T> inspector = null) where T : Component, new()
    {
        var objeto = new GameObject(nome);
        objeto.SetActive(false);
        T componente = objeto.AddComponent<T>();
        inspector?.Invoke(componente);
        objeto.SetActive(true);
        return componente;
    }

    static void Main()
    {
        // MenuInicial, at build index 0, starts as the active scene; Fornalha is index 4.
        Engine.Reset("MenuInicial", "VagaoInterno", "SalaEterea", "PerdeuJogo", "Fornalha", "Masmorra", "GanhouJogo");
        // LoadScene only marks Fornalha as pending, and the frame below switches to it at its end.
        // That happens before any object exists, so nothing made afterwards is destroyed by this
        // switch.
        SceneManager.LoadScene("Fornalha");
        Engine.Frames();

        Cria<AudioManager>("AudioManager", a => a.sounds = Array.ConvertAll(
            new[] { "PegouChave", "TodasChaves" },
            nome => new Sound { name = nome, clip = new AudioClip { name = nome } }));

        // The player is tagged Player and gets a BoxCollider, which is later handed to each key as
        // the collider entering its trigger.
        var jogador = new GameObject("Player") { tag = "Player" };
        var colliderJogador = jogador.AddComponent<BoxCollider>();
        Cria<PlayerManager>("PlayerManager", p => p.player = jogador);

        var fragmentos = Cria<TextMeshProUGUI>("Fragmentos");
        Cria<ChavesColetadas>("ChavesColetadas", c => c.fragmentosCanvas = fragmentos);

        var canvasLoading = new GameObject("CanvasLoading");
        // The canvas is inactive before its components are added, so Engine gives them no Start or
        // Update until something activates it.
        canvasLoading.SetActive(false);
        canvasLoading.AddComponent<Image>();
        var loading = canvasLoading.AddComponent<loadingtext>();
        loading.porcentagem = Cria<TextMeshProUGUI>("Porcentagem");
        loading.carregando = Cria<TextMeshProUGUI>("Carregando");
        loading.configInicial = canvasLoading.AddComponent<AudioSource>();
        canvasLoading.AddComponent<DontDestroyOnLoad>();

        var cameraPrincipal = new GameObject("Main Camera");
        cameraPrincipal.AddComponent<Camera>();
        var cameraMorte = new GameObject("CameraMorte");
        cameraMorte.AddComponent<Camera>();
        cameraMorte.SetActive(false);
        var barraVida = Cria<Image>("BarraVida");
        Cria<VidaJogador>("VidaJogador", v =>
        {
            v.barraVidaJogador = barraVida;
            v.load = loading;
            v.loadingCanvas = canvasLoading;
            v.cameraPrincipal = cameraPrincipal;
            v.cameraMorte = cameraMorte;
            v.scriptMovimentacao = Cria<VRTK.SDK_InputSimulator>("VRSimulator");
        });

        var temporizador = Cria<Text>("Temporizador_txt");
        temporizador.gameObject.SetActive(false);
        Cria<Temporizador>("Temporizador", t =>
        {
            t.temporizador_txt = temporizador;
            t.flamethrower = new ParticleSystem[0];
            t.somFlamethrower = new[] { new GameObject("Lanca-chamas").AddComponent<AudioSource>() };
            t.esquentaFornalha = new[] { new GameObject("Fornalha").AddComponent<Animator>() };
            t.luzEsquentaCenario = new GameObject("Luz").AddComponent<Animator>();
        });

        // Six inactive HUD objects in one array, which every key below shares as its fragmento
        // field.
        var hud = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            hud[i] = new GameObject("FragmentoHud " + i);
            hud[i].SetActive(false);
        }
        var chaves = new Chave[6];
        for (int i = 0; i < 6; i++)
        {
            // Gives each key its own index, so the tags run from Fragmento 0 to Fragmento 5.
            int n = i;
            chaves[i] = Cria<Chave>("Chave " + i, c =>
            {
                c.tag = "Fragmento " + n;
                c.efeitoChave = new GameObject("EfeitoChave").AddComponent<ParticleSystem>();
                c.fragmento = hud;
            });
        }

        // This frame gives Start to every enabled behaviour on an active object made above, before
        // any key is touched.
        Engine.Frames();
        foreach (var chave in chaves)
        {
            // Each key in turn gets OnTriggerEnter with the player's collider, one frame apart,
            // and the fragment text is printed after each.
            chave.gameObject.SendMessage("OnTriggerEnter", colliderJogador);
            Engine.Frames();
            Console.WriteLine("Fragmentos: " + fragmentos.text);
        }

        // 3660 frames, which at timeScale 1 is 61 seconds of game time.
        Engine.Frames(61 * 60);
        Console.WriteLine("Temporizador: " + temporizador.text);
        Console.WriteLine("Barra de vida: " + barraVida.fillAmount);
        // 180 more frames, 3 seconds at timeScale 1, before printing which scene is active.
        Engine.Frames(3 * 60);
        Console.WriteLine("Cena: " + SceneManager.GetActiveScene().name);
    }
}
