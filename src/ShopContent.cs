/*
 * Builds the shop's item list once in Start and switches which of three tabs is visible.
 * CreateAllShopObjects instantiates one m_ShopNode under this transform per item and sorts the
 * nodes into pull-out, capture and fish-point groups. ActivePullOut, ActiveCapture and
 * ActiveFishPoint each show one group and hide the other two. The nodes are created only in Start,
 * so the tab methods act on empty lists if called before it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopContent : MonoBehaviour
{
    public GameObject m_ShopNode;

    /// <summary>
    /// Each list holds the nodes of one tab. They are filled only in CreateAllShopObjects and are
    /// always toggled as whole groups.
    /// </summary>
    private List<GameObject> m_PullOutContent = new List<GameObject>();
    private List<GameObject> m_CaptureContent = new List<GameObject>();
    private List<GameObject> m_FishPointContent = new List<GameObject>();

    // フィッシュポイントの商品（同じ番号の獲得ポイントとダイヤの価格）
    public List<int> m_FishPoint = new List<int>();
    /// <summary>
    /// Read by index alongside m_FishPoint, so it needs at least as many entries, or
    /// CreateAllShopObjects throws at the first missing index. Example: m_FishPoint {100, 500} with
    /// m_DiaPrice {10, 40} makes two nodes, 100 points for 10 and 500 for 40.
    /// </summary>
    public List<int> m_DiaPrice = new List<int>();

    private void Start()
    {
        CreateAllShopObjects();
        // Pull-out is the tab shown on entry. Calling it after creation leaves every other node
        // hidden.
        ActivePullOut();
    }

    private void CreateAllShopObjects()
    {
        //道具
        for (int i = 0; i < 5; i++)
        {
            // The pull-out tab is fixed at five nodes, so ItemCore m_PullOutItems must hold at
            // least five items, and any beyond five are not shown.
            GameObject go = Instantiate(m_ShopNode, Vector3.zero, Quaternion.identity);
            go.transform.SetParent(this.transform);
            // SetParent keeps the world transform by default, so the local scale is reset to one
            // after parenting to keep the prefab's size.
            go.transform.localScale = Vector3.one;
            m_PullOutContent.Add(go);

            ShopNode sn = go.GetComponent<ShopNode>();
            sn.SetPullOutItem(SingletonMonoBehaviour<ItemCore>.Instance.m_PullOutItems[i], i);
        }

        //獲得アイテム
        for (int i = 0; i < SingletonMonoBehaviour<ItemCore>.Instance.m_TamoItems.Count; i++)
        {
            GameObject go = Instantiate(m_ShopNode, Vector3.zero, Quaternion.identity);
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one;
            m_CaptureContent.Add(go);

            ShopNode sn = go.GetComponent<ShopNode>();
            // Tamo, Toami and Zibiki items all go into m_CaptureContent, and each loop restarts i
            // at zero. The number passed to ShopNode is therefore the index within its own
            // ItemCore list, not within the tab.
            sn.SetCaptureItem(SingletonMonoBehaviour<ItemCore>.Instance.m_TamoItems[i], i);
        }

        //獲得アイテム
        for (int i = 0; i < SingletonMonoBehaviour<ItemCore>.Instance.m_ToamiItems.Count; i++)
        {
            GameObject go = Instantiate(m_ShopNode, Vector3.zero, Quaternion.identity);
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one;
            m_CaptureContent.Add(go);

            ShopNode sn = go.GetComponent<ShopNode>();
            sn.SetCaptureItem(SingletonMonoBehaviour<ItemCore>.Instance.m_ToamiItems[i], i);
        }

        //獲得アイテム
        for (int i = 0; i < SingletonMonoBehaviour<ItemCore>.Instance.m_ZibikiItems.Count; i++)
        {
            GameObject go = Instantiate(m_ShopNode, Vector3.zero, Quaternion.identity);
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one;
            m_CaptureContent.Add(go);

            ShopNode sn = go.GetComponent<ShopNode>();
            sn.SetCaptureItem(SingletonMonoBehaviour<ItemCore>.Instance.m_ZibikiItems[i], i);
        }

        //フィッシュポイント
        for (int i = 0; i < m_FishPoint.Count; i++)
        {
            GameObject go = Instantiate(m_ShopNode, Vector3.zero, Quaternion.identity);
            go.transform.SetParent(this.transform);
            go.transform.localScale = Vector3.one;
            m_FishPointContent.Add(go);

            ShopNode sn = go.GetComponent<ShopNode>();
            // Fish-point nodes are built from this component's own inspector lists rather than
            // from ItemCore.
            sn.SetFishPointItem(m_FishPoint[i], m_DiaPrice[i]);
        }
    }

    //PullOutボタンを押したら
    public void ActivePullOut()
    {
        // Only the pull-out group is left active. The other tab methods use the same three loops,
        // so one group is visible at a time.
        for(int i = 0; i < m_PullOutContent.Count; i++)
        {
            m_PullOutContent[i].SetActive(true);
        }
        for (int i = 0; i < m_CaptureContent.Count; i++)
        {
            m_CaptureContent[i].SetActive(false);
        }
        for (int i = 0; i < m_FishPointContent.Count; i++)
        {
            m_FishPointContent[i].SetActive(false);
        }
    }

    //Captureボタンを押したら
    public void ActiveCapture()
    {
        for (int i = 0; i < m_PullOutContent.Count; i++)
        {
            m_PullOutContent[i].SetActive(false);
        }
        for (int i = 0; i < m_CaptureContent.Count; i++)
        {
            m_CaptureContent[i].SetActive(true);
        }
        for (int i = 0; i < m_FishPointContent.Count; i++)
        {
            m_FishPointContent[i].SetActive(false);
        }
    }

    //FishPointボタンを押したら
    public void ActiveFishPoint()
    {
        for (int i = 0; i < m_PullOutContent.Count; i++)
        {
            m_PullOutContent[i].SetActive(false);
        }
        for (int i = 0; i < m_CaptureContent.Count; i++)
        {
            m_CaptureContent[i].SetActive(false);
        }
        for (int i = 0; i < m_FishPointContent.Count; i++)
        {
            m_FishPointContent[i].SetActive(true);
        }
    }
}
