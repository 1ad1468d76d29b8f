/*
 * Covers four small services through the host: the ending's jump to Result, the title's start-up
 * work, AESCryption round trips, and the nend banner shown by pop-ups and hidden by scene loads.
 * Results are read from log lines, static settings and the active scene.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary> The ending, the start-up notification clear, the AES helper and the ad banner. </summary>
public class ServicesTests : GameTest
{
    [Fact]
    public void TheEndingGoesOnToTheResult()
    {
        if (!Engine.HasScene("Result")) { Engine.RegisterScene("Result", () => { }); }
        var host = Open("Ending");
        host.Execute("call EndingManager NextScene");
        host.Execute("tick 0.5");
        Assert.Equal("Result", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheTitleClearsPendingNotificationsAndCapsTheFrameRate()
    {
        // Set to -1 first, so the 60 seen afterwards can only come from the launch.
        Application.targetFrameRate = -1;
        Assert.Contains("[LocalNotification] ClearNotifications", Logged(() => Launch()));
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void BytesRoundTripThroughTheConfiguredKeyAndOtherBytesAreRefused()
    {
        var plain = Encoding.UTF8.GetBytes("ソラメダカを救出");
        var cipher = AESCryption.Encryption(plain);
        // The string is 8 characters of 3 UTF-8 bytes each, 24 in all, and the cipher is 32 bytes.
        // Encrypting it again gives the same bytes.
        Assert.Equal(32, cipher.Length);
        Assert.Equal(plain, AESCryption.Decryption(cipher));
        Assert.Equal(cipher, AESCryption.Encryption(plain));
        cipher[31] ^= 1;
        // Flipping one bit in the last byte is expected to make decryption throw a
        // CryptographicException.
        Assert.ThrowsAny<CryptographicException>(() => AESCryption.Decryption(cipher));
    }

    [Fact]
    public void APopUpShowsTheSceneBannerAndEachSceneLoadHidesIt()
    {
        var host = Launch();
        // Opening a system window shows the title scene's banner.
        Assert.Contains("[nend] Show banner NendAdBanner", Logged(() => UiCore.Instance.SystemWindow("ok")));
        host.Execute("call NormalPopUpWindow PushYes");
        // The banner found in the title is gone with it; the next scene's own banner is found.
        Assert.Contains("[nend] Hide banner NendAdBanner", Logged(() => host.Execute("scene Ending")));
        // ShowAdBanner finds and shows the Ending scene's own banner.
        Assert.Contains("[nend] Show banner NendAdBanner", Logged(() => host.Execute("call UiCore ShowAdBanner")));
    }
}
