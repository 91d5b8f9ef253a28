/*
 * Tests for the sound manager and scene music. AudioManager must give each Sound its own
 * AudioSource, play only the named one, and log unknown names. SceneMusicPlayer must choose its
 * clip by scene name.
 */
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using static Xunit.Assert;

public class SomTests
{
    [Fact]
    public void CadaSomTemSuaFonteETocaDentroDaVariacao()
    {
        Cena.Nova();
        var mixer = new AudioMixerGroup();
        // Sources are expected in the same order as the sounds array, so index 0 is Vento and
        // index 1 is Fogo.
        var sons = Cena.Novo<AudioManager>(a =>
        {
            a.mixerGroup = mixer;
            a.sounds = new[] { new Sound { name = "Vento", clip = new AudioClip(), loop = true }, new Sound { name = "Fogo" } };
        });
        var fontes = sons.gameObject.GetComponents<AudioSource>();
        Equal(2, fontes.Length);
        Same(sons.sounds[0].clip, fontes[0].clip);
        True(fontes[0].loop && !fontes[1].loop);
        Same(mixer, fontes[1].outputAudioMixerGroup);

        sons.Play("Vento");
        True(fontes[0].isPlaying && !fontes[1].isPlaying);
        // Only bands are asserted, not exact values, so volume and pitch may differ from one play
        // to the next.
        InRange(fontes[0].volume, 0.71f, 0.79f);
        InRange(fontes[0].pitch, 0.95f, 1.05f);
    }

    [Fact]
    public void SomDesconhecidoSoLogaEPegouChaveSobeSoDepoisDeFragmentoNovo()
    {
        Cena.Nova();
        // The count is set before the first PegouChave play, so that play stays in the normal
        // pitch band and only the later rise to 3 lifts it to 1.2–1.3.
        ChavesColetadas.chavesColetadas = 2;
        var sons = Cena.Sons("PegouChave");
        sons.Play("Nada");
        Contains("Sound: Nada not found!", Cena.Log.ToString());
        // An unknown name must only log; it must not fall through to playing another sound.
        False(sons.Tocou("PegouChave"));

        sons.Play("PegouChave");
        InRange(sons.sounds[0].source.pitch, 0.95f, 1.05f);
        ChavesColetadas.chavesColetadas = 3;
        sons.Play("PegouChave");
        InRange(sons.sounds[0].source.pitch, 1.2f, 1.3f);
    }

    [Fact]
    public void MusicaDaCenaPeloIndice()
    {
        // Each tuple is a scene name and the SceneMusic index expected to play; -1 means the
        // source must stay silent in that scene.
        foreach (var (cena, musica) in new[] { ("Masmorra", 0), ("Fornalha", 1), ("SalaEterea", -1) })
        {
            Cena.Nova(cena);
            var tocador = Cena.Novo<SceneMusicPlayer>(m =>
            {
                m.SceneMusic = new[] { new AudioClip(), new AudioClip() };
                m.gameObject.AddComponent<AudioSource>();
            });
            Engine.Frames();
            var fonte = tocador.GetComponent<AudioSource>();
            Equal(musica >= 0, fonte.isPlaying);
            if (musica >= 0) Same(tocador.SceneMusic[musica], fonte.clip);
        }
    }
}
