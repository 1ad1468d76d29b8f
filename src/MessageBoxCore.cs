/*
 * Holds pending item gifts and keeps them in one save key as a single string of
 * "message,count,typeNumber;" entries. Start loads the list. SetMessageBox reloads it, appends an
 * entry and saves. ReceiveItem and AllReceiveItem grant items through ItemCore, drop entries, then
 * save and reload so each m_listNumber matches its list position again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ItemMessage
{
    public string message;
    public int m_itemnum;
    public ItemCore.ItemType m_type;
    /// <summary>
    /// This is the entry's position in the list. It is not saved and is reassigned on every load.
    /// </summary>
    public int m_listNumber;

    public ItemMessage(string _message, int _number, ItemCore.ItemType _type, int _listNumber)
    {
        message = _message;
        m_itemnum = _number;
        m_type = _type;
        m_listNumber = _listNumber;
    }

    public void DebugPrint()
    {
        Debug.Log(message + " " + m_itemnum + " " + m_type);
    }
}

public class MessageBoxCore : SingletonMonoBehaviour<MessageBoxCore>
{
    public List<ItemMessage> m_MessageBox = new List<ItemMessage>();

    protected override void Init()
    {
        m_MessageBox.Clear();
    }

    private void Start()
    {
        LoadMessageBox();
    }

    /// <summary>
    /// Messages must not contain ',' or ';', because those separate fields and entries on load. For
    /// example, entries A with 1 battery and B with 5 pull-outs save as "A,1,3;B,5,4;", and an
    /// empty list saves an empty string.
    /// </summary>
    public void SaveMessageBox()
    {
        string text = string.Empty;
        foreach (ItemMessage item in m_MessageBox)
        {
            text = text + item.message + ",";
            text = text + item.m_itemnum.ToString() + ",";
            text = text + (int)item.m_type + ";";
        }
        ES2.Save(text, "SData?tag=MESSAGE_BOX&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
    }

    private void LoadMessageBox()
    {
        m_MessageBox.Clear();
        if (!HasMessageBox()) return;
        string[] array = ES2.Load<string>("SData?tag=MESSAGE_BOX&encrypt=true&encryptiontype=obfuscate&password=IKMZ").Split(';');
        int num = 0;
        foreach (string text in array)
        {
            string[] array2 = text.Split(',');
            // The trailing ';' leaves an empty last piece, which this check skips. num counts only
            // kept entries, so it equals each entry's list position.
            if (!(array2[0] == string.Empty))
            {
                m_MessageBox.Add(new ItemMessage(array2[0], int.Parse(array2[1]), (ItemCore.ItemType)Enum.ToObject(typeof(ItemCore.ItemType), int.Parse(array2[2])), num));
                num++;
            }
        }
    }

    private bool HasMessageBox()
    {
        return ES2.Exists("SData?tag=MESSAGE_BOX&encrypt=true&encryptiontype=obfuscate&password=IKMZ");
    }

    public void SetMessageBox(string _message, int _itemnum, ItemCore.ItemType _type)
    {
        // Reloads first so the new entry is appended to the saved list rather than to whatever is
        // in memory.
        LoadMessageBox();
        string text = _message + "," + _itemnum.ToString() + "," + (int)_type + ";";
        m_MessageBox.Add(new ItemMessage(_message, _itemnum, _type, m_MessageBox.Count));
        SaveMessageBox();
    }

    public void ReceiveItem(int _boxNumber)
    {
        // _boxNumber is a list position, which matches m_listNumber after every load.
        UiCore.Instance.SystemWindow("アイテムを受け取りました\n" + m_MessageBox[_boxNumber].m_type + "を" + m_MessageBox[_boxNumber].m_itemnum + "獲得");
        // A gift records no catalogue number, so it grants the first item of its kind.
        ItemCore.Instance.AddItem(m_MessageBox[_boxNumber].m_type, 0, m_MessageBox[_boxNumber].m_itemnum);
        m_MessageBox.RemoveAt(_boxNumber);
        SaveMessageBox();
        LoadMessageBox();
    }

    public void AllReceiveItem()
    {
        string text = string.Empty;
        if (m_MessageBox.Count == 0)
        {
            UiCore.Instance.SystemWindow("受け取れるアイテムがありません！");
            return;
        }
        // Indexed by each ItemType's numeric value to total counts per type for the summary. For
        // example, Battery entries of 1 and 2 show as "Battery:3", while each entry is still
        // granted separately below.
        int[] array = new int[Enum.GetValues(typeof(ItemCore.ItemType)).Length];
        foreach (ItemMessage item in m_MessageBox)
        {
            array[(int)item.m_type] += item.m_itemnum;
            ItemCore.Instance.AddItem(item.m_type, 0, item.m_itemnum);
        }
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] != 0)
            {
                text = text + (ItemCore.ItemType)Enum.ToObject(typeof(ItemCore.ItemType), i) + ":" + array[i] + "\n";
            }
        }
        UiCore.Instance.SystemWindow("以下のアイテムを獲得しました\n" + text);
        m_MessageBox.Clear();
        SaveMessageBox();
        LoadMessageBox();
    }

    public void DebugAddMessage(int _number)
    {
        // Any number other than 0, 1 or 2 adds nothing.
        switch (_number)
        {
            case 0:
                SetMessageBox("デバック1", 1, ItemCore.ItemType.Battery);
                break;
            case 1:
                SetMessageBox("デバック2", 1, ItemCore.ItemType.PullOut);
                break;
            case 2:
                SetMessageBox("デバック3", 1, ItemCore.ItemType.Capture);
                break;
        }
    }
}
