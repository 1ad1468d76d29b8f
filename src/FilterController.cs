/*
 * Declares a component with a material field and two gradient color property names, and a type
 * holding top and bottom colors.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FilterController : MonoBehaviour
{
    private Material m_mat;
    private const string TOP_COLOR = "_GraStartColor";
    private const string BOTTOM_COLOR = "_GraEndColor";
}

public class FilterParameter
{
    [SerializeField]
    private Color m_topColor;
    [SerializeField]
    private Color m_bottomColor;
}
