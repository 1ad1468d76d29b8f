/*
 * Serializable settings for a UI Image: sprite, a JPG flag, rect data, image type, fill method,
 * origin, and fill start and end rates held to 0 to 1 by Inspector sliders.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct ImageData
{
	//‰æ‘œ‚Ìî•ñ
	public Sprite		m_sprite			    ;
    //image‚ÌJPGƒtƒ@ƒCƒ‹‚©
    public bool m_isSprite_JPG;
    //rectTransform‚ÌîŒ^ƒf[ƒ^
    public RecttransformData m_rectdata;
	public Image.Type 	m_type			        ;
	public Image.FillMethod m_fillMethod	    ;
	public Image.OriginVertical m_origin ;
    //Fill‚·‚éŠJnŠ„‡À•W
    [Range(0.0f, 1.0f)]
    public float m_fillStartRate;
    //Fill‚·‚éI—¹Š„‡À•W
    [Range(0.0f, 1.0f)]
    public float m_fillEndRate          ;
}
