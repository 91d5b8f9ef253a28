/*
 * Tests for the wand. One jogadorAtacou message must start the charge effects, the cooldown
 * animations and the sound. A second attack during the recharge must only log, and the pause menu
 * must freeze the recharge timer. The tests also check the wand raycast toward a tagged button and
 * how the body and aim follow the neck.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class VarinhaTests
{
    /// <summary>
    /// Registers the cooldown sound and adds the particle systems and animator the attack drives,
    /// then runs frames so everything has started before any attack.
    /// </summary>
    static CoolDownAtaque Varinha()
    {
        Cena.Nova();
        Cena.Sons("BoladeFogoCooldown");
        var ataque = Cena.Novo<CoolDownAtaque>(c =>
        {
            c.particulaAtirando.AddComponent<ParticleSystem>();
            c.efeitoCarregandoVarinha.AddComponent<ParticleSystem>();
            c.efeitoCarregandoVarinha.AddComponent<Animator>();
        });
        Engine.Frames();
        return ataque;
    }

    [Fact]
    public void AtaqueMiraEVarinhaSeguemOJogador()
    {
        var ataque = Varinha();
        ataque.gameObject.SendMessage("jogadorAtacou");
        True(Object.FindObjectOfType<AudioManager>().Tocou("BoladeFogoCooldown"));
        True(ataque.efeitoCarregandoVarinha.GetComponent<ParticleSystem>().isPlaying);
        True(ataque.efeitoCarregandoVarinha.GetComponent<Animator>().GetBool("carregaBoladeFogo"));
        True(ataque.particulaAtirando.GetComponent<ParticleSystem>().isPlaying);
        True(ataque.animaCoolDown.GetBool("podeAnimar") && ataque.circuloCooldown.GetBool("ativaCoolDown"));

        // A tagged button with a collider, 3 units ahead, is the raycast target. While the wand
        // effect is active, the prompt shows and the aim uses the white material. Once the effect
        // is off, the prompt hides and the aim turns green.
        var botao = new GameObject("Botao") { tag = "Botao" };
        botao.transform.position = new Vector3(0, 0, 3);
        botao.AddComponent<BoxCollider>();
        var varinha = Cena.Novo<RayCastVarinha>(r => r.mira.AddComponent<MeshRenderer>());
        Engine.Frames();
        True(varinha.mensagemAperteEspaco.activeSelf);
        Same(varinha.branco, varinha.mira.GetComponent<Renderer>().material);
        varinha.efeitoVarinha.SetActive(false);
        Engine.Frames();
        False(varinha.mensagemAperteEspaco.activeSelf);
        Same(varinha.verde, varinha.mira.GetComponent<Renderer>().material);

        var fps = Cena.Novo<FPSVarinha>();
        var mira = Cena.Novo<MiraChaoRaio>(m => m.pescoco = fps.pescoco);
        // After two frames the body keeps only the 45 degree pitch and drops the 40 degree yaw,
        // and the aim ends up at 0.875 along z.
        fps.pescoco.eulerAngles = new Vector3(45, 40, 0);
        Engine.Frames(2);
        Equal(45, fps.transform.eulerAngles.x, 2);
        Equal(0, fps.transform.eulerAngles.y, 2);
        Equal(0.875f, mira.transform.localPosition.z, 2);
    }

    [Fact]
    public void RecargaSoDeixaLogarEOPauseASegura()
    {
        var ataque = Varinha();
        ataque.gameObject.SendMessage("jogadorAtacou");
        var efeito = ataque.particulaAtirando.GetComponent<ParticleSystem>();
        efeito.Stop();
        Cena.Segundos(1);
        ataque.gameObject.SendMessage("jogadorAtacou");
        False(efeito.isPlaying);
        Contains("Voce não pode atacar por enquanto!", Cena.Log.ToString());

        // The 5 paused seconds must not count. Measured only in unpaused time, 2.5 s after the
        // attack is still too early and 3.1 s is enough.
        PauseMenu.menuAtivo = true;
        Cena.Segundos(5);
        PauseMenu.menuAtivo = false;
        Cena.Segundos(1.5f);
        False(CoolDownAtaque.podeAtacar);
        Cena.Segundos(0.6f);
        True(CoolDownAtaque.podeAtacar);

        // An attack sent while the menu is open must not fire the effect, even though the recharge
        // has finished.
        PauseMenu.menuAtivo = true;
        Engine.Frames();
        ataque.gameObject.SendMessage("jogadorAtacou");
        PauseMenu.menuAtivo = false;
        False(efeito.isPlaying);
    }
}
