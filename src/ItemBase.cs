/*
 * Fills one item panel for a pond, with a pond name, battery slots, a pull-out row and a boost
 * row, each a group of UI texts. SetPondInfomation must run before SetPullOutBase or
 * UpdatePulOutInfo, because both divide the pond's water amount by the pull-out power times
 * ItemWindow.main's boost magnification. That result is shown as a time, alongside a rounded
 * per-second figure. SetPullOutBase also keeps that figure in m_Power, which UpdateBoostInfo shows
 * next to its double. ClearBase blanks the texts so the panel can be filled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBase : MonoBehaviour
{
    public Text m_PondName;
    public ItemInfomation[] m_Battery;
    public ItemInfomation m_PullOut;
    public ItemInfomation m_Boost;

    /// <summary>
    /// Index into m_Battery that SetBatteryBase writes to; it must stay below m_Battery.Length.
    /// </summary>
    public int m_SelectBattery = 0;

    [SerializeField] private GameObject m_SecondBatteryObject;
    [SerializeField] private GameObject m_BoostObject;
    [SerializeField] private GameObject m_AddButtonObject;

    [SerializeField] private RectTransform m_ComfirmButton;

    [SerializeField] private Text m_BoostBefore;
    [SerializeField] private Text m_BoostAfter;
    private int m_Power = 0;

    private bool m_IsAddItem = false;
    private float m_PullOutPower = 0f;
    private Pond m_Pond;

    [System.Serializable]
    public struct ItemInfomation
    {
        public Image image;
        public Text name;
        public Text power;
        public Text endurance;
    }

    /// <summary>
    /// true shows the second battery and boost rows, hides the add button and moves the confirm
    /// button to y -175; false moves it back to y -100.
    /// </summary>
    private void SwitchAddItems(bool _switch)
    {
        m_SecondBatteryObject.SetActive(_switch);
        m_BoostObject.SetActive(_switch);
        m_AddButtonObject.SetActive(!_switch);

        if(_switch == true)
        {
            m_ComfirmButton.localPosition = new Vector3(0, -175, 0);
        }
        else
        {
            m_ComfirmButton.localPosition = new Vector3(0, -100, 0);
        }
    }

    public void AddSwitch()
    {
        m_IsAddItem = true;
    }

    /// <summary>
    /// m_Pond, m_Power and the images are left as they are, so UpdateBoostInfo still shows the
    /// figure from the last SetPullOutBase.
    /// </summary>
    public void ClearBase()
    {
        m_PondName.text = "None";
        m_PullOutPower = 0f;
        m_IsAddItem = false;

        for (int i = 0; i < m_Battery.Length; i++)
        {
            m_Battery[i].name.text = string.Empty;
            m_Battery[i].power.text = string.Empty;
            m_Battery[i].endurance.text = string.Empty;
        }
        m_PullOutPower = 0f;
        m_PullOut.name.text = string.Empty;
        m_PullOut.power.text = string.Empty;
        m_PullOut.endurance.text = string.Empty;

        m_Boost.name.text = string.Empty;
        m_Boost.power.text = string.Empty;
        m_Boost.endurance.text = string.Empty;
    }

    /// <summary>
    /// 時間(時)
    /// </summary>
    private int GetHour(int _sec)
    {
        return _sec / 3600;
    }

    /// <summary>
    /// 時間(分)
    /// </summary>
    private int GetMinute(int _sec)
    {
        return (_sec % 3600) / 60;
    }


    /// <summary>
    /// 時間(秒)
    /// </summary>
    private int GetSeconds(int _sec)
    {
        return _sec % 60;
    }

    /// <summary>
    /// Units above the largest nonzero one are dropped, and minutes and seconds are padded to two
    /// digits: 3725 gives 1時間02分05秒, 125 gives 02分05秒, 45 gives 45秒.
    /// </summary>
    private string GetPondAmountTime(int atTime)
    {
        string time = string.Empty;

        // 1時間越えてる時間をセットした時
        if (atTime >= 3600)
        {
            time = GetHour(atTime) + "時間" + GetMinute(atTime).ToString().PadLeft(2, '0') + "分" + GetSeconds(atTime).ToString().PadLeft(2, '0') + "秒";
        }
        else if (atTime < 3600 && atTime >= 60)
        {
            time = GetMinute(atTime).ToString().PadLeft(2, '0') + "分" + GetSeconds(atTime).ToString().PadLeft(2, '0') + "秒";
        }
        else
        {
            time = GetSeconds(atTime).ToString().PadLeft(2, '0') + "秒";
        }

        return time;
    }

    public void SetBatteryBase(string _name,float _power,float _endurance)
    {
        m_Battery[m_SelectBattery].name.text = _name;
        m_Battery[m_SelectBattery].power.text = _power.ToString();
        m_Battery[m_SelectBattery].endurance.text = _endurance.ToString();
    }

    public void SetPullOutBase(string _name, float _power, float _endurance)
    {
        m_PullOut.name.text = _name;
        m_PullOutPower = _power;

        // 時間を表記
        int amountSeconds = Mathf.CeilToInt((m_Pond.GetAmountWater() / (m_PullOutPower * ItemWindow.main.GetBoostMagnification())));
        m_PullOut.power.text = GetPondAmountTime(amountSeconds);

        // Rounded up the same way, e.g. power 2.5 with magnification 2 gives 5.
        m_Power = Mathf.CeilToInt(m_PullOutPower * ItemWindow.main.GetBoostMagnification());
        m_PullOut.endurance.text = "毎秒" + m_Power + "t";
    }


    public void SetBoostBase(string _name, float _power, float _endurance)
    {
        m_Boost.name.text = _name;
        m_Boost.power.text = _power.ToString();
        m_Boost.endurance.text = _endurance.ToString();
    }

    public void UpdateBoostInfo()
    {
        m_BoostBefore.text = m_Power + "t";
        // The after value is m_Power doubled, e.g. 5t and 10t, whatever the current magnification
        // is.
        m_BoostAfter.text = (m_Power * 2) + "t";
    }

    public void UpdatePulOutInfo()
    {
        // 時間を表記
        int amountSeconds = Mathf.CeilToInt((m_Pond.GetAmountWater() / (m_PullOutPower * ItemWindow.main.GetBoostMagnification())));
        m_PullOut.power.text = GetPondAmountTime(amountSeconds);
        m_PullOut.endurance.text = "毎秒" + Mathf.CeilToInt(m_PullOutPower * ItemWindow.main.GetBoostMagnification()) + "t";
    }

    public void SetPondInfomation(string _name,Pond _pond)
    {
        m_PondName.text = _name;
        m_Pond = _pond;
    }
}
