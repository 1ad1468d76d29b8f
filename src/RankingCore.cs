/*
 * Builds m_RankClass from ranking rows fetched through NCMBCore, with one RankingClass per row
 * made from its NAME, FETCH_NAME and DIVIDE_SCORE fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingCore : SingletonMonoBehaviour<RankingCore>
{
  [System.Serializable]
  public class RankingClass
  {
    public string rankName;
    public string rankFetchName;
    public int rankDivideScore;
    public RankingClass(string _name,string _fetch,int _divide)
    {
      rankName = _name;
      rankFetchName = _fetch;
      rankDivideScore = _divide;
    }
  }

  public List<RankingClass> m_RankClass = new List<RankingClass>();
  protected override void Init()
  {
    
  }
  void Start()
  {
    // Registers SetRankClass as the callback for this request, so the list fills only once the
    // rows are in m_ncmbObj.
    NCMBCore.Instance.AddGetData("RANKING", "DIVIDE_SCORE", 3, SetRankClass);
  }

  /// <summary>
  /// Appends without clearing, so each call adds every row again; DIVIDE_SCORE must convert to int
  /// or Convert.ToInt32 throws.
  /// </summary>
  private void SetRankClass()
  {
    for (int i = 0; i < NCMBCore.Instance.m_ncmbObj.Count; i++)
    {
      m_RankClass.Add(new RankingClass(
        System.Convert.ToString(NCMBCore.Instance.m_ncmbObj[i]["NAME"]),
        System.Convert.ToString(NCMBCore.Instance.m_ncmbObj[i]["FETCH_NAME"]),
        System.Convert.ToInt32(NCMBCore.Instance.m_ncmbObj[i]["DIVIDE_SCORE"])));
    }
  }
}
