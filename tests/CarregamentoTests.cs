using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class CarregamentoTests
{
    [Fact]
    public void SoOQueFoiGuardadoSobreviveAoLoad()
    {
        Cena.Nova();
        var tela = Cena.Tela();
        tela.gameObject.SetActive(true);
        var segunda = Cena.Tela();
        segunda.gameObject.SetActive(true);
        var hack = Cena.Novo<Hack>();
        var gerente = Cena.Sons();
        gerente.gameObject.Poe<detectarAudioManager>();
        Cena.Sons().gameObject.Poe<detectarAudioManager>();
        var outro = Cena.Novo<detectarAudioManager>();
        var camera = Cena.Novo<RotacaoCamera>();
        // Cena.Sons() ran twice and detectarAudioManager was added three times, yet after one
        // frame exactly one AudioManager must be left, gerente, and the log must hold "faz nada".
        Engine.Frames();
        Contains("faz nada", Cena.Log.ToString());
        Same(gerente, Object.FindObjectsOfType<AudioManager>().Single());
        camera.transform.eulerAngles = new Vector3(0, 45, 0);
        Engine.Frames();

        UnityEngine.SceneManagement.SceneManager.LoadScene("Masmorra");
        Engine.Frames();
        // Of the two loading screens made active, only the first survives the load, Hack survives
        // and no detectarAudioManager does; a camera made after the load must pick up the 45° yaw
        // set before it, to three decimals.
        Same(tela, Object.FindObjectsOfType<loadingtext>().Single());
        Same(hack, Object.FindObjectOfType<Hack>());
        Null(Object.FindObjectOfType<detectarAudioManager>());
        var novaCamera = Cena.Novo<RotacaoCamera>();
        Engine.Frames();
        Equal(45, novaCamera.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void TelaDeLoadingSobeAte100EAtivaACena()
    {
        Cena.Nova();
        var tela = Cena.Tela();
        tela.gameObject.SetActive(true);
        tela.configInicial.Play();
        tela.TeladeLoading("Masmorra");
        // Read at 0, 2 and 4 frames, the text goes 0%, 33%, 100%, and one more frame must stop
        // configInicial.
        Equal("0%", tela.porcentagem.text);
        Engine.Frames(2);
        Equal("33%", tela.porcentagem.text);
        Engine.Frames(2);
        Equal("100%", tela.porcentagem.text);
        Equal(1, tela.GetComponent<Image>().fillAmount);
        Equal("Masmorra", Cena.Cenario);
        Engine.Frames();
        False(tela.configInicial.isPlaying);
    }

    [Fact]
    public void BarrasEnchemEVoltamAZeroEIconesGiram()
    {
        Cena.Nova();
        var barra = Cena.Novo<loadingbar>(b => { b.speed = 0.5f; b.gameObject.AddComponent<Image>(); });
        var colorida = Cena.Novo<loadingcolorful>(b => { b.speed = 0.5f; b.gameObject.AddComponent<Image>(); });
        var gira = Cena.Novo<rotatetotate>(r => r.rotateSpeed = 90);
        var simples = Cena.Novo<SimpleLoading>(r => r.rotateSpeed = 90);
        var passos = Cena.Novo<simplerotate>(r => r.rotateSpeed = 1);
        var sprites = new[] { new Sprite(), new Sprite() };
        var troca = Cena.Novo<TrocaTelaLoading>(t => { t.tela = sprites; t.gameObject.AddComponent<Image>(); });
        Contains(troca.GetComponent<Image>().sprite, sprites);
        Cena.Segundos(1.5f);
        Equal(0.75f, barra.GetComponent<Image>().fillAmount, 2);
        Equal(0.75f, colorida.GetComponent<Image>().fillAmount, 2);
        // Fill grows 0.5 per second: 1.5 s gives 0.75, and 2.1 s in total would give 1.05, so a
        // value under 0.1 shows each bar started over after passing 1.
        Cena.Segundos(0.6f);
        True(barra.GetComponent<Image>().fillAmount < 0.1f && colorida.GetComponent<Image>().fillAmount < 0.1f);
        // At 90° per second for 2.1 s, gira reaches 189°; simples reaches 171°, which is 360 −
        // 189, so it turns the other way. Precision 0 compares whole degrees.
        Equal(189, gira.transform.eulerAngles.z, 0);
        Equal(171, simples.transform.eulerAngles.z, 0);
        Equal(216, passos.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void HistoricoDeCenasVoltaAAnterior()
    {
        Cena.Nova();
        False(Cena.Novo<SceneChanger>().PreviousScene());
        Cena.Novo<SceneChanger>().LoadScene("SalaEterea");
        Engine.Frames();
        Cena.Novo<SceneChanger>().LoadScene("Masmorra");
        Engine.Frames();
        True(Cena.Novo<SceneChanger>().PreviousScene());
        Engine.Frames();
        Equal("SalaEterea", Cena.Cenario);
        // History runs Fornalha, SalaEterea, Masmorra. A new SceneChanger each time shows the
        // history is not kept per instance, and once two steps back reach Fornalha it is spent.
        Cena.Novo<SceneChanger>().CarregarCenaAnterior();
        Engine.Frames();
        Equal("Fornalha", Cena.Cenario);
        False(Cena.Novo<SceneChanger>().PreviousScene());
        Engine.Frames();
        Equal("Fornalha", Cena.Cenario);
    }
}
