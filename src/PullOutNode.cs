/*
 * Shows one pull-out item with its icon and count, and hands it to ItemWindow.main when picked.
 * SetPullOutNode fills the fields, sprite and name, but sets no button state or charge text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PullOutNode : MonoBehaviour
{
    //アイテム名
    public string m_PullOutPass;
    public string m_PullOutName;
    public float m_PullOutPower;

    public float m_PullOutDurabirity;
    public float m_PullOutEndurance;

    //UIテキストの取得
    public Text m_NameTexts;
    public Text m_EnduranceText;

    //放ち機能
    public Image  m_ItemImage;
    public Text m_ItemCountText;

    //保持数を設定
    public void SetCount(int _Count)
    {
        // 5 becomes ×5.
        m_ItemCountText.text = "×" + _Count.ToString();
    }

    //アイテムの能力を合わせる
    public void SetPullOutNode(string _pass, string _name, float _power, float _durabirity, float _endurance, Sprite _s)
    {
        this.m_PullOutPass = _pass;
        this.m_PullOutName = _name;
        this.m_PullOutPower = _power;

        this.m_PullOutDurabirity = _durabirity;
        this.m_PullOutEndurance = _endurance;
        this.m_ItemImage.sprite = _s;

        //UIに反映
        this.m_NameTexts.text = this.m_PullOutName;

    }

    //装備する
    public void SetItemBase()
    {
        // Passes endurance rather than durability, and calls no EndView here.
        ItemWindow.main.SetPullOut(m_PullOutPass, m_PullOutName, this.m_PullOutPower, this.m_PullOutEndurance);
    }
}
