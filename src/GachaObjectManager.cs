/*
 * Drives the gacha display: collects the capsules under this object and the serialized box
 * objects, switches their sprites between the normal and gold look, and turns shaking on or off
 * for all of them at once. Awake publishes the instance in a static field, and Start builds the
 * lists and applies the normal capsule layout, so the sprite and shake calls rely on Start having
 * run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ガチャオブジェクトマネージャー
/// </summary>
public class GachaObjectManager : MonoBehaviour
{
    /// <summary>
    /// シングルトン
    /// </summary>
    public static GachaObjectManager main;

    /// <summary>
    /// ガチャのリスト
    /// </summary>
    [SerializeField]
    private List<GachaObject> m_GachaBoxs = new List<GachaObject>();

    /// <summary>
    /// ガチャカプセルのリスト
    /// </summary>
    private List<GachaObject> m_GachaCapsules =   new List<GachaObject>();

    /// <summary>
    /// ガチャオブジェクトのリスト
    /// </summary>
    private List<GachaObject> m_GachaObjects = new List<GachaObject>();
    
    // Use this for initialization
    void Awake ()
    {
        main = this;
	}

    // Use this for initialization
    void Start ()
    {
        //カプセルの取得
        foreach(Transform _tra in transform)
        {
            // Each direct child is treated as a capsule and also joins the full list that the
            // shake switch iterates.
            m_GachaObjects.Add(_tra.GetComponent<GachaObject>());
            m_GachaCapsules.Add(_tra.GetComponent<GachaObject>());
        }

        //ガチャ本体の取得
        foreach (var _g in m_GachaBoxs)
        {
            // Boxes go only into the shake list, so the capsule sprite layouts never touch them.
            m_GachaObjects.Add(_g);
        }

        ChangeGachaNormal();
    }

    /// <summary>
    /// ガチャプレイ切り替え
    /// </summary>
    /// <param name="_b"></param>
    public void GachaShageSwitch(bool _b)
    {
        //アニメーションの切り替え
        if (_b) SingletonMonoBehaviour<SoundVoiceManager>.Instance.PlayBgm("38Gacha_Shaking");
        else
        {
            // Stopping the shake ends the shaking music and plays the lever sound instead.
            SingletonMonoBehaviour<SoundVoiceManager>.Instance.StopBgm();
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("39Gacha_Lever");
        } 

        foreach ( var _a in m_GachaObjects)
        {
            // Turning the shake off also makes each object return to its recorded position and
            // rotation.
            _a.ChangeImpactSwitch(_b);
        }
    }

    /// <summary>
    /// 通常ガチャ
    /// </summary>
    public void ChangeNormal()
    {
        ChangeGachaBox(0);
        ChangeGachaNormal();
    }

    /// <summary>
    /// ゴールデンガチャ
    /// </summary>
    public void ChangeGold()
    {
        ChangeGachaBox(1);
        ChangeGachaGold();
    }

    /// <summary>
    /// ガチャBOX切り替え
    /// </summary>
    /// <param name="_number"></param>
    private void ChangeGachaBox(int _number)
    {
        for(int i = 0; i < m_GachaBoxs.Count; i++)
        {
            m_GachaBoxs[i].ChangeSprite(_number);
        }
    }

    /// <summary>
    /// 通常ガチャの切り替え
    /// </summary>
    private void ChangeGachaNormal()
    {
        int _count = 0;
        for (int i = 0; i < m_GachaCapsules.Count; i++)
        {
            
            // The capsule index sets the sprite: index 0 gets sprite 3, indexes 1 to 10 get sprite
            // 0, 11 to 16 get sprite 1 and 17 to 19 get sprite 2, while from 20 on the sprite is
            // left as it was, e.g. with 22 capsules the last two keep their earlier sprite.
            if(i == 0)
            {
                //初期位置
                m_GachaCapsules[i].ChangeSprite(3);
            }
            else if(i > 0 && i <= 10)
            {
                //レア度１
                m_GachaCapsules[i].ChangeSprite(0);
            }
            else if (i > 10 && i <= 16)
            {
                //レア度２
                m_GachaCapsules[i].ChangeSprite(1);
            }
            else if (i > 16 && i < 20)
            {
                //レア度３
                m_GachaCapsules[i].ChangeSprite(2);
            }
            else
            {
                ///表示なし
            }
        }
    }

    /// <summary>
    /// ゴールデンガチャBOX切り替え
    /// </summary>
    private void ChangeGachaGold()
    {
        // Gold mode gives every capsule sprite 3, with no index ranges.
        for (int i = 0; i < m_GachaCapsules.Count; i++)
        {
            //レア度4
            m_GachaCapsules[i].ChangeSprite(3);
        }
    }
}
