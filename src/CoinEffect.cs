/*
 * Shows queued coin amounts through a pool of 20 CoinContent pop-ups, at most one every 0.2
 * seconds. AddCoinEffect only queues. Update walks the pool round-robin and fills the first idle
 * pop-up it reaches.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinEffect : MonoBehaviour
{
    public static CoinEffect main;

    [SerializeField] GameObject m_CoinObject;

    List<CoinContent> m_coinList = new List<CoinContent>();
    List<int> m_CoinWaitList = new List<int>();

    int m_CountNumber = 0;
    float m_WaitTimer = 0f;

    void Awake()
    {
        main = this;
    }

    void Start()
    {
        Init();
    }

    void Update()
    {
        if (m_CoinWaitList.Count <= 0)
        {
            return;
        }
        // The timer runs only while amounts are waiting, so the first amount after an idle spell
        // also waits 0.2 seconds.
        if (m_WaitTimer < 0.2f)
        {
            m_WaitTimer += Time.deltaTime;
            return;
        }

        if (m_coinList[m_CountNumber].CanPlay() == false)
        {
            m_coinList[m_CountNumber].SetCoin(m_CoinWaitList[0]);
            m_CoinWaitList.RemoveAt(0);
            m_WaitTimer = 0;
        }

        // Advances even when the slot is busy, so the next frame tries the following pop-up.
        m_CountNumber++;

        // Wraps at the list end, so every pooled pop-up is used in turn.
        if (m_CountNumber >= m_coinList.Count)
        {
            m_CountNumber = 0;
        }


    }

    void Init()
    {
        for (int i = 0; i < 20; i++)
        {
            GameObject coin = Instantiate(m_CoinObject, this.transform.position, Quaternion.identity);
            coin.transform.SetParent(this.transform);
            coin.transform.localScale = Vector3.one;
            coin.transform.localPosition = Vector3.zero;
            m_coinList.Add(coin.GetComponent<CoinContent>());
        }


    }

    
    public void AddCoinEffect(int _count)
    {
        m_CoinWaitList.Add(_count);
    }

}
