/*
 * Builds the pond list for the map screen and drives the map's list, menu and info panels. At
 * Start, LoadPondInfo gathers pond data from Resources and from asset bundles. It then works out
 * which ponds are unlocked and unlocks any whose conditions are now met. Each pond and its unlock
 * flag go to MapPondContentParent, which creates the list entries. If any pond was newly unlocked
 * the unlock event plays; otherwise the login bonus starts one second later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class MapList : MonoBehaviour 
{
    [SerializeField]
    Animator m_MapAnim;
    [SerializeField]
    Animator m_MapMenuAnim;
    [SerializeField]
    Animator m_MapInfoAnim;

    List<PondData> m_MapLists = new List<PondData>();

    bool m_IsSwitch = false;

    /// <summary>
    /// Set in Awake; MapPondContents uses it to close the list and the menu when a pond is chosen.
    /// </summary>
    public static MapList main;

    void Awake()
    {
        main = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        LoadPondInfo();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.V))
        {
            SingletonMonoBehaviour<PondCore>.Instance.SaveUnlockPond(89);
            SingletonMonoBehaviour<PondCore>.Instance.SaveUnlockPond(107);
        }
    }

    /// <summary>
    /// マップリストのスイッチ
    /// </summary>
    /// <param name="_b"></param>
    public void SwtichMapList(bool _b)
    {
        // Opening pans the camera down to the list and refreshes every entry's state before the
        // panel animates in; closing pans the camera back to the origin.
        if(_b)
        {
            MapCamera.main.SetTarget(new Vector2(0, -200), 2);
            SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
            ActionLogCore.Instance.LatestAction(LogMessage.MapCommon.MapListButton);
            MapPondContentParent.main.UpdateInfomations();
        }
        else
        {
            MapCamera.main.SetTarget(new Vector2(0, 0), 2);
            SoundManager.Instance.PlaySe(SoundManager.SeType.General.Back);
        }

        m_MapInfoAnim.SetBool("IsPlay", _b);
        m_MapAnim.SetBool("IsActive", _b);
    }

    /// <summary>
    /// メニューのスイッチ
    /// </summary>
    /// <param name="_b"></param>
    public void SwitchMapMenu(bool _b)
    {
        if (!_b)
        {
            SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
        }
        else if (_b)
        {
            SoundManager.Instance.PlaySe(SoundManager.SeType.General.Back);
        }

        m_MapMenuAnim.SetBool("IsActive", _b);
    }

    public void HomeButton()
    {
        // Each press flips the menu animator's IsActive flag, starting from closed, so the first
        // press opens the menu.
        m_IsSwitch = !m_IsSwitch;
        m_MapMenuAnim.SetBool("IsActive", m_IsSwitch);

        SoundManager.Instance.PlaySe(SoundManager.SeType.General.Sentaku);
        ActionLogCore.Instance.LatestAction(LogMessage.MapCommon.MapSOSButton);
    }

    void CreatePondList(List<bool> _lockList)
    {
        // _lockList is read by the same index as m_MapLists, so the two lists must be in the same
        // order and _lockList must be at least as long.
        for (int i = 0; i < m_MapLists.Count; i++)
        {
            MapPondContentParent.main.CreateContent(m_MapLists[i], _lockList[i]);
        }

        // Runs once after all entries exist; the reverse flag starts false, so this first call
        // sorts by ascending depth.
        MapPondContentParent.main.SortPondAmount();
    }

    bool CheckClearUnlockMission(UnlockData _data)
    {
         bool isClear = false;


        // Condition types not listed here leave isClear false, so a pond with such a condition
        // stays locked. PondID runs int.Parse on the id, which throws if the id is not numeric;
        // Rank and Creature treat count as a minimum.
        switch (_data.type)
        {
            case UnlockType.PondID:
                //開放したい池のIDが開放リストに存在するかを確認
                if (SingletonMonoBehaviour<PondCore>.Instance.GetUnlockPond(int.Parse(_data.id)))
                {
                    //クリアのフラグを建てる
                    isClear = true;
                }
                break;
            case UnlockType.Rank:
                //指定したランク以上かを確認
                if (SingletonMonoBehaviour<PlayerCore>.Instance.GetUserRank() >= _data.count)
                {
                    //クリアのフラグを建てる
                    isClear = true;
                }
               
                break;
            case UnlockType.Creature:
                //指定IDの図鑑をコンプリートしているかを確認
                if (SingletonMonoBehaviour<CollectionCore>.Instance.GetCreatureTotalCount(_data.id) >= _data.count)
                {
                    //クリアのフラグを建てる
                    isClear = true;
                }
                break;
        }

        return isClear;
    }

    /// <summary>
    /// 池の情報を得る
    /// </summary>
    void LoadPondInfo()
    {
        int AssetBundlePondCount = SingletonMonoBehaviour<PondCore>.Instance.GetAssetBundlePondDataCount()+1;
        List<int> AssetBundlePondID = SingletonMonoBehaviour<PondCore>.Instance.GetAssetBundlePondIDList();
        List<int> ResourcesPondNumbers = SingletonMonoBehaviour<PondCore>.Instance.GetPondDataNumber();

        // Unlocked names are rebuilt from scratch on each load. Pond 1 is saved as unlocked before
        // the unlock flags are read, so it always starts open.
        SingletonMonoBehaviour<PondCore>.Instance.m_UnlockedPondNames.Clear();
        SingletonMonoBehaviour<PondCore>.Instance.SaveUnlockPond(1);

        // Resources ponds are added first. When an asset bundle holds a pond with the same name,
        // the Resources copy is kept and the bundle copy is skipped.
        for (int i = 0; i < ResourcesPondNumbers.Count; i++)
        {
            PondData ResourcePondData = SingletonMonoBehaviour<PondCore>.Instance.GetPondData("PondData" + ResourcesPondNumbers[i]);

            Debug.Log("Resourcesの中から" + ResourcePondData.name + "を追加");
            m_MapLists.Add(ResourcePondData);
        }

        bool HaveData = false;
        for (int i = 0; i < AssetBundlePondID.Count; i++)
        {
            PondData AssetBundlePondData = AssetBundleManager.GetAsset<PondData>("bundle_ab_ponddata" + AssetBundlePondID[i], "PondData" + AssetBundlePondID[i]);
            HaveData = false;

            for (int j = 0; j < m_MapLists.Count; j++)
            {
                if (AssetBundlePondData.name == m_MapLists[j].name)
                {
                    Debug.Log("既に追加されています");
                    HaveData = true;
                    break;
                }
            }

            if (HaveData) { continue; }

            m_MapLists.Add(AssetBundlePondData);
        }

        // unlockList is indexed in step with m_MapLists below, so it must have an entry for every
        // pond in that list.
        List<bool> unlockList = SingletonMonoBehaviour<PondCore>.Instance.GetUnlockAllPond();

        List<PondData> list = new List<PondData>(); 

        int lock_Count = 0;
        int unlock_Count = 0;

        int unlock_flag = 0;

        int check_num = 0;
        int clear_count = 0;

        Debug.Log("解放の個数は" + unlockList.Count);
        Debug.Log("マップの個数は" + m_MapLists.Count);

        foreach (PondData data in m_MapLists)
        {
            Debug.Log(data.name);
        }

        for (int i = 0; i < m_MapLists.Count; i++)
        {
            //解放がtrueだったら
            if (unlockList[i])
            {
                unlock_Count++;
                SingletonMonoBehaviour<PondCore>.Instance.m_UnlockedPondNames.Add(m_MapLists[i].name);
                continue;
            }


            // A pond unlocks only when all of its conditions pass. With three conditions, the
            // first failure breaks out of the loop; only when clear_count reaches 3 on the last
            // condition is the pond registered. A pond with no conditions never enters the loop
            // and stays locked.
            check_num = m_MapLists[i].unlockData.Count;
            clear_count = 0;

            for (int j = 0; j < m_MapLists[i].unlockData.Count; j++)
            {
                if (!CheckClearUnlockMission(m_MapLists[i].unlockData[j]))
                {
                    break;
                }

                clear_count++;

                if (clear_count < check_num)
                {
                    continue;
                }

                unlock_flag++;

                //登録
                SingletonMonoBehaviour<PondCore>.Instance.m_UnlockedPondNames.Add(m_MapLists[i].name);
                // Flipping the flag here makes CreatePondList show the newly unlocked pond as
                // open.
                unlockList[i] = true;
                list.Add(m_MapLists[i]);
            }


            // Counts every pond that was not unlocked at load, including ponds just unlocked
            // above.
            lock_Count++;
        }

        Debug.Log("開放した池は" + unlock_Count + "個");
        Debug.Log("未開放の池は" + lock_Count + "個");
        Debug.Log("現在開放したの池は" + unlock_flag + "個");


        // The login bonus runs only when no unlock event plays. Invoke finds PlayLoginBonus by its
        // name and calls it after one second.
        if (list.Count > 0)
        {
            UnlockEvent.main.PlayUnlockEvent(list);
        }
        else
        {
            Invoke("PlayLoginBonus", 1);
        }

        //池生成
        CreatePondList(unlockList);
    }

    void PlayLoginBonus()
    {
        ActionLogCore.Instance.LatestAction(LogMessage.MapUnlockPond.MapUnlockNewArea);
        //ログインボーナス
        LoginBonus.main.Initialize();
    }
}
