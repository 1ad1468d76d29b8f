/*
 * Gives each MonoBehaviour type T a single static instance, either found in the scene or created
 * on a new GameObject kept across scene loads. Awake destroys any other T, OnDestroy clears the
 * reference, and once the application is quitting Instance returns null.
 */
using UnityEngine;

/// <summary>
/// シングルトン継承元クラス
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    // インスタンス保持用変数
    private static volatile T instance;
    /// <summary> ロック用オブジェクト. </summary>
    private static object syncObj = new object();

    // コンストラクタを非 public にする
    // これで外部から new することが出来なくなる
    protected SingletonMonoBehaviour() { }

    /// <summary>
    /// インスタンス取得プロパティ
    /// </summary>
    public static T Instance
    {
        get
        {
            // アプリ終了中はインスタンスを生成しない
            if (applicationIsQuitting)
            {
                return null;
            }

            if (instance == null)
            {
                // Scene 上にインスタンスが存在するか？
                instance = FindObjectOfType<T>();

                // When the scene holds more than one T, the first one found is returned without
                // creating anything; Awake then removes the others.
                if (FindObjectsOfType<T>().Length > 1)
                {
                    return instance;
                }

                if (instance == null)
                {
                    // Creation only happens when the scene holds no T at all.
                    lock (syncObj)
                    {
                        // GameObject にアタッチ
                        var instanceObject = new GameObject();

                        // 名前は クラス名 + 文字列
                        instanceObject.name = typeof(T).ToString() + " (singleton)";

                        // 生成したインスタンスを保持する
                        instance = instanceObject.AddComponent<T>();

                        // 作成したインスタンスを DontDestroyOnLoad でシーン切替えによる破棄を防ぐ
                        DontDestroyOnLoad(instanceObject);
                    }
                }
            }

            // インスタンスを返す
            return instance;
        }
        // Only OnDestroy writes through this setter.
        private set
        {
            instance = value;
        }
    }

    /// <summary>
    /// Only the component that Instance resolves to runs Init and persists; any other destroys its
    /// whole GameObject.
    /// </summary>
    private void Awake()
    {
        //シーンが切り替わっても生成されたオブジェクトが残るようにする
        if (this != Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        Init();
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// 自分が保持するものではない別インスタンスがInitされることは起きない
    /// (自身が複数生成された場合は子の自身が破壊される）
    /// </summary>
    protected virtual void Init()
    {

    }

    //インスタンス生成解除用
    private static bool applicationIsQuitting = false;
    /// <summary>
    /// アプリ終了時に呼ばれる
    /// </summary>
    private void OnApplicationQuit()
    {
        // Set once; nothing shown here clears it again.
        applicationIsQuitting = true;
    }

    //インスタンス削除
    private void OnDestroy()
    {
        // Every destroyed T clears the shared reference, including a duplicate removed in Awake,
        // so the next Instance call searches the scene again.
        Instance = null;
    }
}
