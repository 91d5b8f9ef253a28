using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class FragmentosTests
{
    [Fact]
    public void ChavesContamFragmentosEMostramOHud()
    {
        Cena.Nova();
        var sons = Cena.Sons("PegouChave", "TodasChaves");
        var jogador = Cena.Jogador();
        var texto = Cena.Novo<TextMeshProUGUI>();
        Cena.Novo<ChavesColetadas>(c => c.fragmentosCanvas = texto);
        var hud = Enumerable.Range(0, 6).Select(i => new GameObject("Hud " + i)).ToArray();
        foreach (var peca in hud) peca.SetActive(false);
        var chaves = Enumerable.Range(0, 7).Select(i => Cena.Novo<Chave>(c => { c.fragmento = hud; c.tag = "Fragmento " + i % 6; })).ToArray();
        Engine.Frames();

        for (int i = 0; i < 6; i++)
        {
            chaves[i].Entra(jogador);
            Engine.Frames();
            Assert.Equal((i + 1) + " / 6", texto.text);
            Assert.True(hud[i].activeSelf);
            Assert.False(chaves[i].gameObject.activeSelf);
        }
        Assert.True(sons.Tocou("PegouChave"));
        Assert.False(sons.Tocou("TodasChaves"));

        chaves[6].Entra(jogador);
        Engine.Frames();
        Assert.True(sons.Tocou("TodasChaves"));
        Assert.Equal("6 / 6", texto.text);
    }
}
