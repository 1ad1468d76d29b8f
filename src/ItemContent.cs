/*
 * Builds the item list under this transform from saved data. Each CreateAll method probes 100
 * numbered tags of one kind in ES2 storage, fetches every existing item from ItemCore and
 * instantiates a node prefab for it. Batteries and boosts get one node per item. Pull-outs and
 * captures are grouped by name, so a repeated name only raises a count in a parallel ItemNameInfo
 * list, and CreateAllPullOut and CreateAllFrick then push those counts onto the nodes. The
 * placeholder is shown while no child exists. Without ClearContents between rebuilds, the node and
 * count lists keep their earlier entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemContent : MonoBehaviour
{
    public GameObject m_BatteryContents;
    public GameObject m_PullOutContents;
    public GameObject m_CaptureContents;
    public GameObject m_BoostContents;

    public GameObject m_NoneContents;

    /// <summary>
    /// One node per distinct name, paired by name with the entries of m_PullOutCountLists.
    /// </summary>
    private List<PullOutNode> m_PullOutLists = new List<PullOutNode>();
    private List<ItemNameInfo> m_PullOutCountLists = new List<ItemNameInfo>();

    private List<CaptureNode> m_CaptureLists = new List<CaptureNode>();
    private List<ItemNameInfo> m_CaptureCountLists = new List<ItemNameInfo>();

    /// <summary>
    /// A class rather than a struct, so m_PullOutCountLists[i].itemCount++ changes the stored entry
    /// in place.
    /// </summary>
    public class ItemNameInfo
    {
        public string name;
        public int itemCount;

        public ItemNameInfo(string _name,int _count)
        {
            name = _name;
            itemCount = _count;
        }
    }

    /// <summary>
    /// バッテリーをすべて生成する
    /// </summary>
    public void CreateAllBattery()
    {
        Debug.Log("バッテリーを生成します");
        // Tags run 0 to 99 and a missing number is skipped without ending the loop, so gaps are
        // allowed and numbers of 100 or more are never read.
        for(int i = 0;i < 100;i++)
        {
            string getData = "BATTERY" + i.ToString();

            if (ES2.Exists("SData?tag=" + getData + "&encrypt=true&encryptiontype=obfuscate&password=VELMEVEL") == true)
            {
                CreateBattery(ItemCore.Instance.GetBatteryItem(getData));
            }
        }
    }

    /// <summary>
    /// ポンプをすべて生成する
    /// </summary>
    public void CreateAllPullOut()
    {
        for (int i = 0; i < 100; i++)
        {
            string getData = "PULLOUT" + i.ToString();

            if (ES2.Exists("SData?tag=" + getData + "&encrypt=true&encryptiontype=obfuscate&password=VELMEVEL") == true)
            {
                CreatePullOut(ItemCore.Instance.GetPullOutItem(getData));
            }
        }

        // Counts are final only once every item is processed, so they are applied here once rather
        // than per item.
        PullOutTypeCount();
    }


    /// <summary>
    /// 捕獲をすべて生成する
    /// </summary>
    public void CreateAllFrick()
    {
        for (int i = 0; i < 100; i++)
        {
            string getData = "CAPTURE" + i.ToString();

            if (ES2.Exists("SData?tag=" + getData + "&encrypt=true&encryptiontype=obfuscate&password=VELMEVEL") == true)
            {
                CreateCapture(ItemCore.Instance.GetCaptureItem(getData));
            }
        }

        // Applied after the loop for the same reason as the pull-out counts.
        CaptureTypeCount();
    }

    public void CreateAllBoost()
    {
        for (int i = 0; i < 100; i++)
        {
            string getData = "BOOST" + i.ToString();

            if (ES2.Exists("SData?tag=" + getData + "&encrypt=true&encryptiontype=obfuscate&password=VELMEVEL") == true)
            {
                CreateBoost(ItemCore.Instance.GetBoostItem(getData));
            }
        }
    }

    /// <summary>
    /// 生成した要素が無いかチェック
    /// </summary>
    private bool ContentCheck()
    {
        // Counts every child, including nodes from other Create calls; returns true only when
        // there are none.
        int createCount = 0;
        foreach (Transform content in transform)
        {
            createCount++;
        }

        if(createCount > 0)
        {
            return false;
        }

        return true;
    }

    private void SwitchNoneObject(bool _switch)
    {
        m_NoneContents.SetActive(_switch);
    }

    // ============================================
    // 個別に生成
    // ============================================
    
    /// <summary>
    /// バッテリーを生成する
    /// </summary>
    private void CreateBattery(ItemCore.ItemC _item)
    {
        GameObject battery = Instantiate(m_BatteryContents, Vector3.zero, Quaternion.identity);
        battery.transform.SetParent(transform);
        // SetParent keeps the world transform by default, so position and scale are reset in local
        // space afterwards.
        battery.transform.localPosition = Vector3.zero;
        battery.transform.localScale = Vector3.one;

        battery.GetComponent<BatteryNode>().SetBatteryNode(_item.pass,
                                                        _item.name,
                                                        _item.power,
                                                        _item.durability,
                                                        _item.endurance);

        // Run after each node, so the placeholder hides once the first child exists.
        SwitchNoneObject(ContentCheck());
    }

    /// <summary>
    /// ポンプを生成する
    /// </summary>
    private void CreatePullOut(ItemCore.ItemC _item)
    {
        // 使用中なら生成しない
        if(_item.used != string.Empty)
        {
            // A skipped item adds to no count either.
            return;
        }

        // If a node with this name exists, its count entry is found by the same name and raised,
        // and no new object is made; e.g. three saved items named A give one node and a count of
        // 3.
        foreach(PullOutNode _node in m_PullOutLists)
        {
            if(_node.m_PullOutName == _item.name)
            {
                for(int i = 0; i < m_PullOutCountLists.Count;i++)
                {
                    if (_node.m_PullOutName == m_PullOutCountLists[i].name)
                    {
                        m_PullOutCountLists[i].itemCount++;
                        return;
                    }
                }
            }
        }

        GameObject pullout = Instantiate(m_PullOutContents, Vector3.zero, Quaternion.identity);
        pullout.transform.SetParent(transform);
        pullout.transform.localPosition = Vector3.zero;
        pullout.transform.localScale = Vector3.one;

        // 確認
        Sprite setSprite = null;
        // If several entries match the name the last one wins; with no match the node gets a null
        // sprite.
        for (int i = 0; i < ItemCore.Instance.m_PullOutItems.Count; i++)
        {
            if (_item.name == ItemCore.Instance.m_PullOutItems[i].pullOutName)
            {
                setSprite = ItemCore.Instance.m_PullOutItems[i].pullOutSprite;
            }
        }

        PullOutNode node = pullout.GetComponentInChildren<PullOutNode>();
        node.SetPullOutNode(_item.pass,
                            _item.name,
                            _item.power,
                            _item.durability,
                            _item.endurance,
                            setSprite);

        m_PullOutLists.Add(node);
        // Each new name starts at 1; later duplicates raise it in the loop above.
        m_PullOutCountLists.Add(new ItemNameInfo(node.m_PullOutName, 1));

        SwitchNoneObject(ContentCheck());
    }

    /// <summary>
    /// 捕獲を生成する
    /// </summary>
    private void CreateCapture(ItemCore.CaptureItemC _item)
    {
        // Same grouping by name as pull-outs, but with no check on whether the item is in use.
        foreach (CaptureNode _node in m_CaptureLists)
        {
            if (_node.m_CaptureName == _item.name)
            {
                for (int i = 0; i < m_CaptureCountLists.Count; i++)
                {
                    if (_node.m_CaptureName == m_CaptureCountLists[i].name)
                    {
                        m_CaptureCountLists[i].itemCount++;
                        return;
                    }
                }
            }
        }

        // 確認
        Sprite setSprite = null;
        GameObject capture = Instantiate(m_CaptureContents, Vector3.zero, Quaternion.identity);
        capture.transform.SetParent(transform);
        capture.transform.localPosition = Vector3.zero;
        capture.transform.localScale = Vector3.one;

        // The three lists are searched in turn, so a match in m_ZibikiItems overrides one in
        // m_ToamiItems, which overrides m_TamoItems; no match leaves null.
        for (int i = 0; i < ItemCore.Instance.m_TamoItems.Count; i++)
        {
            if (_item.name == ItemCore.Instance.m_TamoItems[i].captureName)
            {
                setSprite = ItemCore.Instance.m_TamoItems[i].captureSprite;
            }
        }

        for (int i = 0; i < ItemCore.Instance.m_ToamiItems.Count; i++)
        {
            if (_item.name == ItemCore.Instance.m_ToamiItems[i].captureName)
            {
                setSprite = ItemCore.Instance.m_ToamiItems[i].captureSprite;
            }
        }

        for (int i = 0; i < ItemCore.Instance.m_ZibikiItems.Count; i++)
        {
            if (_item.name == ItemCore.Instance.m_ZibikiItems[i].captureName)
            {
                setSprite = ItemCore.Instance.m_ZibikiItems[i].captureSprite;
            }
        }

        CaptureNode node = capture.GetComponentInChildren<CaptureNode>();

        node.SetCaptureNode(_item.pass,
                            _item.name,
                            _item.power,
                            _item.durability,
                            _item.endurance,
                            _item.type,
                            setSprite);

        m_CaptureLists.Add(node);
        m_CaptureCountLists.Add(new ItemNameInfo(node.m_CaptureName, 1));

        SwitchNoneObject(ContentCheck());
    }

    /// <summary>
    /// Boosts are neither grouped nor counted.
    /// </summary>
    private void CreateBoost(ItemCore.ItemC _item)
    {
        GameObject battery = Instantiate(m_BoostContents, Vector3.zero, Quaternion.identity);
        battery.transform.SetParent(transform);
        battery.transform.localPosition = Vector3.zero;
        battery.transform.localScale = Vector3.one;

        battery.GetComponent<BoostNode>().SetBoostNode(_item.pass,
                                                        _item.name,
                                                        _item.power,
                                                        _item.durability,
                                                        _item.endurance);

        SwitchNoneObject(ContentCheck());
    }

    /// <summary>
    /// ポンプの数を数えてセットする
    /// </summary>
    public void PullOutTypeCount()
    {
        if(m_PullOutLists.Count <= 0)
        {
            return;
        }

        // Each node gets SetCount with the count whose name matches its own.
        for (int i = 0; i < m_PullOutCountLists.Count;i++)
        {
            for(int j = 0;j < m_PullOutLists.Count;j++)
            {
                if (m_PullOutCountLists[i].name == m_PullOutLists[j].m_PullOutName)
                {
                    m_PullOutLists[j].SetCount(m_PullOutCountLists[i].itemCount);
                }
            }
        }
    }

    /// <summary>
    /// 捕獲の数を数えてセットする
    /// </summary>
    public void CaptureTypeCount()
    {
        if (m_CaptureLists.Count <= 0)
        {
            return;
        }

        // Same name matching as PullOutTypeCount, for capture nodes.
        for (int i = 0; i < m_CaptureCountLists.Count; i++)
        {
            for (int j = 0; j < m_CaptureLists.Count; j++)
            {
                if (m_CaptureCountLists[i].name == m_CaptureLists[j].m_CaptureName)
                {
                    m_CaptureLists[j].SetCount(m_CaptureCountLists[i].itemCount);
                }
            }
        }
    }

    /// <summary>
    /// 生成した要素を削除
    /// </summary>
    public void ClearContents()
    {
        // Destroy takes effect at the end of the frame, so the children still count for
        // ContentCheck until then, while the lists below are emptied at once.
        foreach (Transform child in this.gameObject.transform)
        {
            Destroy(child.gameObject);
        }

        m_PullOutLists.Clear();
        m_PullOutCountLists.Clear();
        m_CaptureLists.Clear();
        m_CaptureCountLists.Clear();

        // Nothing is listed now; each node created next hides the placeholder again.
        SwitchNoneObject(true);
    }
}
