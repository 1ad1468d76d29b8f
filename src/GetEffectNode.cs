/*
 * One pooled "get" pop-up: UpdateFishInfo fills in the sprite and name and starts its animation,
 * or restarts it from the beginning if it is already playing. EndAnim stops it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetEffectNode : MonoBehaviour
{
    [SerializeField] Image m_FishImage;
    [SerializeField] Text m_FishName;
    [SerializeField] Sprite m_DefalutSprite;

    Animator m_Anim;


    void Awake()
    {
        m_Anim = GetComponent<Animator>();
    }

    public void UpdateFishInfo(Sprite _s,string _name)
    {
        m_FishImage.sprite = _s;
        // A null sprite falls back to the default image.
        if (_s ==null)
        {
            m_FishImage.sprite = m_DefalutSprite;
        }
        m_FishName.text = _name;
        if (m_Anim.GetBool("IsPlay") == false)
        {
            m_Anim.SetBool("IsPlay", true);
        }
        else
        {
            AnimatorStateInfo asi = m_Anim.GetCurrentAnimatorStateInfo(0);
            m_Anim.Play(asi.nameHash, 0, 0f);

        }
    }

    public void EndAnim()
    {
        m_Anim.SetBool("IsPlay", false);
    }
}
