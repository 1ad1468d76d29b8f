using UnityEngine;
using UnityEngine.UI;

public class MaterialController : MonoBehaviour
{

    Material m_Material;
    // Awake: Ripple.Init sets the material in the frame a pool activates it, before Start runs
    void Awake()
    {
        // Image.material may be a shared material, so these setters could affect other Images that
        // use it.
        m_Material = GetComponent<Image>().material;
    }

    public void SetFloat(string _paramName, float _value)
    {
        m_Material.SetFloat(_paramName, _value);
    }

    public void SetColor(string _paramName, Color _color)
    {
        m_Material.SetColor(_paramName, _color);
    }

    public void SetInt(string _paramName, int _value)
    {
        m_Material.SetInt(_paramName, _value);
    }

    public float GetFloat(string _paramName)
    {
        return m_Material.GetFloat(_paramName);
    }
}
