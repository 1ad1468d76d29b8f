/*
 * One pooled coin pop-up: SetCoin shows "+amount" at a fixed spot and triggers its animation, and
 * EndAnim hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinContent : MonoBehaviour
{
    [SerializeField] Text m_CoinText;

    Animator m_Anim;

    bool m_IsPlay;

    void Awake()
    {
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Returns true while the pop-up is showing, which CoinEffect reads as busy.
    /// </summary>
    public bool CanPlay()
    {
        return m_IsPlay;
    }

    public void SetCoin(int _count)
    {
        transform.position = new Vector3(0f, -4f, 0f);
        m_CoinText.text = "+" + _count;
        m_Anim.SetTrigger("IsPlay");
        m_IsPlay = true;
    }

    public void EndAnim()
    {
        m_IsPlay = false;
        transform.position = new Vector3(0f, -10f, 0f);
    }
}
