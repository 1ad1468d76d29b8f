using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary> The album: pond slots with their latest photo, the pick-up view, deleting and sharing. </summary>
public class AlbumTests : GameTest
{
    /// <summary> Saves a photo of the pond as the pond scene does: capture, then file it under the next free number. </summary>
    static void Photo(string _pond, string _comment, DateTime _date)
    {
        DiaryCore.Instance.IsSaveImagePath(_pond);
        DiaryCore.Instance.m_SetDateTime = _date;
        DiaryCore.Instance.m_SetImagePondName = _pond;
        Application.CaptureScreenshot(DiaryCore.Instance.m_SetImagePath);
        DiaryCore.Instance.SaveDiary(_pond, _comment, DiaryCore.Instance.GetNotUseNumber(_pond));
    }

    static string Shown(string _path)
    {
        return Host.Texts().Where(t => t.StartsWith("UICanvas/Diary/" + _path + ": ")).Select(t => t.Substring(t.IndexOf(": ") + 2)).SingleOrDefault();
    }

    [Fact]
    public void TheAlbumShowsEachPondsPhotosPagesThroughThemDeletesOneAfterAskingAndSharesOne()
    {
        var host = Launch();
        // The map lists the ponds unlocked so far: はじまりの池, and けやき公園の池 that it opens.
        host.Execute("scene Map");
        Photo("はじまりの池", "一枚目", new DateTime(2024, 7, 1, 9, 0, 0));
        PlayerCore.Instance.AddPictureHolder("はじまりの池");
        Photo("はじまりの池", "二枚目", new DateTime(2024, 7, 2, 9, 0, 0));
        host.Execute("scene Album");
        Assert.Equal("二枚目", Shown("Album0/Comment"));
        Assert.Equal("けやき公園の池 / 写真がありません", Shown("Album1/Comment"));
        Assert.False(GameObject.Find("Diary").transform.Find("Album2").gameObject.activeSelf);
        host.Execute("call Diary NextAlbumImage");
        Assert.Equal("1/1", Shown("PageNumber"));

        host.Execute("call Diary PickUpCanvas 0");
        Assert.Equal(new[] { "一枚目", "1/2" }, new[] { "PickComment", "PickPage" }.Select(p => Host.Texts().Single(t => t.StartsWith("UICanvas/PickUp/" + p + ": ")).Split(new[] { ": " }, 2, StringSplitOptions.None)[1]));
        host.Execute("call Diary NextPicture");
        Assert.Contains("UICanvas/PickUp/PickComment: 二枚目", Host.Texts());
        // Paging through the photos holds no more textures than showing one does.
        var textures = Resources.FindObjectsOfTypeAll<Texture>().Length;
        foreach (var page in new[] { "PrevPicture", "NextPicture", "PrevPicture", "NextPicture" }) { host.Execute("call Diary " + page); }
        Assert.Equal(textures, Resources.FindObjectsOfTypeAll<Texture>().Length);
        Assert.False(GameObject.Find("PickUp").transform.Find("NextPicture").gameObject.activeSelf);
        Assert.Contains("image=\"" + Application.persistentDataPath + "/はじまりの池ScreenShot2.png\"", Logged(() => host.Execute("call Diary SNSButton")));

        host.Execute("call Diary DestroyPopUp");
        Assert.True(DiaryCore.Instance.CheckDiary("はじまりの池", 2));
        Assert.Contains("UiCore/SystemWindow(Clone)/Message: 本当にこの写真を削除しますか？", Host.Texts());
        host.Execute("call NormalPopUpWindow PushYes");
        Assert.False(DiaryCore.Instance.CheckDiary("はじまりの池", 2));
        Assert.True(DiaryCore.Instance.CheckDiary("はじまりの池", 1));
        Assert.Null(GameObject.Find("PickUp"));
        Assert.Equal("一枚目", Shown("Album0/Comment"));
    }
}
