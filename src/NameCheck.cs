/*
 * Validates a player name from the input field. NameSet rejects it with a message if it contains a
 * bad word or a run of five or more digits or separators. It is also rejected if it matches a
 * phone, postal code, mail or URL pattern, or is longer than 9 characters. Otherwise a success
 * message is shown. Checks run in that order and stop at the first failure, and the name is not
 * stored here.
 */
using System;
using Crosstales.BWF.Manager;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;


public class NameCheck : MonoBehaviour
{
    [SerializeField]
    private InputField m_Firld = null;

    public static bool IsPhoneNumber(string input)
    {

        if (string.IsNullOrEmpty(input))
        {

            return false;

        }

        // A leading 0, then groups of 1 to 4, 1 to 4 and exactly 4 digits joined by hyphens, e.g.
        // "01-2345-6789".
        return Regex.IsMatch(input, "^0\\d{1,4}-\\d{1,4}-\\d{4}$");

    }

    public bool IsZipCode(string input)
    {
        if (string.IsNullOrEmpty(input))
        {

            return false;

        }

        // Three digits, a hyphen, then four digits, e.g. "123-4567".
        return Regex.IsMatch(input, "^\\d\\d\\d-\\d\\d\\d\\d$",
          RegexOptions.IgnorePatternWhitespace);

    }

    public bool IsMailAddress(string input)
    {
        if (string.IsNullOrEmpty(input))
        {

            return false;

        }

        // Case-insensitive, with a final part of 2 to 4 letters after the last dot.
        return Regex.IsMatch(input, "^[A-Z0-9._%+-]+@[A-Z0-9.-]+\\.[A-Z]{2,4}$",
        RegexOptions.IgnoreCase);

    }

    public  bool IsUrl(string input)
    {
        if (string.IsNullOrEmpty(input))
        {

            return false;

        }

        // Accepts http or https, optionally preceded by an s.
        return Regex.IsMatch(input, "^s?https?://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+$");

    }

    /// <summary>
    /// The counter grows on each digit or separator and resets on any other character, returning
    /// true once it reaches count. With count 5, "ab12-34" reaches 5 on its last digit, while
    /// "12a345" never passes 3. Char.IsNumber also counts full-width and other Unicode numerals.
    /// </summary>
    public bool IsPhoneNumberCheck(string input, int count)
    {
        int flag = 0;       // ハイフン、数値以外が出たら初期化

        foreach (char c in input)
        {
            if (Char.IsNumber(c))
            {
                flag++;         // 数値が出たらFlagを足す
            }
            else if (c == '-' || c == 'ー' || c == '_')
            {
                flag++;
            }
            else
            {
                flag = 0;
            }
            if (flag >= count)
            {
                Debug.Log(count + "以上の連続した数値を摘出しました");
                return true;
            }
        }
        return false;
    }

    public void NameSet()
    {
        if (BadWordManager.Contains(m_Firld.text, new string[0]) == true)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("不適切なワードです");
            Debug.Log("Error BadFilter");
            return;
        }

        // Separators count toward the run, so "12-3-" already reaches 5.
        if(IsPhoneNumberCheck(m_Firld.text ,5) == true)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("不適切なワードです");
            Debug.Log("Error PhoneNumberCheck");
            return;
        }

        if (IsPhoneNumber(m_Firld.text) == true)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("不適切なワードです");
            Debug.Log("Error PhoneNumber");
            return;
        }

        if(IsZipCode(m_Firld.text) == true)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("不適切なワードです");
            Debug.Log("Error ZipCOde");
            return;
        }

        if(IsMailAddress(m_Firld.text) == true)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("不適切なワードです");
            Debug.Log("Error MailAddress");
            return;
        }

        if(IsUrl(m_Firld.text) == true)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("不適切なワードです");
            Debug.Log("Error URL");
            return;
        }

        // Length counts UTF-16 code units, so 9 is the longest accepted; it is checked last, so
        // pattern errors are reported first.
        if(m_Firld.text.Length > 9)
        {
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("名前が長すぎます");
            Debug.Log("Error Name Over " + m_Firld.text.Length);
            return;
        }

        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("名前の入力に成功しました！\nあなたの名前は\n" + m_Firld.text + "です");
    }
}
