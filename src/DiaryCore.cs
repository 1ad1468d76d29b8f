/*
 * Stores and loads diary entries per pond. Each entry is a PNG file under the app's persistent
 * data path plus a comment and a capture time kept through ES2. A slot is addressed by pond name
 * and a one-based number: the image file is pond + "ScreenShot" + number + ".png", and each ES2
 * key joins saveTag, a field name, the pond, the number and a fixed suffix. CheckDiary counts an
 * entry as present only when all three parts exist. The public m_Set* fields describe the
 * screenshot waiting to be saved and must be set before SaveDiary runs.
 */
using System.IO;
using System;
using UnityEngine;

/// <summary>
/// DiaryPageの情報を利用するクラス
/// </summary>
public struct DiaryPage
{

    //  inspectorに公開しない
    public Texture m_Texture;   //紐づく画像
    /// <summary>
    /// A separate RGBA32 copy of m_Texture, made through a render target. It is a second texture
    /// object, so a caller that only displays m_Texture destroys it.
    /// </summary>
    public Texture2D m_Texture2D; //テクスチャから生成情報取得

    public string m_Comment;        //コメント
    public string m_SavePath;       //保存階層
    public DateTime m_CaptureDate;   //時刻

    //  コンストラクタ
    public DiaryPage(Texture _texture,
                        Texture2D _texture2D,
                        string _comment,
                        DateTime _captureDate,
                        string _savepass)
    {
        m_Texture = _texture;
        m_Texture2D = _texture2D;
        m_Comment = _comment;
        m_CaptureDate = _captureDate;
        m_SavePath = _savepass;
    }
}

public class DiaryCore : SingletonMonoBehaviour<DiaryCore> 
{
    /// <summary>
    /// Field names used inside ES2 keys. Comment slot 2 of a pond named A, for example, uses
    /// "SData?tag=COMMENTA2" followed by the suffix.
    /// </summary>
    private const string COMMENT = "COMMENT";
    private const string DATETIME = "DATETIME";
    private const string saveTag = "SData?tag=";
    /// <summary>
    /// Appended to every ES2 key after the slot number. Save, load, check and delete all build keys
    /// the same way, so the keys match.
    /// </summary>
    private const string ensurity = "&encrypt=true&encryptiontype=obfuscate&password=YOUR_SAVE_PASSWORD";

    /// <summary>
    /// Describes the screenshot waiting to be saved: its path relative to persistentDataPath,
    /// capture time, slot and pond. IsSaveImagePath sets the path and slot, SaveDiary reads the
    /// path and time, and PhotoContribution shows the pond name and time.
    /// </summary>
    public string m_SetImagePath;
    public DateTime m_SetDateTime;
    public int m_SetImageNumber;
    public string m_SetImagePondName;

    protected override void Init()
    {
        
    }

    /// <summary>
    /// 写真のサムネイルを取得する
    /// </summary>
    /// <param name="_pondName">池名</param>
    /// <param name="_pageNumber">取得したい番号</param>
    /// <returns></returns>
    public Texture GetPictureThumbnail(string _pondName, int _pageNumber)
    {
        // Builds the slot's file name. Pond A, slot 2 gives "AScreenShot2.png".
        string t_imagepath = _pondName + imageName + _pageNumber + fileName;

        Texture t_pictureTex = LoadTexture(t_imagepath);
        return t_pictureTex;
    }

    /// <summary>
    /// 数字を指定せずに写真のサムネイルを取得する
    /// </summary>
    /// <returns></returns>
    public Texture GetScreenShotThumbnail()
    {
        // The unnumbered "ScreenShot.png": the capture that has not yet been stored in a slot.
        string t_imagepath = imageName + fileName;

        Texture t_pictureTex = LoadTexture(t_imagepath);
        return t_pictureTex;
    }

    /// <summary>
    /// DiaryPageの情報を取得
    /// </summary>
    /// <param name="_pondName"></param>
    /// <param name="_pageNumber"></param>
    /// <returns></returns>
    public DiaryPage GetDiaryPage(string _pondName, int _pageNumber)
    {
        string t_imagepath = _pondName + imageName + _pageNumber + fileName;

        Texture t_pictureTex = LoadTexture(t_imagepath);

        // Builds the loaded texture, a render-target copy of it, and the comment and date read
        // from ES2. Both textures are new objects owned by the caller.
        DiaryPage n_page = new DiaryPage(t_pictureTex,
                                        LoadTexture2D(t_pictureTex),
                                        LoadDiaryPage<string>(COMMENT, _pondName, _pageNumber),
                                        LoadDiaryPage<DateTime>(DATETIME, _pondName, _pageNumber),
                                        t_imagepath);

        return n_page;
    }

