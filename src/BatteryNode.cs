/*
 * Shows one battery as a button in a selection list and hands it to the item window when picked.
 * SetBatteryNode must run first: it fills the fields, the name label, the charge text and the
 * button state, and SetItemBase later reads those fields to equip the battery through
 * ItemWindow.main.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatteryNode : MonoBehaviour
{
    //バッテリ名
    public string m_BatteryPass;
    public string m_BatteryName;
    public float m_BatteryPower;

    /// <summary>
    /// Capacity; the charge text shows m_BatteryEndurance as a percentage of this value.
    /// </summary>
    public float m_BatteryDurabirity;
    public float m_BatteryEndurance;

    //UIテキストの取得
    public Text m_NameTexts;
    public Text m_EnduranceText;

    //バッテリの能力を合わせる
    public void SetBatteryNode(string _pass, string _name,  int _power, int _durabirity, int _endurance)
    {
        this.m_BatteryPass = _pass;
        this.m_BatteryName = _name;
        this.m_BatteryPower = _power;

        this.m_BatteryDurabirity = _durabirity;
        this.m_BatteryEndurance = _endurance;

        //UIに反映
        this.m_NameTexts.text = this.m_BatteryName;

        //現在の装備と被っていないか確認
        if(ItemCore.Instance.GetBatteryItem(_pass).used != string.Empty)
        {
            // Disabled while the item record's used field is not empty, so a battery already in
            // use cannot be picked again.
            this.GetComponent<Button>().interactable = false;
        }
        else
        {
            this.GetComponent<Button>().interactable = true;
        }

        //エネルギー残量を計算する
        if(m_BatteryEndurance != 0)
        {
            // Both fields are float, so this is float division: endurance 30 of durability 120
            // gives 0.25 * 100, shown as 25%.
            this.m_EnduranceText.text = (float)(this.m_BatteryEndurance / this.m_BatteryDurabirity) * 100 + "%";
        }
        else
        {
            // Runs after the used check and overrides it, so a battery with zero endurance stays
            // disabled even when unused.
            this.m_EnduranceText.text = "故障";
            this.GetComponent<Button>().interactable = false;
        }

    }

    //装備する
    public void SetItemBase()
    {
        // Passes the current endurance, not the durability, then calls EndView on the same window.
        ItemWindow.main.SetBattery(m_BatteryPass, m_BatteryName, this.m_BatteryPower, this.m_BatteryEndurance);
        ItemWindow.main.EndView();
    }
}
