/*
 * Shows one capture item with its icon, count and remaining charge, and hands it to
 * FrickWindow.main when picked. SetCaptureNode and SetCount fill the display, and SetItemBase
 * sends the stored values, including the capture type, on to that window.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaptureNode : MonoBehaviour
{
    //キャプチャー名
    public string m_CapturePass;
    public string m_CaptureName;
    public int m_CapturePower;

    public int m_CaptureDurabirity;
    public int m_CaptureEndurance;

    //捕獲のタイプ
    public CaptureItem.CaptureType m_CaptureType;

    //UIテキストの取得
    public Text m_NameTexts;
    public Text m_EnduranceText;

    //放ち機能
    public Image m_ItemImage;
    public Text m_ItemCountText;

    //保持数を設定
    public void SetCount(int _Count)
    {
        // Shows the held count with a × prefix, so 3 becomes ×3.
        m_ItemCountText.text = "×" + _Count.ToString();
    }

    //キャプチャーの能力を合わせる
    public void SetCaptureNode(string _pass, string _name, int _power, int _durabirity, int _endurance, CaptureItem.CaptureType _type, Sprite _s)
    {
        this.m_CapturePass = _pass;
        this.m_CaptureName = _name;
        this.m_CapturePower = _power;

        this.m_CaptureDurabirity = _durabirity;
        // These are ints; the percentage text casts endurance to float before dividing, so 3 of 4
        // gives 75% instead of 0%. No branch here disables the button.
        this.m_CaptureEndurance = _endurance;
        this.m_CaptureType = _type;
        this.m_ItemImage.sprite = _s;

        //UIに反映
        this.m_NameTexts.text = this.m_CaptureName;

        //エネルギー残量を計算する
        this.m_EnduranceText.text = (float)this.m_CaptureEndurance / this.m_CaptureDurabirity * 100 + "%";

    }

    //装備する
    public void SetItemBase()
    {
        // Sends endurance and capture type, then calls EndView on the same window.
        FrickWindow.main.SetCaptureItem(m_CapturePass, m_CaptureName, this.m_CapturePower, this.m_CaptureEndurance, this.m_CaptureType);
        FrickWindow.main.EndView();
    }
}
