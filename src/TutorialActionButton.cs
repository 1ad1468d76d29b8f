/*
 * Passes an action name from a UI event to ActionLogCore.LatestAction.
 */
using UnityEngine;

public class TutorialActionButton : MonoBehaviour
{
    public void TutorialAction(string _log)
    {
        SingletonMonoBehaviour<ActionLogCore>.Instance.LatestAction(_log);
    }
}
