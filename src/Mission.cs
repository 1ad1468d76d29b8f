/*
 * Builds the mission list: CreateMissionNode instantiates three nodes under m_MissionParent and
 * assigns missions 0, 1 and 2 from MissionCore in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class Mission : MonoBehaviour 
{
    [SerializeField]
    GameObject m_MissionNode;

    [SerializeField]
    Transform m_MissionParent;

    List<MissionNode> m_MissionNodes = new List<MissionNode>();

    public static Mission main;

    void Awake()
    {
        main = this;
    }

    /// <summary>
    /// セットされたミッションを順番にインスタンスに登録する
    /// </summary>
    public void CreateMissionNode()
    {
        // Each call appends three more nodes; earlier nodes are not cleared first.
        for (int i = 0; i < 3; i++)
        {
            GameObject g = Instantiate(m_MissionNode, Vector3.zero, Quaternion.identity);
            g.transform.SetParent(m_MissionParent);
            g.GetComponent<RectTransform>().localScale = Vector3.one;
            MissionNode n = g.GetComponent<MissionNode>();
            n.SetMissionTarget(MissionCore.Instance.GetMission(i));
            m_MissionNodes.Add(n);
        }
    }
}
