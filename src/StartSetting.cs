/*
 * Title screen controller. TransitionLoadScene moves to the AssetLoad scene only once the policy
 * has been accepted and no mandatory update is pending; KiyakuYes records that acceptance. The
 * other methods play title audio, open the terms window, clear the AssetBundle cache and show a
 * fish on the title screen.
 */
using UnityEngine;
public class StartSetting : MonoBehaviour
{
    [SerializeField] private FishDataInfo m_FDI = null;
    [SerializeField] private UtilWindowAnim m_KiyakuComfirmAnim = null;


    public void TransitionLoadScene()
    {
        // Checked first: until KiyakuYes has called SetPolycy, each press only reopens the terms
        // window and never reaches the update check.
        if(!PolycyCheck())
        {
            PopUpKiyaku();
            return;
        }

        // A pending mandatory update stops the transition and is handed to
        // UpdateInfoCore.MustUpdate instead.
        if(SingletonMonoBehaviour<UpdateInfoCore>.Instance.m_MustUpdate)
        {
            SingletonMonoBehaviour<UpdateInfoCore>.Instance.MustUpdate();
            return;
        }

        // スタート効果音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("1Title_GameStart");

        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.AssetLoad);
    }

    /// <summary>
    /// アセットバンドルに保存されているデータを全て削除する
    /// </summary>
    public void AssetClean()
    {
        Debug.Log("アセットバンドルのデータを全て削除します");
        // Clears Unity's cache of downloaded AssetBundles; the bytes still occupied are then
        // logged.
        Caching.CleanCache();
        Debug.Log(Caching.spaceOccupied);
    }

    public void CheckPushComfirm()
    {
    }

    private bool PolycyCheck()
    {
        return SingletonMonoBehaviour<PlayerCore>.Instance.GetPolycy();
    }

    public void PopUpKiyaku()
    {
        m_KiyakuComfirmAnim.OpenWindow();
    }

    // タイトル効果音再生
    public void TitleStart()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm("Opening");

        // 間抜けたボイス
        SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlaySe("61");
    }

    // 規約の決定ボタン効果音再生
    public void KiyakuYes()
    {
        // Only records acceptance; TransitionLoadScene has to be triggered again to leave the
        // title.
        SingletonMonoBehaviour<PlayerCore>.Instance.SetPolycy();

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("30General_Kettei");
    }

    private void Start()
    {
        FishDisplayManager.Instance.LoadData(m_FDI);
        // Places the fish slightly left of the origin before making it visible.
        FishDisplayManager.Instance.FishPosition(new Vector3(-0.1f, 0.0f, 0f));
        FishDisplayManager.Instance.SetActive(true);
    }
}
