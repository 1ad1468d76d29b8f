/*
 * Persists per-pond timers with ES2. Each timer is identified by the _pass string, and its start
 * DateTime and float progress are saved under tags formed from _pass plus a start or progress
 * suffix; for example, "Pond1" gives "Pond1start" and "Pond1progress". Setting, updating, reading,
 * deleting and checking a timer all use those same two entries.
 */
using UnityEngine;
using System;

public class TimeCore : SingletonMonoBehaviour<TimeCore> {

  /// <summary>
  /// 初期化
  /// </summary>
  protected override void Init() {
  }

  /// <summary>
  /// タイマーをセットする
  /// </summary>
  /// <param name="_setdate"></param>
  /// <returns></returns>
  public void SetTimer(string _pass, DateTime _setdate) {
    // Writes only the start entry, so the progress entry keeps whatever an earlier UpdateTimer
    // saved.
    ES2.Save(_setdate, "SData?tag=" + _pass + "start&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
  }
  /// <summary>
  /// タイマーをアップデートする
  /// </summary>
  /// <param name="_setdate"></param>
  /// <returns></returns>
  public void UpdateTimer(string _pass, DateTime _setdate, float _progress) {
    ES2.Save(_setdate, "SData?tag=" + _pass + "start&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
    // Start and progress are stored as separate entries, so GetTimer and GetProgress read them
    // independently.
    ES2.Save(_progress, "SData?tag=" + _pass + "progress&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
  }

  public float GetProgress(string _pass) {
    return ES2.Load<float>("SData?tag=" + _pass + "progress&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
  }

  /// <summary>
  /// タイマーを取得する
  /// </summary>
  /// <param name="_setdate"></param>
  /// <returns></returns>
  public DateTime GetTimer(string _pass) {
    return ES2.Load<DateTime>("SData?tag=" + _pass + "start&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
  }

  /// <summary>
  /// タイマーを破棄する
  /// </summary>
  public void DeleatePondTimer(string _pass) {
    //保存してあったら消す
    if (ES2.Exists("SData?tag=" + _pass + "start&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD")) {
      // Only the start entry is removed; any saved progress value stays in place.
      ES2.Delete("SData?tag=" + _pass + "start&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD");
    }
  }

  /// <summary>
  /// タイマーが動いているかどうか
  /// </summary>
  /// <returns></returns>
  public bool IsPondTimer(string _pass) {

    //保存してあったら読み込む
    if (ES2.Exists("SData?tag=" + _pass + "start&encrypt=true&encryptiontype=obfuscate&password=YOUR_PASSWORD")) {
      // A timer counts as running whenever its start entry exists, whatever its progress value.
      return true;
    }

    return false;
  }

}
