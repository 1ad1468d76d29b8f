/*
 * Shows one boost item as a button and sends it to either of two windows when picked. SetBoostNode
 * fills the fields, the name label, the charge text and the button state. SetItemBase then passes
 * the stored values to ItemWindow.main, and SetFrickBase passes them to FrickWindow.main.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostNode : MonoBehaviour
{
    public string m_BoostPass;
    public string m_BoostName;
    public float m_BoostPower;

    public float m_BoostDurabirity;
    public float m_BoostEndurance;

    //UIテキストの取得
    public Text m_NameTexts;
    public Text m_EnduranceText;

    /// <summary>
    /// Whether the item is in use is looked up with GetPullOutItem for this pass.
    /// </summary>
    public void SetBoostNode(string _pass, string _name, float _power, float _durabirity, float _endurance)
    {
        this.m_BoostPass = _pass;
        this.m_BoostName = _name;
        this.m_BoostPower = _power;

        this.m_BoostDurabirity = _durabirity;
        this.m_BoostEndurance = _endurance;

        //UIに反映
        this.m_NameTexts.text = this.m_BoostName;

        //現在の装備と被っていないか確認
        if (ItemCore.Instance.GetPullOutItem(_pass).used != string.Empty)
        {
            // A non-empty used field means the item is already assigned, so the button is
            // disabled.
            this.GetComponent<Button>().interactable = false;
        }
        else
        {
            this.GetComponent<Button>().interactable = true;
        }


        //エネルギー残量を計算する
        if (m_BoostEndurance != 0)
        {
            // Float division: endurance 45 of durability 60 gives 0.75 * 100, shown as 75%.
            this.m_EnduranceText.text = (float)(this.m_BoostEndurance / this.m_BoostDurabirity) * 100 + "%";
        }
        else
        {
            // Zero endurance overrides the state set above and always disables the button.
            this.m_EnduranceText.text = "故障";
            this.GetComponent<Button>().interactable = false;
        }
    }

    //ロッド用
    public void SetItemBase()
    {
        // Both handlers pass endurance rather than durability and call EndView on their own window
        // after handing the item over.
        ItemWindow.main.SetBoost(m_BoostPass, m_BoostName, this.m_BoostPower, this.m_BoostEndurance);
        ItemWindow.main.EndView();
    }

    //露店用
    public void SetFrickBase()
    {
        FrickWindow.main.SetBoostItem(m_BoostPass, m_BoostName, this.m_BoostPower, this.m_BoostEndurance);
        FrickWindow.main.EndView();
    }
}
