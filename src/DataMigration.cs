/*
 * Moves a save between devices through NCMB. SendMigrationCode draws a 12-character code and
 * checks the MIGRATION class for a record with that code. If none exists it saves a record, and
 * SendMigrationData uploads the raw SData save as a file named by the code, then writes the code
 * and a DM flag into local SData. Awake looks for that DM flag and, if it exists, hides
 * m_DisableObjects and shows the code, so the issuing device can no longer be played.
 * Authentication looks up the code typed into m_InputField, and GetMigrationData writes the
 * downloaded file over local SData and then deletes the server file and the record. Each server
 * failure shows a window with SceneCore BackTitle as its callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class DataMigration : MonoBehaviour
{
    /// <summary>
    /// NCMB class that holds one record per issued code. SendMigrationCode, Authentication and
    /// DeleateMigrationCode all query it on the Code field.
    /// </summary>
    private const string MIGRATION_CLASS = "MIGRATION";

    /// <summary>
    /// Tag whose presence alone marks this device as having issued a code. CheckMigrationPass tests
    /// only that the tag exists, never its value.
    /// </summary>
    private const string MIGRATION_PASS = "DM";
    
    //発行時の情報
    private const string MIGRATION_CODE = "CODE";

    /// <summary>
    /// Appended to every tagged ES2 path in this class, so the save in SendMigrationData and the
    /// loads in SetDisableObject and SendMigrationCode all use the same options.
    /// </summary>
    private const string Password = "&encrypt=true&encryptiontype=obfuscate&password=ES2_PASSWORD_PLACEHOLDER";

    public InputField m_InputField;
    /// <summary>
    /// Objects hidden once a code has been issued. If the list is empty, SetDisableObject returns
    /// before it shows the warning window as well.
    /// </summary>
    public List<GameObject> m_DisableObjects = new List<GameObject>();

    private void Awake()
    {
        // Running in Awake hides the objects before the first frame when a code was already issued
        // here.
        SetDisableObject();
    }

    public void DelateData()
    {
        Debug.Log("データを削除しました");
        // Deletes the whole SData file, and the DM and CODE tags with it, so CheckMigrationPass
        // returns false afterwards and a new code can be issued.
        ES2.Delete("SData");
    }

    private void SetDisableObject()
    {
        // Both checks come before the load, so the CODE tag is read only when the DM flag exists.
        if(!CheckMigrationPass()) return;
        if (m_DisableObjects.Count == 0) return;

        for(int i = 0; i < m_DisableObjects.Count; i++)
        {
            m_DisableObjects[i].SetActive(false);
        }

        string code = ES2.Load<string>("SData?tag=" + MIGRATION_CODE + Password);
        SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("引き継ぎコードが発行されています\n" + code + "\nこの端末ではプレイすることができません");
    }

    private bool CheckMigrationPass()
    {
        // Only the tag's existence is checked. Its stored bool is not read.
        return ES2.Exists("SData?tag=" + MIGRATION_PASS + Password);
    }

    //引き継ぎコードを発行する
    public void SendMigrationCode()
    {
        // A device that has already issued a code shows the stored code again instead of drawing a
        // second one.
        if (CheckMigrationPass())
        {
            string code = ES2.Load<string>("SData?tag=" + MIGRATION_CODE + Password);
            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("既に引き継ぎコードが発行されています\n" + code);
            return;
        }

        //ユーザーの引き継ぎコード(固有のもの?かぶってしまったら問題なので)
        //ncmbに入っていなかったら
        string createUUID = StringUtils.GeneratePassword(12);
        // Looks for an existing record with the fresh code, so two devices never share one code.
        NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>(MIGRATION_CLASS);
        query.WhereEqualTo("Code", createUUID);
        query.FindAsync((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) =>
        {
            // A query error stops the issue at this point. No record or file has been written yet.
            if (e != null)
            {
                //取得失敗
                Debug.Log("取得失敗");
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります", SingletonMonoBehaviour<SceneCore>.Instance.
                    BackTitle);
            }
            else
            {
                // Zero matches means the code is free. On a match, the else branch calls
                // SendMigrationCode again, which draws a new code and repeats the query until it
                // finds a free one.
                if (objList.Count == 0)
                {
                    //求めていた要素なし
                    NCMB.NCMBObject targetObj = new NCMB.NCMBObject(MIGRATION_CLASS);
                    targetObj["Code"] = createUUID;
                    targetObj["UserComfirm"] = false;
                    // The upload below starts only once this record is saved, so a code is never
                    // stored without its record.
                    targetObj.SaveAsync((NCMB.NCMBException error) =>
                    {
                        if (error != null)
                        {
                            //保存失敗
                            SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります",
                                SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
                        }
                        else
                        {
                            //UUIDを更新し保存
                            SendMigrationData(createUUID);
                        }
                    });
                }
                else
                {
                    //既に同じコードが存在するので、再度発行
                    SendMigrationCode();
                }        
            }
        });
    }

    /// <summary>
    /// Passed to the window that reports the new code. It changes to the Start scene and destroys
    /// the object named UICanvas.
    /// </summary>
    private void LoadStart()
    {
        SingletonMonoBehaviour<SceneCore>.Instance.PowerChangeScene(SceneCore.SceneType.Start);
        Destroy(GameObject.Find("UICanvas"));
    }

    /// <summary>
    /// The DM tag is written only after this upload succeeds. The uploaded bytes therefore never
    /// contain it, and the device that redeems them is not blocked by SetDisableObject.
    /// </summary>
    private void SendMigrationData(string _code)
    {
        //ファイルを保存する
        byte[] saveFile = ES2.LoadRaw("SData");
        // The file name is the code itself. GetMigrationData and DeleateMigrationData rebuild the
        // same name from the entered code.
        NCMB.NCMBFile file = new NCMB.NCMBFile(_code, saveFile);
        file.SaveAsync((NCMB.NCMBException error) =>
        {
            if (error != null)
            {
                //取得失敗
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
            }
            else
            {
                Debug.Log("ncmbへのファイルのセーブが完了しました");
                //サーバーに保存成功したので端末に保存
                ES2.Save<string>(_code, "SData?tag=" + MIGRATION_CODE + Password);
                // The literal DM equals MIGRATION_PASS, which is the tag that CheckMigrationPass
                // and SetDisableObject look for.
                ES2.Save<bool>(true, "SData?tag=DM" + Password);
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("引き継ぎコードを発行しました\n" + _code, LoadStart);
            }
        });
    }

    //引き継ぎ認証
    public void Authentication()
    {
        //認証コードが一致するかどうか判定
        NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>(MIGRATION_CLASS);
        // The text is matched exactly as typed, so a code entered with different case or extra
        // spaces finds no record.
        query.WhereEqualTo("Code", m_InputField.text);
        query.FindAsync((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) =>
        {
            if (e != null)
            {
                //取得失敗
                Debug.Log("取得失敗");
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
            }
            else
            {
                if (objList.Count == 0)
                {
                    //求めていた要素なし
                    SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("引き継ぎコードを確認できませんでした");
                }
                else
                {
                    // The success window opens as soon as the record is found, before
                    // GetMigrationData's fetch completes. A fetch error then opens a second
                    // window.
                    SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("引き継ぎコードを確認しました!\nタイトルへ戻ります",
                        SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
                    GetMigrationData(m_InputField.text);
                }
            }
        });    
    }

    //認証に成功していたら引き継ぎデータを取得する
    private void GetMigrationData(string _pass)
    {
        NCMB.NCMBFile file = new NCMB.NCMBFile(_pass);
        // On success, the fetched bytes replace local SData before either delete starts. The two
        // deletes run without waiting for each other.
        file.FetchAsync((byte[] fileData, NCMB.NCMBException error) =>
        {
            if (error != null)
            {
                //取得失敗
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
            }
            else
            {
                //取得に成功したのでセーブデータに上書きする
                ES2.SaveRaw(fileData, "SData");
                //データを引き継いだので、サーバーのデータを削除する
                DeleateMigrationData(_pass);
                //また、発行用のデータも削除する
                DeleateMigrationCode(_pass);
            }
        });
    }


    /// <summary>
    /// Finds the record by code and deletes only the first match. DeleteAsync is called without a
    /// callback, so its outcome is not reported.
    /// </summary>
    private void DeleateMigrationCode(string _pass)
    {
        //認証コードが一致するかどうか判定
        NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject>(MIGRATION_CLASS);
        query.WhereEqualTo("Code", _pass);
        query.FindAsync((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) =>
        {
            if (e != null)
            {
                //取得失敗
                Debug.Log("取得失敗");
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
            }
            else
            {
                if (objList.Count == 0)
                {
                    Debug.Log("削除するファイルが見つかりませんでした");
                }
                else
                {
                    objList[0].DeleteAsync();
                    Debug.Log("発行者コードを削除します");
                }              
            }
        });
    }

    //データを削除する
    private void DeleateMigrationData(string _pass)
    {
        // Removes the uploaded file by the code name so that the same code cannot be redeemed for
        // the file again.
        NCMB.NCMBFile file = new NCMB.NCMBFile(_pass);
        file.DeleteAsync((NCMB.NCMBException error) =>
        {
            if (error != null)
            {
                //取得失敗
                SingletonMonoBehaviour<UiCore>.Instance.SystemWindow("データが取得できませんでした。\nタイトルへ戻ります",
                    SingletonMonoBehaviour<SceneCore>.Instance.BackTitle);
            }
            else
            {
                Debug.Log("取得したファイルの削除に成功しました");
            }
        });
    }

    public static class StringUtils
    {
        const string PASSWORD_CHARS = "0123456789abcdefghijklmnopqrstuvwxyz";

        public static string GeneratePassword(int length)
        {
            StringBuilder strBuilder = new StringBuilder(length);

            // Reads four bytes from the cryptographic generator for each character.
            using (System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < length; ++i)
                {
                    random.GetBytes(buffer);
                    // The four bytes form an unsigned int and the remainder by 36 picks the
                    // character. Example: the value 100 gives 100 % 36 = 28, which is the
                    // character s.
                    int index = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)PASSWORD_CHARS.Length);
                    char ch = PASSWORD_CHARS[index];
                    strBuilder.Append(ch);
                }
            }

            return strBuilder.ToString();
        }
    }
}
