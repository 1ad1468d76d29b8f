/*
 * Drives the pond scene's view. On Awake it sets up the water object from PondCore's saved pond
 * data, or with defaults when there is none. It maps a 0–1 value to the drained-water amount, and
 * it switches weather by enabling one particle object and tinting a filter image. The weather
 * particle array must follow the PondWeather order, because the enum value indexes it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PondViewManager : MonoBehaviour
{

    [SerializeField]
    private PullOutWaterManager m_PullOutManager;  //水を抜くオブジェクト

    [SerializeField]
    private GameObject[] m_WeatherParticle; //配列 0番目：晴れ, 1番目：曇り, 2番目：雨, 3番目：雪　の順番に設定すること
    [SerializeField]
    private Image m_WeatherFiler;    //天気フィルター

    public enum PondWeather
    {
        Sun,
        Cloud,
        Rain,
        Snow
    }

    private void Awake () {
        UpdatePondDataInfo ();
    }

    //池のデータがあるかどうか
    private void UpdatePondDataInfo(){
        if (SingletonMonoBehaviour<PondCore>.Instance.m_PondDataInfo != null) {
            m_PullOutManager.PondInitSet (SingletonMonoBehaviour<PondCore>.Instance.m_PondDataInfo);
        } else {
            m_PullOutManager.Init ();
        }
    }
        
    //タイマー時間を取得して、時間で透過度を取得
    public void SetAlpha(float _alpha)
    {
        float alphaPer = _alpha;
        // Clamps the input to 0–1 and then inverts it, so an input of 0.25 passes 0.75 to
        // PullOutWater.
        if (alphaPer >= 1f)
            alphaPer = 1f;
        if (alphaPer <= 0f)
            alphaPer = 0f;

        //0が水200％なので
        alphaPer = 1f - alphaPer;

        m_PullOutManager.PullOutWater(alphaPer);
    }

    public void UpdateValue()
    {
    }
        
    //タイマー経過から天気を取得(それっぽくするための措置)
    [EnumAction(typeof(PondWeather))]
    public void SetWeather(int _type)
    {
        // All particles are switched off first, so only the chosen weather's object stays active.
        DisableWeatherParticle();
        // The int is expected to be 0–3, the declared PondWeather values; the enum-action
        // attribute exposes the method for those values.
        PondWeather weather = (PondWeather)System.Enum.ToObject(typeof(PondWeather), _type);
        EnableWeatherParticle(weather);

    }

    //天気パーティクル（まとめてオフる
    private void DisableWeatherParticle()
    {
        for (int i = 0; i < m_WeatherParticle.Length; i++)
        {
            m_WeatherParticle[i].SetActive(false);
        }
    }

    //天気パーティクル（引数を基にしてオンにする
    private void EnableWeatherParticle(PondWeather _weather)
    {
        switch (_weather)
        {
            // Sun makes the filter fully transparent, cloud and rain share a 20% black tint, and
            // snow uses a 10% white one.
            case PondWeather.Sun:
                m_WeatherFiler.color = new Color(1f, 1f, 1f, 0f);
                break;
            case PondWeather.Cloud:
                m_WeatherFiler.color = new Color(0f, 0f, 0f, 0.2f);
                break;
            case PondWeather.Rain:
                m_WeatherFiler.color = new Color(0f, 0f, 0f, 0.2f);
                break;
            case PondWeather.Snow:
                m_WeatherFiler.color = new Color(1f, 1f, 1f, 0.1f);
                break;
        }

        m_WeatherParticle[(int)_weather].SetActive(true);
    }

    public void BackMapButton()
    {
        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Home);
    }

}
