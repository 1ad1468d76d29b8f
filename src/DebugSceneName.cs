/*
 * Shows the name of each newly loaded scene in a Text and points this object's canvas at that
 * scene's main camera; Init hooks the handler to SceneManager.sceneLoaded.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DebugSceneName : SingletonMonoBehaviour<DebugSceneName> {
  Canvas m_canvas;

  public Text m_debugName;

  /// <summary>
  /// 初期化
  /// </summary>
  protected override void Init() {
    SceneManager.sceneLoaded += OnSceneLoaded;
    m_canvas = GetComponent<Canvas>();
  }

  //デリゲート登録した関数

  void OnSceneLoaded(Scene scene, LoadSceneMode mode) {
    Debug.Log(scene.name + " scene loaded");
    m_debugName.text = scene.name;
    m_canvas.worldCamera = Camera.main;
  }

}
