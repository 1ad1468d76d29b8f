using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The album (scene Album): six pond slots a page, each showing that pond's latest photo; a slot
    /// opens the pick-up view that pages through the pond's photos, deletes one or shares it.
    /// </summary>
    static void Album()
    {
        Cores();
        MainCamera();
        var canvas = Build.Add<Canvas>("UICanvas").transform;
        var diary = Build.Add<Diary>("Diary", canvas);
        // The four arrays share one index: slot i holds images[i], comments[i] and dates[i], and
        // its button opens the pick-up view for pond i.
        var slots = new GameObject[6];
        var images = new RawImage[6];
        var comments = new Text[6];
        var dates = new Text[6];
        for (int i = 0; i < 6; i++)
        {
            // The lambda captures n, a fresh copy on each pass; capturing i would give every slot
            // button the loop's final value, 6.
            int n = i;
            slots[i] = Build.Button("Album" + i, diary.transform, () => diary.PickUpCanvas(n)).gameObject;
            images[i] = Build.Add<RawImage>("Image", slots[i].transform);
            comments[i] = Build.Text("Comment", slots[i].transform);
            dates[i] = Build.Text("Date", slots[i].transform);
        }
        var pick = Build.Go("PickUp", canvas);
        // The arguments alternate a Diary field name and its value; slots, images, comments and
        // dates go in whole, so their order is the page's slot order.
        Build.Set(diary, "m_DefaultImage", new Texture2D(1, 1) { name = "NoPhoto" }, "m_AlbumObjects", slots, "m_SetImages", images, "m_Comment", comments, "m_DateTime", dates,
            "m_PickUpObject", pick, "m_PickUpImage", Build.Add<RawImage>("PickUpImage", pick.transform), "m_PickComment", Build.Text("PickComment", pick.transform),
            "m_PickDateTime", Build.Text("PickDateTime", pick.transform), "m_PickPage", Build.Text("PickPage", pick.transform),
            "m_NextButton", Build.Button("NextPicture", pick.transform, diary.NextPicture).gameObject,
            "m_PrevButton", Build.Button("PrevPicture", pick.transform, diary.PrevPicture).gameObject);
        Build.Button("Delete", pick.transform, diary.DestroyPopUp);
        Build.Button("Share", pick.transform, diary.SNSButton);
        Build.Button("Close", pick.transform, diary.ClosePickUp);
        // The pick-up view is built with all its children and buttons first and hidden last, so
        // the album opens on the slot grid.
        pick.SetActive(false);
        Build.Fill(diary);
        Build.Button("NextPage", canvas, diary.NextAlbumImage);
        Build.Button("PrevPage", canvas, diary.PreviousAlbumImage);
    }
}