    /// <summary>
    /// 日記を外部保存する
    /// </summary>
    /// <param name="_pondName"> 保存する池名 </param>
    /// <param name="_comment"> 書くコメント </param>
    /// <param name="_saveNumber"> 保存する番号 </param>
    public void SaveDiary(string _pondName, string _comment, int _saveNumber)
    {
        Debug.Log(_saveNumber + "番の写真のコメントと日時を記録しました");

        //外部ファイルに記入
        SaveDiaryPage<string>(_comment, COMMENT, _pondName, _saveNumber);
        // The time comes from m_SetDateTime, so that field must hold the capture time before this
        // call.
        SaveDiaryPage<DateTime>(m_SetDateTime, DATETIME, _pondName, _saveNumber);

        //画像を使いやすいように加工して
        string t_imagepath = m_SetImagePath;
        // Decodes the pending screenshot, copies it through a render target and re-encodes it to
        // PNG. Both temporary textures are destroyed once the bytes exist.
        Texture t_picturetex = LoadTexture(t_imagepath);
        Texture2D t_picture2d = LoadTexture2D(t_picturetex);
        byte[] t_SetPngData = t_picture2d.EncodeToPNG();
        Destroy(t_picturetex);
        Destroy(t_picture2d);

        //指定した番号に上書きします
        string t_savepath = _pondName + imageName + _saveNumber + fileName;
        t_savepath = Application.persistentDataPath + "/" + t_savepath;
        File.WriteAllBytes(t_savepath, t_SetPngData);
    }

    /// <summary>
    /// 保存可能番号を取得
    /// 上限まで行き来しても数字の保存場所がいっぱいだった場合は0を返します
    /// </summary>
    /// <param name="_pondName"></param>
    /// <returns></returns>
    public int GetNotUseNumber(string _pondName)
    {
        //上限が確定
        int t_pictureResetCount = PlayerCore.Instance.GetPictureMaxHolder(_pondName);
        int saveNumber = 0;

        //上限までの番号を見てみる
        for (int i = 1; i < (t_pictureResetCount + 1); i = i + 1)
        {
            if(!CheckImagePath(_pondName + imageName + i + fileName))
            {
                saveNumber = i;
                return saveNumber;
            }
        }

        return saveNumber;
    }

    /// <summary>
    /// 日記を外部ファイルから削除する
    /// </summary>
    /// <param name="_pondName">池名</param>
    /// <param name="_number">番号</param>
    public void DeleateDiary(string _pondName, int _number)
    {
        //png
        string t_pngPath = _pondName + imageName + _number + fileName;
        //保存してあった場合は
        if(CheckImagePath(t_pngPath))
        {
            //削除
            string t_DeleatePath = t_pngPath;
            // Each part is removed only if it exists, so an entry that is missing some parts is
            // still cleared of the rest.
            t_DeleatePath = Application.persistentDataPath + "/" + t_DeleatePath;
            System.IO.File.Delete(t_DeleatePath);
        }

        //comment
        //保存してあった場合は

        if (CheckDiaryPage(COMMENT, _pondName, _number))
        {
            //削除
            string t_DeleatePath = saveTag + COMMENT + _pondName + _number + ensurity;
            ES2.Delete(t_DeleatePath);
        }

        //dateTime
        if (CheckDiaryPage(DATETIME, _pondName, _number))
        {
            //削除
            string t_DeleatePath = saveTag + DATETIME + _pondName + _number + ensurity;
            ES2.Delete(t_DeleatePath);
        }
    }

    /// <summary>
    /// 保存場所があるかの確認
    /// </summary>
    /// <param name="_pondName"></param>
    /// <returns></returns>
    public bool IsSaveImagePath(string _pondName)
    {
        //v もとのスクリーンショットから見ていく
        string t_directoryPath = string.Empty;
        string t_imageName = imageName;
        t_directoryPath = imageName + fileName;

        // Ignores the pond name. The pending image is always the unnumbered screenshot, assigned
        // to slot 1, and the method always returns true.
        m_SetImagePath = t_directoryPath;
        m_SetImageNumber = 1;

        return true;
    }

