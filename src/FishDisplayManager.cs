using System.Collections.Generic;
using UnityEngine;
using System.Linq;
/// <summary>
/// かさばる魚を非表示にして扱うためのマネージャー
/// シングルトン実装
/// </summary>
public class FishDisplayManager : MonoBehaviour
{
    public static FishDisplayManager Instance;
    //ロードする魚のprefab
    public GameObject m_fishPrefab;
    //生成された魚
    private FishDisplay m_fish;

    private List<OrderInLayerChanger> m_layerChangerList;

    #region Instance
    /// <summary>
    /// Only the first manager creates the fish; later copies destroy themselves.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Init();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void OnDestroy()
    {
        // A copy that destroyed itself in Awake leaves the first manager in place.
        if (Instance == this)
        {
            Instance = null;
        }
    }
    #endregion
    /// <summary>
    /// 初期化処理
    /// 特に生成するだけ
    /// </summary>
    private void Init()
    {
        //魚の生成
        var fish = Instantiate(m_fishPrefab, new Vector3(0, -100, 0), Quaternion.identity);
        // The shared fish spawns inactive, far below the scene at y −100, and appears only through
        // SetActive(true).
        fish.SetActive(false);
        m_fish = fish.GetComponent<FishDisplay>();
        m_layerChangerList = fish.GetComponentsInChildren<OrderInLayerChanger>(true).ToList();
    }

    /// <summary>
    /// オーダーインレイヤーを変更する
    /// </summary>
    /// <param name="_baseOrder"></param>
    public void OrderInLayerChange(int _baseOrder)
    {
        foreach (var layer in m_layerChangerList)
        {
            layer.ChangeOrder(_baseOrder);
        }
    }
    /// <summary>
    /// 魚の位置を移動させます
    /// </summary>
    /// <param name="_velocity"></param>
    public void FishTranslate(Vector3 _velocity)
    {
        // Moves the resting point; FishDisplay bobs around it, so the fish follows on its next
        // Update.
        m_fish.DefaultPosition += _velocity;
    }

    /// <summary>
    /// 魚の座標を指定した位置に変更
    /// </summary>
    /// <param name="_position"></param>
    public void FishPosition(Vector3 _position)
    {
        m_fish.DefaultPosition = _position;
    }
    /// <summary>
    /// 魚を生成する
    /// </summary>
    /// <param name="_data"></param>
    public void LoadData(FishDataInfo _data)
    {
        m_fish.DataReceive(_data);
        // Layer changers are reset after each load so they match the newly set parts.
        foreach (var layer in m_layerChangerList)
        {
            layer.Init();
        }
    }
    /// <summary>
    /// 魚、座標を同時に受け取る
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_position"></param>
    public void LoadData(FishDataInfo _data,Vector3 _position)
    {
        LoadData(_data);
        FishPosition(_position);
    }
    /// <summary>
    /// 魚を生成して表示
    /// </summary>
    /// <param name="_data"></param>
    public void LoadDataActive(FishDataInfo _data)
    {
        LoadData(_data);
        SetActive(true);
    }
    /// <summary>
    /// 魚と座標を同時に受け取って生成、表示
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_position"></param>
    public void LoadDataActive(FishDataInfo _data,Vector3 _position)
    {
        LoadData(_data);
        FishPosition(_position);
        SetActive(true);
    }
    /// <summary>
    /// 魚をアクティブにするか
    /// </summary>
    /// <param name="_active"></param>
    public void SetActive(bool _active)
    {
        // While inactive, FishDisplay.Update stops, so bobbing and part animation pause.
        m_fish.gameObject.SetActive(_active);
    }
    /// <summary>
    /// 親を設定する
    /// </summary>
    /// <param name="_parent"></param>
    public void SetParent(Transform _parent)
    {
        // FishDisplay keeps writing a world position from DefaultPosition, so a moving parent does
        // not carry the fish along.
        m_fish.transform.SetParent(_parent);
    }
}
