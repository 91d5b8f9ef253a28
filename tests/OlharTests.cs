/*
 * Tests the gaze scripts. A RayCastCamera is turned only around Y, colliders are placed on its
 * axes, and time is advanced to see which object reacts. With yaw 0 the camera faces z = 5, with
 * yaw 90 it faces x = 5, and with yaw 180 it faces away from both. Doors, a book, a test object, a
 * potion and the scene-advancing camera are each checked this way.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class OlharTests
{
    /// <summary>
    /// Shared by the helpers and the tests; Nova replaces it at the start of each test.
    /// </summary>
    static RayCastCamera olhar;

    /// <summary>
    /// Only yaw is set, so pitch and roll stay zero and the view stays level.
    /// </summary>
    static void Olha(float anguloY) => olhar.transform.eulerAngles = new Vector3(0, anguloY, 0);

    static DetectouVisao Porta(Vector3 lugar)
    {
        // Each door gets its tag, a BoxCollider for the ray to hit and an Animator before the gaze
        // scripts are added. ObjetoSelecionado starts with a white shader colour, so a later r > 1
        // check shows the gaze raised it.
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
        // The side door uses the same shader as the front door, so the colour check sees whatever
        // either door wrote.
        Porta(new Vector3(5, 0, 0)).GetComponent<ObjetoSelecionado>().shaderSelecao = brilho.shaderSelecao;
        var sons = Object.FindObjectOfType<AudioManager>();
        // After one second on the front door, "PortaCerta" has played and the door wears the
        // selected material. "PortaAndando" has not played yet; it plays and the pointer hides by
        // 1.7 s.
        Cena.Segundos(1);
        True(sons.Tocou("PortaCerta"));
        Same(brilho.selecionado, brilho.porta.material);
        True(brilho.shaderSelecao.GetColor("Color_F1BC0D").r > 1);
        False(sons.Tocou("PortaAndando"));

        Cena.Segundos(0.7f);
        True(sons.Tocou("PortaAndando"));
        False(porta.pointerJogador.activeSelf);
        True(porta.GetComponent<Animator>().GetBool("OlhouPorta"));
        True(ObjetoSelecionado.selecionouPorta);

        // AbrirPorta must start both smoke systems and hide planoPreto.
        porta.gameObject.SendMessage("AbrirPorta");
        True(porta.fumaca.isPlaying && porta.fumaca2.isPlaying);
        False(porta.planoPreto.activeSelf);
    }

    [Fact]
    public void DesviarOOlharEsvaziaAContaEDepoisDaEscolhaNenhumaOutraAbre()
    {
        Nova();
        var frente = Porta(new Vector3(0, 0, 5));
        var direita = Porta(new Vector3(5, 0, 0));
        Cena.Segundos(1);
        // Looking away for 1.2 s must empty the front door's counter to 0. One second back on it
        // is then not enough to select it.
        Olha(180);
        Cena.Segundos(1.2f);
        Equal(0, frente.counter);
        Olha(0);
        Cena.Segundos(1);
        False(frente.GetComponent<Animator>().GetBool("OlhouPorta"));

        // A further second on the front door selects it. Two seconds on the right door afterwards
        // must not select that door too.
        Cena.Segundos(1);
        Olha(90);
        Cena.Segundos(2);
        True(frente.GetComponent<Animator>().GetBool("OlhouPorta"));
        False(direita.GetComponent<Animator>().GetBool("OlhouPorta"));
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
        // Looking away and then back gives the book a fresh gaze, which sets OlhouLivro.
        Olha(180);
        Engine.Frames();
        Olha(0);
        Engine.Frames();
        True(livro.livro.GetBool("OlhouLivro"));
        // Moving the book afterwards leaves the player at (0, 0, 5), so the position was set once
        // and does not follow the book.
        livro.transform.position = new Vector3(0, 0, 6);
        Engine.Frames();
        Equal(new Vector3(0, 0, 5), jogador.transform.position);

        // Ten frames on the test object turn it to a yaw of 30 degrees and clear the book's flag.
        Olha(90);
        Engine.Frames(10);
        False(livro.livro.GetBool("OlhouLivro"));
        Equal(30, teste.transform.eulerAngles.y, 3);

        var camera = Cena.Novo<CameraAnimacao>();
        camera.gameObject.AddComponent<Animator>();
        camera.gameObject.SendMessage("Mexecamera");
        True(camera.GetComponent<Animator>().GetBool("CameraTrigger"));
    }

    [Fact]
    public void AvancarACameraLevaAoLoadingEAFornalha()
    {
        Nova();
        var tela = Cena.Tela();
        var cenario = new GameObject("Cenario 0");
        cenario.SetActive(false);
        // QualCenario's only scenery starts inactive and must be active after its first frame.
        Cena.Novo<QualCenario>(q => q.cenarios = new[] { cenario });
        var camera = Cena.Novo<NextScene>(n => { n.loading = tela; n.canvasLoading = tela.gameObject; });
        camera.transform.position = new Vector3(0, 1, 10);
        var evento = Cena.Novo<AvancaCameraTrue>();
        Engine.Frames();
        True(cenario.activeSelf);

        // At 1 s TrocaCena is set and loading is still hidden. By 1.7 s the camera has moved from
        // z 10 to 13.2 and loading is shown. Five frames later Fornalha is loaded and "100%" is
        // displayed.
        evento.gameObject.SendMessage("AvancaCamera");
        Cena.Segundos(1);
        True(camera.canvasAnimator.GetBool("TrocaCena"));
        False(tela.gameObject.activeSelf);
        Cena.Segundos(0.7f);
        Equal(new Vector3(0, 1, 13.2f), camera.transform.position);
        True(tela.gameObject.activeSelf);
        Engine.Frames(5);
        Equal("Fornalha", Cena.Cenario);
        Equal("100%", tela.porcentagem.text);
    }

    [Fact]
    public void RotuloDaPocaoSoAteQuatroUnidadesEComAMira()
    {
        Nova();
        var pocao = new GameObject("Pocao") { tag = "Pocao" };
        pocao.AddComponent<BoxCollider>();
        var gaze = Cena.Novo<GazePocao>();
        // The potion's label must show only at distance 3 with the crosshair active. At distance
        // 5, beyond four units, or with the crosshair hidden, the label stays off.
        foreach (var (z, mira, mostra) in new[] { (-3f, true, true), (-5f, true, false), (-3f, false, false) })
        {
            pocao.transform.position = new Vector3(0, 0, z);
            gaze.mira.SetActive(mira);
            Engine.Frames();
            Equal(mostra, gaze.textoPocao.activeSelf);
        }
    }
}
