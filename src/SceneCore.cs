/*
 * Maps SceneType values to Unity scene names and starts transitions through Transitioner.
 * ChangeScene records each move in m_SceneHistory and BackScene pops it, while PowerChangeScene,
 * the int overload and BackTitle change scene without touching the history. During the tutorial,
 * the names for Home, Pond and Frick depend on the player's tutorial phase. Actions added with
 * AddBackAction run on the next BackScene and are then dropped.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class SceneCore : SingletonMonoBehaviour<SceneCore>
{
  public enum SceneType
  {
    Home,
    Pond,
    Frick,
    Collection,
    Mission,
    Shop,
    ShopSpace,
    Gacha,
    Migration,
    AssetLoad,
    Start,
    Ending,
    Result,
    FrickPlayTest,
    Album,
  }
  /// <summary>
  /// Init seeds this with Home, and BackScene never removes the last entry, so it is not empty
  /// after Init.
  /// </summary>
  public List<SceneType> m_SceneHistory = new List<SceneType>();
  public List<UnityEngine.Events.UnityAction> m_CallBackActions = new List<UnityEngine.Events.UnityAction>();
  protected override void Init()
  {
    m_SceneHistory.Add(SceneType.Home);
    SceneManager.sceneLoaded += OnSceneLoaded;
  }
  public void AssetLoad()
  {
  }
  void OnSceneLoaded(Scene scene, LoadSceneMode mode)
  {
    if (m_SceneHistory.Count > 1)
    {
      var type = GetTypeSceneName(m_SceneHistory[m_SceneHistory.Count - 2]);
    }
  }
  string GetTypeSceneName(SceneType _type)
  {
    string type = string.Empty;
    switch (_type)
    {
      // The phases tested differ, so at most one check applies: phase 0 gives TutorialMap1, 1
      // gives TutorialPond1, 3 gives TutorialFrick1 and 4 gives TutorialMap2, while phase 2 or any
      // other value keeps Map.
      case SceneType.Home: 
        type = "Map";

        if (PlayerCore.Instance.GetTutorialFase() == 0)
        {
          type = "TutorialMap1";
        }
        if (PlayerCore.Instance.GetTutorialFase() == 1)
        {
          type = "TutorialPond1";
        }
        if (PlayerCore.Instance.GetTutorialFase() == 3)
        {
          type = "TutorialFrick1";
        }
        if (PlayerCore.Instance.GetTutorialFase() == 4)
        {
          type = "TutorialMap2";
        }
        break;
      case SceneType.Pond:
        type = "Pond";
        if (PlayerCore.Instance.GetTutorialFase() == 1)
        {
          type = "TutorialPond1";
        }
        if (PlayerCore.Instance.GetTutorialFase() == 2)
        {
          type = "TutorialPond2";
        }
        break;
      case SceneType.Frick:
        type = "Frick";
        if (PlayerCore.Instance.GetTutorialFase() == 3)
        {
          type = "TutorialFrick1";
        }
        break;
      case SceneType.Collection:
        type = "Collection";
        break;
      case SceneType.Mission:
        type = "Mission";
        break;
      case SceneType.Shop:
        type = "Shop";
        break;
      case SceneType.ShopSpace:
        type = "ShopSpace";
        break;
      case SceneType.Gacha:
        type = "Gacha";
        break;
      case SceneType.Migration:
        type = "Migration";
        break;
      case SceneType.AssetLoad:
        type = "AssetLoad";
        break;
      case SceneType.Start:
        type = "Start";
        break;
      case SceneType.Ending:
        type = "Ending";
        break;
      case SceneType.Result:
        type = "Result";
        break;
      case SceneType.FrickPlayTest:
        type = "FrickPlayTest";
        break;
      case SceneType.Album:
        type = "Album";
        break;
    }
    // Stays empty for a SceneType value that has no case.
    return type;
  }
  SceneType GetTypeScene(int _type)
  {
    // Enum.ToObject does not check the value, so an int outside the enum gives a SceneType with no
    // case, which maps to an empty scene name.
    SceneType type = (SceneType)System.Enum.ToObject(typeof(SceneType), _type);
    return type;
  }
  public void PowerChangeScene(SceneType _load)
  {
    Transitioner.Instance.TransitionToScene(GetTypeSceneName(_load));
  }
  public void DebugChangeScene(string _sceneName)
  {
    Transitioner.Instance.TransitionToScene(_sceneName);
  }
  /// <summary>
  /// Compares only with the top of the history, so Home, Pond, Home is recorded but a second Pond
  /// right after Pond is not.
  /// </summary>
  public void ChangeScene(SceneType _load)
  {
    if (_load == m_SceneHistory[m_SceneHistory.Count - 1])
    {
      Debug.Log("同じシーンです");
      return;
    }
    m_SceneHistory.Add(_load);
    Debug.Log("Load:" + _load);
    Transitioner.Instance.TransitionToScene(GetTypeSceneName(_load));
  }
  /// <summary>
  /// Goes through PowerChangeScene, so unlike ChangeScene(SceneType) it leaves the history
  /// unchanged.
  /// </summary>
  [EnumAction(typeof(SceneType))]
  public void ChangeScene(int _load)
  {
    var type = GetTypeScene(_load);
    PowerChangeScene(type);
  }
  /// <summary>
  /// Pops the current scene unless it is the only entry, runs the back actions, then loads the new
  /// top; with only Home left, it loads Home again.
  /// </summary>
  public void BackScene()
  {
    if (m_SceneHistory.Count > 1)
    {
      m_SceneHistory.RemoveAt(m_SceneHistory.Count - 1);
    }
    PlayCallBackAction();
    var type = GetTypeSceneName(m_SceneHistory[m_SceneHistory.Count - 1]);
    Debug.Log("Load:" + type);
    Transitioner.Instance.TransitionToScene(type);
  }
  void PlayCallBackAction()
  {
    if (m_CallBackActions.Count < 0) return;
    for (int i = 0; i < m_CallBackActions.Count; i++)
    {
      m_CallBackActions[i].Invoke();
    }
    // Cleared after running, so each action fires on one BackScene only.
    m_CallBackActions.Clear();
  }
  public void AddBackAction(UnityEngine.Events.UnityAction _action)
  {
    m_CallBackActions.Add(_action);
  }
  public void BackTitle()
  {
    PowerChangeScene(SceneType.Start);
  }
}
