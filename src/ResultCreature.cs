/*
 * Holds one result icon and replaces its shown sprite whenever ChangeImage is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCreature : MonoBehaviour
{
    [SerializeField] private Image m_CreatureImage;
    
    /// <summary>
    /// アイコンを更新する
    /// </summary>
    /// <param name="_s"></param>
    public void ChangeImage(Sprite _s)
    {
        m_CreatureImage.sprite = _s;
    }
}
