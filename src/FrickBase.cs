/*
 * Fills a UI panel with the chosen pond name, the capture item's name, power, endurance and net
 * type, and the boost item's stats. The boost panel and its add button are shown one at a time.
 * AddSwitch reveals the boost panel, and ClearBase resets the texts to "None" and goes back to the
 * add button.
 */
using UnityEngine.UI;
using UnityEngine;

public class FrickBase : MonoBehaviour
{
    [System.Serializable]
    public struct ItemInfomation
    {
        public Image    image;
        public Text     name;
        public Text     power;
        public Text     endurance;
        public Text     captureType;
    }

    public Text m_PondName = default;

    public ItemInfomation m_Capture = default;
    public ItemInfomation m_Boost = default;

    [SerializeField] private GameObject m_BoostObject = default;
    [SerializeField] private GameObject m_AddButton = default;

    private bool m_IsAddSwitch = default;

    /// <summary>
    /// The boost panel and the add button are never shown together.
    /// </summary>
    private void ObjectSwitch(bool _switch) 
    {
        m_BoostObject.SetActive(_switch);
        m_AddButton.SetActive(!_switch);
    }

    public void AddSwitch()
    { 
        m_IsAddSwitch = true;
        ObjectSwitch(m_IsAddSwitch);
    }

    public void ClearBase() 
    {
        // ClearBase resets only the pond name and the capture texts; the images and the boost
        // texts keep their old values.
        m_PondName.text = "None";

        m_Capture.name.text = "None";
        m_Capture.power.text = "None";
        m_Capture.endurance.text = "None";
        m_Capture.captureType.text = "None";

        m_IsAddSwitch = false;
        ObjectSwitch(m_IsAddSwitch);
    }

    public void SetCaptureBase(string _name, int _power, int _endurance, CaptureItem.CaptureType _type) 
    {
        m_Capture.name.text = _name;
        m_Capture.power.text = _power.ToString();
        m_Capture.endurance.text = _endurance.ToString();
        
        m_Capture.captureType.text = GetTypeName(_type);
    }

    private string GetTypeName(CaptureItem.CaptureType _type) 
    {
        string returnStr = string.Empty ;
        // Maps each net type to its Japanese display label; any other value gives an empty string.
        switch (_type)
        {
            case CaptureItem.CaptureType.Tap:
                returnStr = "タモ網";
                break;
            case CaptureItem.CaptureType.Drag:
                returnStr = "投網";
                break;
            case CaptureItem.CaptureType.UpDown:
                returnStr = "地引網";
                break;
        }
        return returnStr;
    }

    public void SetBoostBase(string _name, float _power, float _endurance) 
    {
        m_Boost.name.text = _name;
        // Floats use default ToString formatting.
        m_Boost.power.text = _power.ToString();
        m_Boost.endurance.text = _endurance.ToString();
    }

    public void UpdatePondInfomation() 
    {
        // Reads the pond name from PondCore each time it is called.
        m_PondName.text = SingletonMonoBehaviour<PondCore>.Instance.m_SetPondName;
    }
}
