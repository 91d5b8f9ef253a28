using UnityEngine;
using Xunit;

public class OlharTests
{
    static RayCastCamera olhar;

    static void Olha(float anguloY) => olhar.transform.eulerAngles = new Vector3(0, anguloY, 0);

    static DetectouVisao Porta(Vector3 lugar)
    {
        var objeto = new GameObject("Porta") { tag = "Porta" };
        objeto.transform.position = lugar;
        objeto.AddComponent<BoxCollider>();
        objeto.AddComponent<Animator>();
        objeto.Poe<ObjetoSelecionado>(o => o.shaderSelecao.SetColor("Color_F1BC0D", Color.white));
        return objeto.Poe<DetectouVisao>();
    }

    static void Nova()
    {
        Cena.Nova("SalaEterea");
        Cena.Sons("PortaAndando", "PortaCerta");
        olhar = Cena.Novo<RayCastCamera>();
    }

    [Fact]
    public void OlharUmaPortaAEscolheEAbre()
    {
        Nova();
        var porta = Porta(new Vector3(0, 0, 5));
        var brilho = porta.GetComponent<ObjetoSelecionado>();
        var sons = Object.FindObjectOfType<AudioManager>();
        Cena.Segundos(1);
        Assert.True(sons.Tocou("PortaCerta"));
        Assert.Same(brilho.selecionado, brilho.porta.material);
        Assert.True(brilho.shaderSelecao.GetColor("Color_F1BC0D").r > 1);
        Assert.False(sons.Tocou("PortaAndando"));

        Cena.Segundos(0.7f);
        Assert.True(sons.Tocou("PortaAndando"));
        Assert.False(porta.pointerJogador.activeSelf);
        Assert.True(porta.GetComponent<Animator>().GetBool("OlhouPorta"));
        Assert.True(ObjetoSelecionado.selecionouPorta);

        porta.gameObject.SendMessage("AbrirPorta");
        Assert.True(porta.fumaca.isPlaying && porta.fumaca2.isPlaying);
        Assert.False(porta.planoPreto.activeSelf);
    }

    [Fact]
    public void DesviarOOlharEsvaziaAContaEDepoisDaEscolhaNenhumaOutraAbre()
    {
        Nova();
        var frente = Porta(new Vector3(0, 0, 5));
        var direita = Porta(new Vector3(5, 0, 0));
        Cena.Segundos(1);
        Olha(180);
        Cena.Segundos(1.2f);
        Assert.Equal(0, frente.counter);
        Olha(0);
        Cena.Segundos(1);
        Assert.False(frente.GetComponent<Animator>().GetBool("OlhouPorta"));

        Cena.Segundos(1);
        Olha(90);
        Cena.Segundos(2);
        Assert.True(frente.GetComponent<Animator>().GetBool("OlhouPorta"));
        Assert.False(direita.GetComponent<Animator>().GetBool("OlhouPorta"));
    }

    [Fact]
    public void LivroObjetoDeTesteEAnimacaoDaCameraSeguemOOlhar()
    {
        Nova();
        var livro = Cena.Novo<AbreLivroGaze>();
        livro.transform.position = new Vector3(0, 0, 5);
        livro.gameObject.AddComponent<BoxCollider>();
        var jogador = Cena.Novo<SetaPosicaoPlayer>(s => { s.livro = livro.transform; s.animLivro = livro.livro; });
        var teste = Cena.Novo<TestObject>();
        teste.transform.position = new Vector3(5, 0, 0);
        teste.gameObject.AddComponent<BoxCollider>();
        Olha(180);
        Engine.Frames();
        Olha(0);
        Engine.Frames();
        Assert.True(livro.livro.GetBool("OlhouLivro"));
        livro.transform.position = new Vector3(0, 0, 6);
        Engine.Frames();
        Assert.Equal(new Vector3(0, 0, 5), jogador.transform.position);

        Olha(90);
        Engine.Frames(10);
        Assert.False(livro.livro.GetBool("OlhouLivro"));
        Assert.Equal(30, teste.transform.eulerAngles.y, 3);

        var camera = Cena.Novo<CameraAnimacao>();
        camera.gameObject.AddComponent<Animator>();
        camera.gameObject.SendMessage("Mexecamera");
        Assert.True(camera.GetComponent<Animator>().GetBool("CameraTrigger"));
    }

    [Fact]
    public void AvancarACameraLevaAoLoadingEAFornalha()
    {
        Nova();
        var tela = Cena.Tela();
        var cenario = new GameObject("Cenario 0");
        cenario.SetActive(false);
        Cena.Novo<QualCenario>(q => q.cenarios = new[] { cenario });
        var camera = Cena.Novo<NextScene>(n => { n.loading = tela; n.canvasLoading = tela.gameObject; });
        camera.transform.position = new Vector3(0, 1, 10);
        var evento = Cena.Novo<AvancaCameraTrue>();
        Engine.Frames();
        Assert.True(cenario.activeSelf);

        evento.gameObject.SendMessage("AvancaCamera");
        Cena.Segundos(1);
        Assert.True(camera.canvasAnimator.GetBool("TrocaCena"));
        Assert.False(tela.gameObject.activeSelf);
        Cena.Segundos(0.7f);
        Assert.Equal(new Vector3(0, 1, 13.2f), camera.transform.position);
        Assert.True(tela.gameObject.activeSelf);
        Engine.Frames(5);
        Assert.Equal("Fornalha", Cena.Cenario);
        Assert.Equal("100%", tela.porcentagem.text);
    }

    [Fact]
    public void RotuloDaPocaoSoAteQuatroUnidadesEComAMira()
    {
        Nova();
        var pocao = new GameObject("Pocao") { tag = "Pocao" };
        pocao.AddComponent<BoxCollider>();
        var gaze = Cena.Novo<GazePocao>();
        foreach (var (z, mira, mostra) in new[] { (-3f, true, true), (-5f, true, false), (-3f, false, false) })
        {
            pocao.transform.position = new Vector3(0, 0, z);
            gaze.mira.SetActive(mira);
            Engine.Frames();
            Assert.Equal(mostra, gaze.textoPocao.activeSelf);
        }
    }
}
