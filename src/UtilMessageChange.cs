using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// テキスト変更スクリプト
/// ・備考
/// 表記する文章を取得しビューエリアに表記する
/// </summary>
public class UtilMessageChange : MonoBehaviour
{
    [SerializeField]
    private Text m_MessageText;     //!< 表記したい場所

    [TextArea]
    [SerializeField]
    private List<string> m_MessageList = new List<string>();    //!< 表記したいリスト

    /// <summary>
    /// テキスト変更
    /// ・備考
    /// イベントから値の取得を行い、表記を行う
    /// </summary>
    /// <param name="_number"> 表記したい番号 </param>
    public void ChangeText(int _number)
    {
        // _number must be between 0 and the list count minus one, or this throws
        // ArgumentOutOfRangeException.
        m_MessageText.text = m_MessageList[_number];
    }
}
