/*
 * Tests the key pickup flow. Seven keys share one six-piece HUD array, and the player is walked
 * into each key in turn. After every pickup the test checks the counter text, the matching HUD
 * piece and that the key has hidden itself.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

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
        // HUD pieces start inactive, so each activeSelf check proves that pickup i switched on
        // piece i and not some other piece.
        foreach (var peca in hud) peca.SetActive(false);
        // Tags come from i % 6, so the seventh key (i = 6 gives 6 % 6 = 0) repeats "Fragmento 0".
        // That duplicate must still play "TodasChaves" while the counter stays at "6 / 6".
        var chaves = Enumerable.Range(0, 7).Select(i => Cena.Novo<Chave>(c => { c.fragmento = hud; c.tag = "Fragmento " + i % 6; })).ToArray();
        Engine.Frames();

        for (int i = 0; i < 6; i++)
        {
            chaves[i].Entra(jogador);
            Engine.Frames();
            Equal((i + 1) + " / 6", texto.text);
            True(hud[i].activeSelf);
            False(chaves[i].gameObject.activeSelf);
        }
        True(sons.Tocou("PegouChave"));
        False(sons.Tocou("TodasChaves"));

        chaves[6].Entra(jogador);
        Engine.Frames();
        True(sons.Tocou("TodasChaves"));
        Equal("6 / 6", texto.text);
    }
}
