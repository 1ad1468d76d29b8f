/*
 * Shows or hides this cloud and swaps the sprite on its UI Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloudLoopController : MonoBehaviour {

    private Image m_image;

    /// <summary>
    /// マテリアル書き換え用
    /// </summary>
    private Material m_mat;

    private void Awake()
    {
        m_image = GetComponent<Image>();
        m_mat = m_image.material;
    }

    public void DataSet(bool _use , Sprite _cloud)
    {
        gameObject.SetActive(_use);

        // DataSet can run before Awake when the object starts inactive, so the Image is fetched
        // here if it is still missing.
        if(m_image == null)
        {
            m_image = GetComponent<Image>();
        }

        m_image.sprite = _cloud;
    }


}
