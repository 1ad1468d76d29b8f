/*
 * Sells fish points for diamonds in two steps. The public overload checks the diamond balance for
 * an offer index and opens a confirm window. The private overload is that window's confirm
 * callback and makes the exchange from the offer saved in between.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class FishPointShop : MonoBehaviour
{
    private int pickPrice;
    private int pickpoint;
    public List<int> m_FishPoint = new List<int>();
    /// <summary>
    /// Parallel to m_FishPoint: entry i is the diamond cost of offer i, so both lists need the same
    /// length or indexing throws.
    /// </summary>
    public List<int> m_DiaPrice = new List<int>();

    public void BuyFishPoint(int _num)
    {
        if (SingletonMonoBehaviour<PlayerCore>.Instance.GetDiamond() < m_DiaPrice[_num])
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("ダイヤが足りません");
        }
        else
        {
            // Saved in fields because the confirm callback takes no arguments and reads them when
            // it runs.
            pickPrice = m_DiaPrice[_num];
            pickpoint = m_FishPoint[_num];

            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("ダイヤ" + m_DiaPrice[_num] +
                "個消費して\n" + "フィッシュポイント" + m_FishPoint[_num] + "\n購入しますか？", BuyFishPoint, null);
        }
    }

    void BuyFishPoint()
    {
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("購入が完了しました");
        SingletonMonoBehaviour<PlayerCore>.Instance.ReduceDiamond(-pickPrice);
        SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(pickpoint);
    }
}
