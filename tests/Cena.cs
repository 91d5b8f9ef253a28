using System;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays out a scene as the editor would: components on new GameObjects, their empty object fields
/// filled with fresh objects, then frames from the stand-in.
/// </summary>
static class Cena
{
    public static StringWriter Log;

    /// <summary>A new launch: the scripts' static state fresh, the build's scenes, the named scene loaded, the console captured.</summary>
    public static void Nova(string cena = "Fornalha")
    {
        foreach (var tipo in typeof(AudioManager).Assembly.GetTypes())
        {
            if (tipo.Name.Contains('<')) continue;
            foreach (var campo in tipo.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (campo.GetValue(null) is System.Collections.IList lista) lista.Clear();
                else if (!campo.IsLiteral) campo.SetValue(null, campo.FieldType.IsValueType ? Activator.CreateInstance(campo.FieldType) : null);
        }
        Log = new StringWriter();
        Console.SetOut(Log);
        Engine.Reset("MenuInicial", "VagaoInterno", "SalaEterea", "PerdeuJogo", "Fornalha", "Masmorra", "GanhouJogo");
        SceneManager.LoadScene(cena);
        Engine.Frames();
    }

    /// <summary>The component on a new GameObject, its empty Inspector fields filled, set up before Awake.</summary>
    public static T Novo<T>(Action<T> inspector = null, string nome = null) where T : Component, new() =>
        new GameObject(nome ?? typeof(T).Name).Poe(inspector);

    /// <summary>The same on an object that is already there.</summary>
    public static T Poe<T>(this GameObject objeto, Action<T> inspector = null) where T : Component, new()
    {
        bool ativo = objeto.activeSelf;
        objeto.SetActive(false);
        T componente = objeto.AddComponent<T>();
        foreach (var campo in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if ((campo.IsPublic || campo.IsDefined(typeof(SerializeField))) && campo.GetValue(componente) == null)
                campo.SetValue(componente, Objeto(campo.FieldType, campo.Name));
        }
        inspector?.Invoke(componente);
        objeto.SetActive(ativo);
        return componente;
    }

    static object Objeto(Type tipo, string nome)
    {
        if (tipo.IsArray) return Array.CreateInstance(tipo.GetElementType(), 0);
        if (tipo == typeof(GameObject)) return new GameObject(nome);
        if (tipo.Assembly != typeof(GameObject).Assembly) return null;
        if (!typeof(Component).IsAssignableFrom(tipo)) return Activator.CreateInstance(tipo);
        if (tipo == typeof(Transform)) return new GameObject(nome).transform;
        Type concreto = tipo == typeof(Collider) ? typeof(BoxCollider) : tipo == typeof(Renderer) ? typeof(MeshRenderer) : tipo;
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(concreto).Invoke(new GameObject(nome), null);
    }

    /// <summary>An AudioManager whose sounds have these names.</summary>
    public static AudioManager Sons(params string[] nomes) => Novo<AudioManager>(a => a.sounds =
        Array.ConvertAll(nomes, n => new Sound { name = n, clip = new AudioClip { name = n } }), "AudioManager");

    public static bool Tocou(this AudioManager sons, string nome) => Array.Find(sons.sounds, s => s.name == nome).source.isPlaying;

    /// <summary>The player (tag "Player", a collider) and the PlayerManager that points at it.</summary>
    public static Collider Jogador()
    {
        var jogador = new GameObject("Player") { tag = "Player" };
        Novo<PlayerManager>(p => p.player = jogador);
        return jogador.AddComponent<BoxCollider>();
    }

    /// <summary>The hidden loading canvas: its image, loadingtext and DontDestroyOnLoad.</summary>
    public static loadingtext Tela()
    {
        var canvas = new GameObject("CanvasLoading");
        canvas.SetActive(false);
        canvas.AddComponent<Image>();
        var tela = canvas.AddComponent<loadingtext>();
        tela.porcentagem = Novo<TextMeshProUGUI>();
        tela.carregando = Novo<TextMeshProUGUI>();
        tela.configInicial = canvas.AddComponent<AudioSource>();
        canvas.AddComponent<DontDestroyOnLoad>();
        return tela;
    }

    public static void Entra(this Component gatilho, object outro, string mensagem = "OnTriggerEnter") =>
        gatilho.gameObject.SendMessage(mensagem, outro);

    public static void Segundos(float s) => Engine.Frames((int)Math.Ceiling(s * 60 / Time.timeScale));

    public static string Cenario => SceneManager.GetActiveScene().name;
}
