/*
 * Holds two name lists that other code fills through the Add methods; CollectionCore reads
 * m_CollectionAssetList to load collection data from AssetBundles.
 */
using UnityEngine;
using System.Collections.Generic;

//データを保存するクラス
public class AssetCore : SingletonMonoBehaviour<AssetCore> {



    //全てのAssetBundleのコレクションファイルを格納するリスト
    public List<string> m_CollectionAssetList;

    public List<string> m_SpriteAssetList;


    //初期化
    protected override void Init()
    {
    }

    //Assetを追加する
    public void AddCollectionAsset(string _s)
    {
        m_CollectionAssetList.Add(_s);
    }

    public void AddSpriteAsset(string _s)
    {
        m_SpriteAssetList.Add(_s);
    }

}
