/*
 * Asset describing one pond: ID, name, depth, coordinates, prefecture, map location, sprite, two
 * FrickData lists (regular and boss), unlock conditions and rank. UnlockPond saves the parsed
 * numeric ID through PondCore. GetPrefectureName turns the prefecture enum into its Japanese
 * display name.
 */
using System.Collections.Generic;
using UnityEngine;
using static FrickCore;
using static WeatherCore;

[CreateAssetMenu(menuName = "IKENOMIZU/Create PondData", fileName = "PondData")]
public class PondData : ScriptableObject
{
    /// <summary>
    /// Must be integer text, because UnlockPond parses it with int.Parse. That call throws on null
    /// or on text that is not a whole number: "12" gives 12, while "A12" throws.
    /// </summary>
    public string                   pondID;
    /// <summary>
    /// The new modifier hides UnityEngine.Object.name, so code that sees this asset as an Object or
    /// ScriptableObject gets the asset name, not this field.
    /// </summary>
    public new string               name;
    public float                    depth;
    public float                    latitude;
    public float                    longitude;
    /// <summary>
    /// Prefecture and FrickData resolve through the using static imports at the top of the file.
    /// </summary>
    public Prefecture               prefecture;
    public int                      bossRound;
    public Vector2                  mapLocation;
    public Sprite                   pondSprite;
    public List<FrickData>          m_FrickDataList = new List<FrickData>();
    public List<FrickData>          m_BossDataList = new List<FrickData>();
    /// <summary>
    /// Each entry is an UnlockData holding a type, an id and a count; this class only stores the
    /// list.
    /// </summary>
    public List<UnlockData>         unlockData = new List<UnlockData>();
    public int                      pondRank;

    public void UnlockPond()
    {
        var id = int.Parse(pondID);

        // Saves the numeric ID through PondCore; for example, pondID "7" saves 7.
        SingletonMonoBehaviour<PondCore>.Instance.SaveUnlockPond(id);
    }
    
    /// <summary>
    /// 池情報から取れる都道府県名を返す
    /// </summary>
    public string GetPrefectureName()
    {
        // Covers 47 enum members, each mapped to its Japanese name with the 都, 道, 府 or 県 suffix;
        // any other value falls to the default and yields string.Empty.
        switch (prefecture)
        {
            case Prefecture.Hokkaido:
                return "北海道";
            case Prefecture.Aomori:
                return "青森県";
            case Prefecture.Iwate:
                return "岩手県";
            case Prefecture.Miyagi:
                return "宮城県";
            case Prefecture.Akita:
                return "秋田県";
            case Prefecture.Yamagata:
                return "山形県";
            case Prefecture.Hukushima:
                return "福島県";
            case Prefecture.Ibaragi:
                return "茨城県";
            case Prefecture.Tochigi:
                return "栃木県";
            case Prefecture.Gunma:
                return "群馬県";
            case Prefecture.Saitama:
                return "埼玉県";
            case Prefecture.Chiba:
                return "千葉県";
            case Prefecture.Tokyo:
                return "東京都";
            case Prefecture.Kanagawa:
                return "神奈川県";
            case Prefecture.Niigata:
                return "新潟県";
            case Prefecture.Toyama:
                return "富山県";
            case Prefecture.Ishikawa:
                return "石川県";
            case Prefecture.Hukui:
                return "福井県";
            case Prefecture.Yamanashi:
                return "山梨県";
            case Prefecture.Nagano:
                return "長野県";
            case Prefecture.Gihu:
                return "岐阜県";
            case Prefecture.Shizuoka:
                return "静岡県";
            case Prefecture.Aichi:
                return "愛知県";
            case Prefecture.Mie:
                return "三重県";
            case Prefecture.Shiga:
                return "滋賀県";
            case Prefecture.Kyoto:
                return "京都府";
            case Prefecture.Oosaka:
                return "大阪府";
            case Prefecture.Hyougo:
                return "兵庫県";
            case Prefecture.Nara:
                return "奈良県";
            case Prefecture.Wakayama:
                return "和歌山県";
            case Prefecture.Tottori:
                return "鳥取県";
            case Prefecture.Simane:
                return "島根県";
            case Prefecture.Okayama:
                return "岡山県";
            case Prefecture.Hiroshima:
                return "広島県";
            case Prefecture.Yamaguti:
                return "山口県";
            case Prefecture.Tokushima:
                return "徳島県";
            case Prefecture.Kagawa:
                return "香川県";
            case Prefecture.Ehime:
                return "愛媛県";
            case Prefecture.Kouchi:
                return "高知県";
            case Prefecture.Hukuoka:
                return "福岡県";
            case Prefecture.Saga:
                return "佐賀県";
            case Prefecture.Nagasaki:
                return "長崎県";
            case Prefecture.Kumamoto:
                return "熊本県";
            case Prefecture.Ooita:
                return "大分県";
            case Prefecture.Miyazaki:
                return "宮崎県";
            case Prefecture.Kagoshima:
                return "鹿児島県";
            case Prefecture.Okinawa:
                return "沖縄県";

            default:
                return string.Empty;
        }
    }
}

/// <summary>
/// Serializable so the unlockData list in PondData can be edited in the inspector and saved with
/// the asset.
/// </summary>
[System.Serializable]
public class UnlockData
{
    public UnlockType   type;
    public string       id;
    public int          count;
}