    /// <summary>
    /// 日記が完成しているかを確認する
    /// </summary>
    /// <param name="_pondName"></param>
    /// <param name="_number"></param>
    /// <returns></returns>
    public bool CheckDiary(string _pondName, int _number)
    {
        //png
        string t_pngPath = _pondName + imageName + _number + fileName;
        // Checks the PNG first, then the comment, then the date. Any missing part makes the slot
        // count as empty.
        if (!CheckImagePath(t_pngPath))
        {
            return false;
        }

        //comment
        if (!CheckDiaryPage(COMMENT, _pondName, _number))
        {
            return false;
        }

        //dateTime
        if (!CheckDiaryPage(DATETIME, _pondName, _number))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// パスを調べるメソッド
    /// </summary>
    /// <param name="_imagePath"></param>
    /// <returns></returns>
    private bool CheckImagePath(string _imagePath)
    {
        //フォルダ内にファイルがあるかを確認し
        string t_directoryPath = _imagePath;
        t_directoryPath = Application.persistentDataPath + "/" + t_directoryPath;

        // Tests only whether the file exists, relative to persistentDataPath.
        return File.Exists(t_directoryPath);
    }
    
    /// <summary>
    /// パスを調べるメソッド
    /// </summary>
    /// <param name="_pondName"></param>
    /// <returns></returns>
    private bool CheckDiaryPage(string _contentSaveKey, string _pondName,  int _number)
    {
        //フォルダ内にファイルがあるかを確認し
        string t_directoryPath = saveTag + _contentSaveKey + _pondName + _number + ensurity;

        return ES2.Exists(t_directoryPath); ;
    }

    private T LoadDiaryPage<T>(string _contentSaveKey, string _pondName, int _number)
    {
        // Uses the same key scheme as SaveDiaryPage and CheckDiaryPage. T must match the type the
        // value was saved with: string for COMMENT and DateTime for DATETIME.
        string t_directoryPath = saveTag + _contentSaveKey + _pondName + _number + ensurity;
        return ES2.Load<T>(t_directoryPath);
    }

    private void SaveDiaryPage<T>(T _param, string _contentSaveKey, string _pondName, int _number)
    {
        string t_directoryPath = saveTag + _contentSaveKey + _pondName + _number + ensurity; ;
        ES2.Save<T>(_param, t_directoryPath);
    }

    private Texture LoadTexture(string _path)
    {
        // The 1x1 size is only a starting size. LoadImage resizes the texture to the PNG's own
        // dimensions.
        return (ReadTexture(_path, 1, 1));
    }

    /// <summary>
    /// Copies through a temporary render target, restores the previous active RenderTexture
    /// afterwards and destroys the render target.
    /// </summary>
    private Texture2D LoadTexture2D(Texture self)
    {
        var width = self.width;
        var height = self.height;
        var format = TextureFormat.RGBA32;

        var t_returnTex = new Texture2D(width, height, format, false);

        var active = RenderTexture.active;
        var render = new RenderTexture(width, height, 32);

        // ReadPixels copies only from the active render target, so the source is first drawn into
        // a temporary RenderTexture of the same size.
        Graphics.Blit(self, render);

        RenderTexture.active = render;
        var rect = new Rect(0, 0, render.width, render.height);
        t_returnTex.ReadPixels(rect, 0, 0);
        t_returnTex.Apply();

        // Restores the previously active target so later rendering is unaffected by this copy.
        RenderTexture.active = active;
        Destroy(render);
        return t_returnTex;
    }

    /// <summary>
    /// 任意の事前登録画像を読み込む
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public byte[] ReadPngFile(string path)
    {
        string t_path = path;
        t_path = Application.persistentDataPath + "/" + path;
        // FileMode.Open throws FileNotFoundException when the file is absent, and no existence
        // check is made here.
        FileStream fileStream = new FileStream(t_path, FileMode.Open, FileAccess.Read);

        BinaryReader bin = new BinaryReader(fileStream);
        byte[] values = bin.ReadBytes((int)bin.BaseStream.Length);

        // Closing the reader also closes the underlying FileStream.
        bin.Close();

        return values;
    }

    /// <summary>
    /// pathからtextureを作成する
    /// </summary>
    /// <param name="path"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    private Texture ReadTexture(string path, int width, int height)
    {
        byte[] tet = ReadPngFile(path);

        Texture2D texture = new Texture2D(width, height);
        // Replaces the texture's contents and size with the decoded PNG.
        texture.LoadImage(tet);
        return texture;
    }

    string imageName
    {
        get
        {
            // The shared middle part of every slot file name and of the pending screenshot's name.
            return "ScreenShot";
        }
    }

    string fileName
    {
        get
        {
            return ".png";
        }
    }
}
