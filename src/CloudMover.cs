using UnityEngine;
using UnityEngine.UI;

public class CloudMover : MonoBehaviour {

    /// <summary>
    /// X方向の速度
    /// </summary>
    [SerializeField]
    private float m_velocityX;

    /// <summary>
    /// サイズ x だけで良い
    /// </summary>
    private float m_sizex;

    /// <summary>
    /// 画面外から進入するとき起点となるスクリーンの隅までの距離　中心からで良い
    /// </summary>
    private float m_screenlimitX;

    // Use this for initialization
    void Start () {
        m_sizex = GetComponent<RectTransform>().sizeDelta.x;
    }
	
	// Update is called once per frame
	void Update () {

        Move();

        //画面外に出ていたらリセット
        if(ScreenOut())
        {
            Reset();
        }

	}

    /// <summary>
    /// 雲を生成した時初期化する
    /// </summary>
    /// <param name="_velocityX">速度</param>
    /// <param name="_limitX">中心からスクリーンの角までの距離</param>
    public void Init(float _velocityX,float _limitX)
    {

        m_velocityX = _velocityX;

        m_screenlimitX = _limitX;
    }

    /// <summary>
    /// 雲を流す　左にしか流れない
    /// </summary>
    public void Move()
    {
        // Only moves left, so a negative velocity would drift right.
        transform.Translate(Vector2.left * m_velocityX * Time.deltaTime);
    }
    /// <summary>
    /// 座標を決める
    /// </summary>
    public void SetPosition(Vector2 _pos)
    {
        Vector3 pos = _pos;

        pos.z = transform.position.z;//2d play でzが前後を決める

        transform.position = pos;
    }
    /// <summary>
    /// 外に出たかどうか
    /// </summary>
    public bool ScreenOut()
    {
        var rt = (transform as RectTransform);

        // A cloud counts as out only once it is fully past the limit, by half its width.
        return Mathf.Abs(rt.localPosition.x) > Mathf.Abs(m_screenlimitX)  + (Mathf.Abs(m_sizex / 2.0f));
    }
    /// <summary>
    /// リセット
    /// </summary>
    public void Reset()
    {
        var rt = (transform as RectTransform);

        var pos = rt.localPosition;
        // Re-enters from the right edge, hidden by half its width.
        pos.x = Mathf.Abs(m_screenlimitX) + (Mathf.Abs(m_sizex / 2.0f));

        rt.localPosition = pos;
    }



}
