/*
 * Spawns one cloud prefab per BackCloud entry as a UI child of this object. Each cloud gets the
 * shared colour-mask material settings, its size and sprite, and a start x shifted by the current
 * time of day. It is then handed to CloudMover with half the canvas width as the distance from the
 * centre where it wraps around.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CloudManager : MonoBehaviour {

    /// <summary>
    /// 雲のプレハブ
    /// </summary>
    [SerializeField]
    private GameObject m_cloudPrefab;

    /// <summary>
    /// 雲の保管場所
    /// </summary>
    private List<GameObject> m_clouds;

    /// <summary>
    /// キャンパスのサイズ
    /// </summary>
    [SerializeField]
    private Vector2 m_canvasSize = new Vector2(450.0f,600.0f);

    private void Awake()
    {
        m_clouds = new List<GameObject>();
    }

    private void Create(BackCloud _cloud , Vector3 _maskcolor ,bool _usemask)
    {
        var clobj = Instantiate(m_cloudPrefab);

        m_clouds.Add(clobj);
        MaterialExtensions.ColorMaskShaderSetting(clobj.GetMaterial(), _maskcolor, _usemask);

        RectTransform rt = clobj.transform as RectTransform;

        // Assigning the parent keeps the world scale, so local scale is reset to one afterwards to
        // match the canvas.
        rt.parent = transform;
        rt.localScale = Vector3.one;

        //x座標はCurrentローテートとlerpで入力

        _cloud.m_position.x = StartPosX(_cloud.m_position.x, _cloud.m_scale.x);

        //それ以外は代入

        rt.localPosition = _cloud.m_position;//中心から外れた位置から始める
        rt.sizeDelta = _cloud.m_scale;
        clobj.GetComponent<Image>().sprite = _cloud.m_sprite;
        
        // Half the canvas width is the screen edge measured from the centre; for the default 450
        // wide canvas that is 225.
        clobj.GetComponent<CloudMover>().Init(_cloud.m_velocityX, m_canvasSize.x / 2.0f);
    }

    public void SetData(List<BackCloud> _data , Vector3 _maskcolor, bool _usemask)
    {
        foreach(BackCloud bc in _data)
        {
            Create(bc, _maskcolor, _usemask);
        }
    }

    /// <summary>
    /// Shifts x by the day rate: with a 450 wide canvas and rate 0.25, Lerp(-225, 225, 0.75) adds
    /// 112.5. If the result passes the left exit point (half canvas plus half cloud width) it
    /// re-enters from the right. For example, x = -100, size 50 and rate 1 give a = -325, past
    /// -250, so it returns 250 + (-325 + 250) = 175.
    /// </summary>
    private float StartPosX(float _x,float _sizeX)
    {
        //時間から割合を取得
        var rate = CurrentDateProvider.Instance.GetCurrentRateofDay();

        //割合と座標をlerpへ入力
        var a = _x + Mathf.Lerp(-m_canvasSize.x / 2.0f, m_canvasSize.x / 2.0f, 1.0f - rate);

        //そのまま入力したら反対側に行ってしまう
        if (a < -(m_canvasSize.x / 2.0f + (_sizeX / 2.0f)))
        {
            //飛び出した位置から蘇らせる
            return (m_canvasSize.x / 2.0f + (_sizeX / 2.0f)) + (a + (m_canvasSize.x / 2.0f + (_sizeX / 2.0f)));
        }

        // Clouds that are still inside the left limit keep the shifted position as it is.
        return a;
    }
}
