/*
 * Builds the collection grid and filters it. Start creates one CollectionNode per collection data
 * entry and one per matching asset bundle, then applies the All filter. After that, the type
 * buttons call FillterCard and the rarity buttons call SwitchRareFillter. Both store their state
 * in fields and run SortCard, which shows or hides each node from its rarity and its creature
 * type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;

public class CollectionContent : MonoBehaviour
{
    #region 変数
    /// <summary>
    /// The prefab needs a CollectionNode component, which each created copy is read through.
    /// </summary>
    public GameObject m_CollectionNode; //コレクションノード

    [SerializeField] private CollectionCard m_CollectionCard; //コレクションカード
    /// <summary>
    /// Kept so a rarity toggle can re-apply the current type filter.
    /// </summary>
    private FillterCardType m_SelectFillter;                  //コレクションの表示タイプ

    /// <summary>
    /// The int values 0, 1 and 2 also serve as button indexes in FillterCard.
    /// </summary>
    public enum FillterCardType
    {
        All,
        Native,
        Alien
    }

    //インスペクターで設定できるようにシリアライズ可能なスプライトのリスト
    [Serializable]
    public class SpriteList
    {
        /// <summary>
        /// Unity's serializer does not show nested lists, so each inner list is wrapped in this
        /// class.
        /// </summary>
        public List<Sprite> List = new List<Sprite>();

        public SpriteList(List<Sprite> list)
        {
            this.List = list;
        }
    }

    [SerializeField] private List<Image> m_TypeButtons = new List<Image>();               //並び替えのパネルの背景
    /// <summary>
    /// In each entry, sprite 0 is the unselected look and sprite 1 the selected look; FillterCard
    /// needs at least three entries.
    /// </summary>
    [SerializeField] private List<SpriteList> m_TypeSprites = new List<SpriteList>();     //パネルの画像の配列

    [SerializeField] private List<Image> m_RareButtons = new List<Image>();               //並び替えのレアのパネルの背景
    /// <summary>
    /// Sprite 0 marks a hidden rarity and sprite 1 a shown one.
    /// </summary>
    [SerializeField] private List<SpriteList> m_RareSprites = new List<SpriteList>();     //パネルの画像のレア用の配列

    //コレクションノードのリスト
    private List<CollectionNode> m_CollectionNodes = new List<CollectionNode>();

    //レアの切り替え用表示
    private List<bool> m_RareSwitchList = new List<bool>();
    #endregion

    // Use this for initialization
    void Start()
    {
        //ALLにしておく
        m_SelectFillter = FillterCardType.All;

        //レアの表示切り替えを初期化する
        for (int i = 0; i < 3; i++)
        {
            // Index is rarity minus one, and true hides that rarity. The calls after this loop
            // must keep their order, because the filter only touches nodes already in
            // m_CollectionNodes.
            m_RareSwitchList.Add(false);
        }

        //コレクションノードを生成
        CreateAllCollectionObjects();
        //魚のアセッとバンドルをもとにノードを生成
        CreateAllAssetBundleObjects();
        //カードをフィルターして並び替える
        FillterCard((int)m_SelectFillter);
    }

    #region コレクションノードを生成
    //コレクションノードを生成
    void CreateAllCollectionObjects()
    {
        //コレクションを管理しているコアより魚のデータを全て取得する
        List<CollectionData> cores = CollectionCore.Instance.GetAllCollectionData();

        // One node per collection data entry, in the order the core returns them.
        for (int i = 0; i < cores.Count; i++)
        {
            //魚のデータ
            CollectionData data = cores[i];

            //コレクションノードを生成
            GameObject temp = Instantiate(m_CollectionNode, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
            // SetParent keeps the world transform, so scale and local position are reset to 1 and
            // zero afterwards.
            temp.transform.SetParent(this.transform);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            temp.GetComponent<RectTransform>().localPosition = Vector3.zero;

            //コレクションノードにデータセットを行う
            CollectionNode node = temp.GetComponent<CollectionNode>();
            // Also hands over the shared card that the node opens on tap.
            node.SetCollection(data, m_CollectionCard);

            //リストに格納
            m_CollectionNodes.Add(node);
        }
    }

    // 魚のアセッとバンドルをもとにノードを生成
    void CreateAllAssetBundleObjects()
    {
        // The count comes from CollectionCore but the names come from AssetBundleManager, so that
        // name list needs at least as many entries.
        string name = string.Empty;

        //アセットバンドル全ての個数分判定
        for(int i = 0; i < CollectionCore.Instance.GetAllAssetBundleCount(); i++)
        {
            //比較用の文字列入れ替え
            name = AssetBundleManager.GetAllAssetBundleName()[i];

            //判定
            if (!name.Contains("cd"))
            {
                // Only names containing "cd" anywhere become nodes.
                continue;
            }

            //余分な文字列削除
            name = name.Replace("bundle_ab_", string.Empty);

            //コレクション取得
            CollectionData data = CollectionCore.Instance.GetCollectionData(name);

            //コレクションノードを生成
            GameObject temp = Instantiate(m_CollectionNode, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
            // Same placement as for the collection data nodes.
            temp.transform.SetParent(this.transform);
            temp.transform.localScale = new Vector3(1f, 1f, 1f);
            temp.GetComponent<RectTransform>().localPosition = Vector3.zero;

            //コレクションノードにデータセットを行う
            CollectionNode node = temp.GetComponent<CollectionNode>();
            // The trimmed bundle name is the key; for example, "bundle_ab_cd01" becomes "cd01".
            node.SetCollection(data, m_CollectionCard);

            //リストに格納
            m_CollectionNodes.Add(node);
        }
    }
    #endregion

    #region カードのフィルター
    //カードの並び替え
    private void SortCard(FillterCardType _type)
    {
          foreach (var list in m_CollectionNodes)
          {
            //レアフィルター（※レアは優劣が存在しないので別でフィルターを用意しています。）
              if (!m_RareSwitchList[list.GetRare() - 1])
              {
                 // The rarity is shown, but the type switch below may still hide the node.
                 list.gameObject.SetActive(true);
              }
              else
              {
                 // A hidden rarity skips the type check. Example: under the Native filter, an
                 // alien node of a shown rarity is first activated and then hidden.
                 list.gameObject.SetActive(false);
                 continue;
              }
            //並び替え
            switch (_type)
            {
                case FillterCardType.All:
                    list.gameObject.SetActive(true);
                    break;
                case FillterCardType.Native:
                    if (list.GetCreatureType() == CreatureType.Native)
                    {
                        list.gameObject.SetActive(true);
                    }
                    else
                    {
                        list.gameObject.SetActive(false);
                    }
                    break;
                case FillterCardType.Alien:
                    if (list.GetCreatureType() == CreatureType.Alien)
                    {
                        list.gameObject.SetActive(true);
                    }
                    else
                    {
                        list.gameObject.SetActive(false);
                    }
                    break;
            }
        }
    }

    //レアフィルターの切り替え || 他のボタンに置き換わる
    public void SwitchRareFillter(int _i)
    {
        //現在の状態から反転させる
        m_RareSwitchList[_i] = !m_RareSwitchList[_i];

        //状態により画像の切り替え
        if(m_RareSwitchList[_i] == true)
        {
            // Toggled on means the rarity is hidden, shown with sprite 0 and a half-grey tint.
            m_RareButtons[_i].sprite = m_RareSprites[_i].List[0];
            m_RareButtons[_i].color = new Color(0.5f, 0.5f, 0.5f, 1f); 
        }
        else
        {
            m_RareButtons[_i].sprite = m_RareSprites[_i].List[1];
            m_RareButtons[_i].color = new Color(1f, 1f, 1f, 1f);
        }

        //カードを並び替え
        SortCard(m_SelectFillter);
    }

    //各種ボタンでカードをフィルターする || 他のボタンに置き換わる
    [EnumAction(typeof(FillterCardType))]
    public void FillterCard(int _type)
    {
        //タイプ取得
        FillterCardType type = (FillterCardType)Enum.ToObject(typeof(FillterCardType), _type);

        //ボタンの背景を切り替え
        for(int i = 0; i < 3; i++)
        {
            // A button's index equals the enum value it selects.
            if(i == _type)
            {
                // The chosen button gets sprite 1 and full white; the others get sprite 0 and a
                // half-grey tint.
                m_TypeButtons[i].sprite = m_TypeSprites[i].List[1];
                m_TypeButtons[i].color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                m_TypeButtons[i].sprite = m_TypeSprites[i].List[0];
                m_TypeButtons[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
        }

        //カードフィルター
        m_SelectFillter = type;
        // Stored so later rarity toggles keep this type filter.
        SortCard(m_SelectFillter);
    }
    #endregion
}
