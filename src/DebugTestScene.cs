/*
 * Starts a debug play session in which every collection entry can appear: it builds spawn data
 * from all collection records, each with its own appearance value, and then loads the frick test
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// デバッグ用
/// </summary>
public class DebugTestScene : MonoBehaviour
{
    /// <summary>
    /// 全部の魚出るデバッグ
    /// </summary>
    public void AddDebugFish()
    {
        List<FrickCore.FrickData> _frickDataList = new List<FrickCore.FrickData>();

        List<CollectionData> _list = SingletonMonoBehaviour<CollectionCore>.Instance.GetAllCollectionData();

        for (int i = 0; i < _list.Count; i++)
        {
            Debug.Log(_list[i].collectionName + "出現確率" + _list[i].collectionAppers);
            _frickDataList.Add(new FrickCore.FrickData(_list[i].collectionNumber, _list[i].collectionAppers));
        }


        // The spawn list is replaced, not merged, before the scene change.
        SingletonMonoBehaviour<FrickCore>.Instance.m_CreateFrickObject.Clear();
        SingletonMonoBehaviour<FrickCore>.Instance.m_CreateFrickObject = _frickDataList;

        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.FrickPlayTest);
    }

}
