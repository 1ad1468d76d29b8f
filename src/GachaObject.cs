using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ガチャオブジェクト
/// </summary>
public class GachaObject : MonoBehaviour
{
    /// <summary>
    /// 動かしてるか
    /// </summary>
    private bool m_ImpactSwitch;

    /// <summary>
    /// なんか初期化
    /// </summary>
    [SerializeField]
    private bool m_IsInit;

    /// <summary>
    /// 初期位置
    /// </summary>
    private Vector3 m_Initposition;

    /// <summary>
    /// 初期角度
    /// </summary>
    private Quaternion m_InitRotation;

    /// <summary>
    /// スプライトレンダー
    /// </summary>
    private SpriteRenderer m_Sp;

    /// <summary>
    /// ガチャのカプセル
    /// </summary>
    [SerializeField]
    private List<Sprite> m_GachaSprites = new List<Sprite>();

    // Use this for initialization
    private void Awake ()
    {
        // The sprite renderer is cached once here because ChangeSprite swaps its sprite on every
        // rarity or box change.
        m_Sp = GetComponent <SpriteRenderer>();
	}

    private void Start()
    {
        // Every object records its placed position and rotation, which stopping the shake restores.
        m_Initposition = transform.position;
        m_InitRotation = transform.rotation;
    }

    // Update is called once per frame
    void Update ()
    {
        // The object stays still until ChangeImpactSwitch(true) turns shaking on.
        if(!m_ImpactSwitch)
        {
            return;
        }

        RandomShake();
	}

    /// <summary>
    /// ランダムな振動
    /// </summary>
    private void RandomShake()
    {
        // Each axis gets an offset of up to 0.05 units per frame, drawn afresh every frame.
        var x = Random.Range(-0.05f, 0.05f);
        var y = Random.Range(-0.05f, 0.05f);

        //ガチャ本体
        if (!m_IsInit)
        {
            // Offsets pile up on the current position, so an unflagged body drifts for as long as
            // the shake lasts.
            transform.position = transform.position + new Vector3(x, y, 0);
        }
        else
        {
            // Flagged capsules jitter around their home point within a third of the range, about
            // ±0.0167 units, and never drift.
            transform.position = m_Initposition + new Vector3(x / 3, y / 3, 0);
        }

        if(!m_IsInit)
        {
            // Only the unflagged body rotates, by the x offset read as degrees.
            transform.Rotate(0, 0, x);
        }
    }

    /// <summary>
    /// ガチャのスイッチ切り替え
    /// </summary>
    /// <param name="_b"></param>
    public void ChangeImpactSwitch(bool _b)
    {
        m_ImpactSwitch = _b;

        if(!m_ImpactSwitch)
        {
            // Stopping snaps the object back to its placed position and undoes the body's rotation.
            transform.position = m_Initposition;
            transform.rotation = m_InitRotation;
        }
    }

    /// <summary>
    /// ガチャ切り替え
    /// </summary>
    /// <param name="_number"></param>
    public void ChangeSprite (int _number)
    {
        // _number must be a valid index into m_GachaSprites.
        m_Sp.sprite = m_GachaSprites[_number];
    }
}
