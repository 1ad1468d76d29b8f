/*
 * Keeps the inspector-set item catalogues and stores owned items as numbered slots in ES2 save
 * data. The Add methods pick a catalogue entry, either by index or at random, and pass it to a
 * Save method. The Save method writes the entry into the first free slot of its kind, BATTERY0 to
 * BATTERY99, PULLOUT, CAPTURE or BOOST, as a marker key plus NAME, POWER, DURABILITY, ENDURANCE
 * and either USED or C_TYPE keys. The Get methods read a slot back by its tag, the Update methods
 * rewrite one field, and DeleateItem and AllReset remove slots. Fish points and diamonds skip
 * slots and go to PlayerCore.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemCore : SingletonMonoBehaviour<ItemCore>
{
    /// <summary>
    /// The numeric values follow declaration order, with None as 0 and Boost as 6. The int
    /// overloads of GetItemInfo and AddItem, and the message box save string, store these numbers,
    /// so reordering members changes what saved numbers mean.
    /// </summary>
    public enum ItemType
    {
        None,
        FishPoint,
        Diamond,
        Battery,
        PullOut,
        Capture,
        Boost,
    }

    /// <summary>
    /// GetItemInfo builds a fresh instance on every call to carry display data.
    /// </summary>
    public class ItemInfo
    {
        public Sprite itemSprite;
        public string itemName;
        public string itemDiscription;

        public ItemInfo(Sprite _s, string _n, string _discription)
        {
            itemSprite = _s;
            itemName = _n;
            itemDiscription = _discription;
        }
    }

    public Sprite m_FishPoint;

    public Sprite m_Diamond;

    /// <summary>
    /// The Add methods, GetItemInfo and AddItem index this list by _typeNumber, and an index
    /// outside it throws ArgumentOutOfRangeException before anything is saved.
    /// </summary>
    public List<BatteryItem> m_BatteryItems = new List<BatteryItem>();

    public List<PullOutItem> m_PullOutItems = new List<PullOutItem>();

    /// <summary>
    /// The capture catalogue is split across three lists, and GetCaptureItemList picks one by
    /// CaptureType.
    /// </summary>
    public List<CaptureItem> m_TamoItems = new List<CaptureItem>();

    public List<CaptureItem> m_ToamiItems = new List<CaptureItem>();

    public List<CaptureItem> m_ZibikiItems = new List<CaptureItem>();

    public List<BoostItem> m_BoostItems = new List<BoostItem>();

    /// <summary>
    /// Holds one saved battery, pull-out or boost slot as read by a Get method. pass is the slot
    /// tag, such as BATTERY3, and it is the key prefix that UpdateItemEndurance, UpdateItemUsed and
    /// DeleateItem expect. Changing these fields writes nothing back to save data.
    /// </summary>
    public class ItemC
    {
        public string pass;

        public string name;

        public int power;

        public int durability;

        public int endurance;

        public string used;

        public ItemC(string _pass, string _name, int _power, int _durability, int _endurance, string _used)
        {
            pass = _pass;
            name = _name;
            power = _power;
            durability = _durability;
            endurance = _endurance;
            used = _used;
        }
    }

    /// <summary>
    /// Capture slots store C_TYPE in place of USED, so this carries the capture type instead of a
    /// used string.
    /// </summary>
    public class CaptureItemC
    {
        public string pass;

        public string name;

        public int power;

        public int durability;

        public int endurance;

        public CaptureItem.CaptureType type;

        public CaptureItemC(string _pass, string _name, int _power, int _durability, int _endurance, CaptureItem.CaptureType _type)
        {
            pass = _pass;
            name = _name;
            power = _power;
            durability = _durability;
            endurance = _endurance;
            type = _type;
        }
    }

    protected override void Init()
    {
    }

    /// <summary>
    /// Scans indices 0 to 99 of every kind, the same range the Save methods fill. A slot counts as
    /// present when its marker key exists, and DeleateItem then removes the marker and each field
    /// key found.
    /// </summary>
    public void AllReset()
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "BATTERY" + i;
            if (ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                DeleateItem(text);
            }
        }
        for (int j = 0; j < 100; j++)
        {
            string text2 = "PULLOUT" + j;
            if (ES2.Exists("SData?tag=" + text2 + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                DeleateItem(text2);
            }
        }
        for (int k = 0; k < 100; k++)
        {
            string text3 = "CAPTURE" + k;
            if (ES2.Exists("SData?tag=" + text3 + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                DeleateItem(text3);
            }
        }
        for (int l = 0; l < 100; l++)
        {
            string text4 = "BOOST" + l;
            if (ES2.Exists("SData?tag=" + text4 + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                DeleateItem(text4);
            }
        }
    }

    /// <summary>
    /// Saves _count separate slots holding the same entry, and zero or a negative count saves none.
    /// Once all 100 BOOST slots are taken, the remaining saves return false and are ignored, so
    /// fewer than _count may be stored.
    /// </summary>
    public void AddBoost(int _iNumber, int _count)
    {
        for (int i = 0; i < _count; i++)
        {
            SaveBoostItem(m_BoostItems[_iNumber]);
        }
    }

    public void AddBoost()
    {
        // The int overload of Random.Range excludes the maximum, so index runs from 0 to Count-1.
        // With an empty list it returns 0 and the indexer throws.
        int index = Random.Range(0, m_BoostItems.Count);
        SaveBoostItem(m_BoostItems[index]);
    }

    public void AddCapture(int _iNumber, int _count, CaptureItem.CaptureType _type)
    {
        for (int i = 0; i < _count; i++)
        {
            SaveCaptureItem(GetCaptureItemList(_type)[_iNumber]);
        }
    }

    private List<CaptureItem> GetCaptureItemList(CaptureItem.CaptureType _type)
    {
        // Starting from m_TamoItems makes any CaptureType without a case below fall back to that
        // list.
        List<CaptureItem> list = m_TamoItems;
        switch (_type)
        {
            case CaptureItem.CaptureType.Tap:
                list = m_TamoItems;
                break;
            case CaptureItem.CaptureType.Drag:
                list = m_ToamiItems;
                break;
            case CaptureItem.CaptureType.UpDown:
                list = m_ZibikiItems;
                break;
        }
        return list;
    }

    public void AddCapture()
    {
        // The random pick draws only from m_TamoItems, so the other two capture lists are
        // reachable only through the indexed overload.
        int index = Random.Range(0, m_TamoItems.Count);
        SaveCaptureItem(m_TamoItems[index]);
    }

    public void AddBattery(int _iNumber, int _count)
    {
        for (int i = 0; i < _count; i++)
        {
            SaveBatteryItem(m_BatteryItems[_iNumber]);
        }
    }

    public void AddBattery()
    {
        int index = Random.Range(0, m_BatteryItems.Count);
        SaveBatteryItem(m_BatteryItems[index]);
    }

    public void AddPullOut(int _iNumber, int _count)
    {
        for (int i = 0; i < _count; i++)
        {
            SavePullOutItem(m_PullOutItems[_iNumber]);
        }
    }

    public void AddPullOut()
    {
        int index = Random.Range(0, m_PullOutItems.Count);
        SavePullOutItem(m_PullOutItems[index]);
    }

    private ItemType GetNumberToItemType(int _itemtypeNumber)
    {
        // Enum.ToObject does no range check. For example, 9 becomes an undefined ItemType, which
        // GetItemInfo turns into null and AddItem ignores.
        return (ItemType)System.Enum.ToObject(typeof(ItemType), _itemtypeNumber);
    }

    public ItemInfo GetItemInfo(int _itemtypeNumber, int _typeNumber)
    {
        // No capture type is passed, so capture info always comes from the Tap list here.
        return GetItemInfo(GetNumberToItemType(_itemtypeNumber), _typeNumber);
    }

    /// <summary>
    /// _typeNumber indexes the catalogue of the given kind. FishPoint and Diamond ignore it and
    /// return a fixed sprite with the same text as name and description. Boost has no case and
    /// falls to default, so it yields null just like None.
    /// </summary>
    public ItemInfo GetItemInfo(ItemType _type, int _typeNumber, CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
    {
        switch (_type)
        {
            case ItemType.Battery:
                return new ItemInfo(m_BatteryItems[_typeNumber].batterySprite, m_BatteryItems[_typeNumber].batteryName, m_BatteryItems[_typeNumber].batteryDetail);
            case ItemType.Capture:
                return new ItemInfo(GetCaptureItemList(_capType)[_typeNumber].captureSprite, GetCaptureItemList(_capType)[_typeNumber].captureName, GetCaptureItemList(_capType)[_typeNumber].captureDetail);
            case ItemType.PullOut:
                return new ItemInfo(m_PullOutItems[_typeNumber].pullOutSprite, m_PullOutItems[_typeNumber].pullOutName, m_PullOutItems[_typeNumber].pullOutDetail);
            case ItemType.FishPoint:
                return new ItemInfo(m_FishPoint, "フィッシュポイント", "フィッシュポイント");
            case ItemType.Diamond:
                return new ItemInfo(m_Diamond, "ダイヤ", "ダイヤ");
            case ItemType.None:
                return null;
            default:
                return null;
        }
    }

    public void AddItem(int _itemTypeNumber, int _typeNumber, int _count, int _captureType)
    {
        // The raw int is cast without a range check, and an undefined value lands on m_TamoItems
        // through GetCaptureItemList's fallback.
        CaptureItem.CaptureType type = (CaptureItem.CaptureType)System.Enum.ToObject(typeof(CaptureItem.CaptureType), _captureType);
        AddItem(GetNumberToItemType(_itemTypeNumber), _typeNumber, _count, type);
    }

    public void AddItem(int _itemTypeNumber, int _typeNumber, int _count, CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
    {
        // A call with exactly three ints resolves here, so capture items then come from the Tap
        // list.
        AddItem(GetNumberToItemType(_itemTypeNumber), _typeNumber, _count, _capType);
    }

    /// <summary>
    /// Each case logs first, reading the catalogue name, so a bad _typeNumber throws before any
    /// slot is written. FishPoint and Diamond ignore _typeNumber and hand _count to PlayerCore as
    /// an amount. Boost has no case, so boosts are added only through AddBoost.
    /// </summary>
    public void AddItem(ItemType _type, int _typeNumber, int _count, CaptureItem.CaptureType _capType = CaptureItem.CaptureType.Tap)
    {
        switch (_type)
        {
            case ItemType.Battery:
                Debug.Log(m_BatteryItems[_typeNumber].batteryName + "を" + _count + " 個追加");
                AddBattery(_typeNumber, _count);
                break;
            case ItemType.Capture:
                Debug.Log(GetCaptureItemList(_capType)[_typeNumber].captureName + "を" + _count + " 個追加");
                AddCapture(_typeNumber, _count, _capType);
                break;
            case ItemType.PullOut:
                Debug.Log(m_PullOutItems[_typeNumber].pullOutName + "を" + _count + " 個追加");
                AddPullOut(_typeNumber, _count);
                break;
            case ItemType.FishPoint:
                Debug.Log("ポイント を" + _count + " P追加");
                SingletonMonoBehaviour<PlayerCore>.Instance.AddFishPoint(_count);
                break;
            case ItemType.Diamond:
                Debug.Log("ダイヤモンド を" + _count + " 個追加");
                SingletonMonoBehaviour<PlayerCore>.Instance.AddDiamond(_count);
                break;
            case ItemType.None:
                Debug.Log("Error");
                break;
        }
    }

    public ItemType StringToItemType(string _iString)
    {
        // Compares exact, case-sensitive member names, and anything unmatched returns None; for
        // example "Battery" gives Battery while "battery" gives None.
        ItemType result = ItemType.None;
        System.Array values = System.Enum.GetValues(typeof(ItemType));
        for (int i = 0; i < values.Length; i++)
        {
            if (values.GetValue(i).ToString() == _iString)
            {
                result = (ItemType)values.GetValue(i);
            }
        }
        return result;
    }

    /// <summary>
    /// Only logs the key of each occupied slot and changes no data.
    /// </summary>
    private void CheckAllBattery()
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "BATTERY" + i;
            if (ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                Debug.Log("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
            }
        }
    }

    private void CheckAllPullOut()
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "PULLOUT" + i;
            if (ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                Debug.Log("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
            }
        }
    }

    /// <summary>
    /// Scans upward for the first index whose marker key is missing, so freed slots are reused
    /// before higher ones. With BATTERY0 and BATTERY2 taken, for example, the item goes into
    /// BATTERY1. The marker's value is the tag itself. When all 100 are taken it writes nothing and
    /// returns false.
    /// </summary>
    public bool SaveBatteryItem(BatteryItem _bItem)
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "BATTERY" + i;
            if (!ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                ES2.Save(text, "SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_bItem.batteryName, "SData?tag=" + text + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_bItem.batteryPower, "SData?tag=" + text + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_bItem.batteryDurability, "SData?tag=" + text + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                // ENDURANCE is seeded from batteryDurability, so a new item starts with endurance
                // equal to its durability until UpdateItemEndurance changes it.
                ES2.Save(_bItem.batteryDurability, "SData?tag=" + text + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                // USED starts empty and is changed later only through UpdateItemUsed.
                ES2.Save(string.Empty, "SData?tag=" + text + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// _bPass must be a full slot tag such as BATTERY5, since each key is built by appending a
    /// field name to it. No existence check is made here, so callers pass tags of occupied slots.
    /// </summary>
    public ItemC GetBatteryItem(string _bPass)
    {
        ItemC result = new ItemC(_bPass, ES2.Load<string>("SData?tag=" + _bPass + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _bPass + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _bPass + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _bPass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<string>("SData?tag=" + _bPass + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        return result;
    }

    /// <summary>
    /// Uses the same first-free-slot scheme as SaveBatteryItem under the PULLOUT prefix, with
    /// endurance seeded from durability and USED empty.
    /// </summary>
    public bool SavePullOutItem(PullOutItem _pPass)
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "PULLOUT" + i;
            if (!ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                ES2.Save(text, "SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.pullOutName, "SData?tag=" + text + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.pullOutPower, "SData?tag=" + text + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.pullOutDurability, "SData?tag=" + text + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.pullOutDurability, "SData?tag=" + text + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(string.Empty, "SData?tag=" + text + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Apart from the tag passed in, this reads the same keys as GetBatteryItem.
    /// </summary>
    public ItemC GetPullOutItem(string _pPass)
    {
        ItemC result = new ItemC(_pPass, ES2.Load<string>("SData?tag=" + _pPass + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<string>("SData?tag=" + _pPass + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        return result;
    }

    /// <summary>
    /// Writes C_TYPE where the other kinds write USED, so a capture slot has no USED key. The
    /// stored type comes from the item's own captureType, not from which list it was taken.
    /// </summary>
    public bool SaveCaptureItem(CaptureItem _pPass)
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "CAPTURE" + i;
            if (!ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                ES2.Save(text, "SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.captureName, "SData?tag=" + text + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.capturePower, "SData?tag=" + text + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.captureDurability, "SData?tag=" + text + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.captureDurability, "SData?tag=" + text + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.captureType, "SData?tag=" + text + "C_TYPE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads C_TYPE back as a CaptureType, so it fits only CAPTURE slots; the ItemC getters would
    /// look for a USED key these slots lack.
    /// </summary>
    public CaptureItemC GetCaptureItem(string _pPass)
    {
        CaptureItemC result = new CaptureItemC(_pPass, ES2.Load<string>("SData?tag=" + _pPass + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<CaptureItem.CaptureType>("SData?tag=" + _pPass + "C_TYPE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        return result;
    }

    /// <summary>
    /// Uses the same first-free-slot scheme under the BOOST prefix, with endurance seeded from
    /// durability and USED empty.
    /// </summary>
    public bool SaveBoostItem(BoostItem _pPass)
    {
        for (int i = 0; i < 100; i++)
        {
            string text = "BOOST" + i;
            if (!ES2.Exists("SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
            {
                ES2.Save(text, "SData?tag=" + text + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.boostName, "SData?tag=" + text + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.boostPower, "SData?tag=" + text + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.boostDurability, "SData?tag=" + text + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(_pPass.boostDurability, "SData?tag=" + text + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                ES2.Save(string.Empty, "SData?tag=" + text + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Apart from the tag passed in, this reads the same keys as GetBatteryItem.
    /// </summary>
    public ItemC GetBoostItem(string _pPass)
    {
        ItemC result = new ItemC(_pPass, ES2.Load<string>("SData?tag=" + _pPass + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<int>("SData?tag=" + _pPass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"), ES2.Load<string>("SData?tag=" + _pPass + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ"));
        return result;
    }

    /// <summary>
    /// The slot's marker is not checked. Writing to a free tag creates only this key, and the Save
    /// scans still treat that slot as free because they look only at the marker.
    /// </summary>
    public void UpdateItemEndurance(string _pass, int _endurance)
    {
        ES2.Save(_endurance, "SData?tag=" + _pass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
    }

    /// <summary>
    /// Works with any slot tag, but only battery, pull-out and boost slots start with a USED key.
    /// </summary>
    public void UpdateItemUsed(string _pass, string _used)
    {
        ES2.Save(_used, "SData?tag=" + _pass + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
    }

    /// <summary>
    /// Tries every field key that any kind uses, including both USED and C_TYPE, and deletes each
    /// one only if it exists, so one method serves all four kinds. Removing the marker is what
    /// frees the slot for the next Save.
    /// </summary>
    public void DeleateItem(string _pass)
    {
        // A null or empty tag is logged and ignored, so no key is built from an empty tag.
        if (string.IsNullOrEmpty(_pass))
        {
            Debug.Log("パスが入力されていません");
            return;
        }
        if (ES2.Exists("SData?tag=" + _pass + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
        if (ES2.Exists("SData?tag=" + _pass + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "NAME&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
        if (ES2.Exists("SData?tag=" + _pass + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "POWER&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
        if (ES2.Exists("SData?tag=" + _pass + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "DURABILITY&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
        if (ES2.Exists("SData?tag=" + _pass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "ENDURANCE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
        if (ES2.Exists("SData?tag=" + _pass + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "USED&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
        if (ES2.Exists("SData?tag=" + _pass + "C_TYPE&encrypt=true&encryptiontype=obfuscate&password=IKMZ"))
        {
            ES2.Delete("SData?tag=" + _pass + "C_TYPE&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
        }
    }
}
