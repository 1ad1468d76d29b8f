/*
 * Checks that volumes saved before launch reach SoundManager, that clips play by name at those
 * volumes with BGM looping, that StopBgm leaves no source playing and that an unknown name throws.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void PlaysByNameAtTheSavedVolumes()
    {
        // Set before Launch so the manager starts with them.
        PlayerCore.Instance.SetSEValue(0.4f);
        PlayerCore.Instance.SetBGMValue(0.2f);
        var host = Launch();
        var sound = SoundManager.Instance;
        Assert.Equal(0.4f, sound.volume.se);
        Assert.Equal(0.2f, sound.volume.bgm);

        sound.PlaySe("30General_Kettei");
        sound.PlayBgm("Other");
        host.Execute("tick");
        var sources = sound.GetComponents<AudioSource>();
        Assert.Contains(sources, s => s.Played.Contains("30General_Kettei") && s.volume == 0.4f);
        Assert.Contains(sources, s => s.loop && s.isPlaying && s.clip.name == "Other" && s.volume == 0.2f);

        sound.StopBgm();
        Assert.DoesNotContain(sources, s => s.isPlaying);
        Assert.Throws<KeyNotFoundException>(() => sound.PlaySe("NoSuchClip"));
    }
}
