/*
 * Public hooks for the result screen: a title sound, starting the creature roll call in
 * ResultCreatureParent, setting the board animation's IsPlay flag, and starting ResultManager's
 * rank count with an action log entry.
 */
using UnityEngine;

public class ResultObject : MonoBehaviour
{
    [SerializeField]private ResultPerformance m_Performance;
    [SerializeField] private ResultCreatureParent m_ResultCreatureParent;
    private Animator m_anim;

    private void Awake()
    {
        m_anim = GetComponent<Animator>();
    }

    public void TitleSE()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("ResultTitle");
    }

    public void StartPerformance()
    {
        m_ResultCreatureParent.CreateAllCreatures();
    }

    public void StartBoard()
    {
        m_anim.SetBool("IsPlay", true);
    }

    public void StartRankCount()
    {
        ResultManager.main.StartRankAnimation();
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction("FrickResultBoard");
    }
}
