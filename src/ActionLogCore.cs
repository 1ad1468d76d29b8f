/*
 * Keeps an in-memory list of every log string and forwards each new one to one callback.
 * SetUnityActionLog replaces that listener and DeleateActionLog clears it.
 */
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine;

//生き物の行動を記録する
public class ActionLogCore : SingletonMonoBehaviour<ActionLogCore> {

    public List<string> m_ActionLogList = new List<string>();

    public UnityAction<string> m_LogAction;


    private string m_LatestActionLog = null;


    //インスタンス初期化
    protected override void Init()
    {

    }


    //ログを発信するたび呼び出す
    public void LatestAction(string _log)
    {
        //行動を記録する
        m_LatestActionLog = _log;
        m_ActionLogList.Add(_log);

        // The null check lets logging run with no listener registered.
        if(m_LogAction != null)
        {
            m_LogAction(_log);
        }
    }

    public void SetUnityActionLog(UnityAction<string> _action)
    {
        m_LogAction = _action;
    }

    public void DeleateActionLog()
    {
        m_LogAction = null;
    }

}
