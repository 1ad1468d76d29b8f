using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Task = TutorialManager.TutorialTask;

public static partial class Scenes
{
    /// <summary>
    /// The tutorial canvas of a tutorial scene: TutorialManager with the scene's tasks, the message
    /// frame (TutorialMessage), the action reporter its pop-up buttons use and the scene change its
    /// events use (TransitionButton). The messages are made up.
    /// </summary>
    static TutorialManager Tutorial()
    {
        var manager = Build.Add<Canvas>("TutorialCanvas").gameObject.AddComponent<TutorialManager>();
        manager.m_StartDelay = 0.5f;
        var frame = Build.Add<RectTransform>("MessageFlame", manager.transform);
        Build.Fill(Build.Set(frame.gameObject.AddComponent<TutorialMessage>(), "m_UiText", Build.Text("Message", frame)));
        Build.Set(manager, "m_MessageFlame", frame);
        manager.gameObject.AddComponent<TutorialActionButton>();
        manager.gameObject.AddComponent<TransitionButton>();
        return manager;
    }

    /// <summary>
    /// A task: a message task, or an action task when it waits for a log; the event run when it
    /// begins, the one run when it is left, and the objects shown while it lasts.
    /// </summary>
    static Task Task(string _message, string _log = null, UnityAction _begin = null, UnityAction _leave = null, GameObject _object = null)
    {
        var task = new Task { message = _message, taskAction = _log == null ? TutorialManager.TaskAction.Message : TutorialManager.TaskAction.Action, taskLog = _log ?? "None" };
        if (_begin != null) { task.taskEvent.Add(new UnityEvent()); task.taskEvent[0].AddListener(_begin); }
        if (_leave != null) { task.nextEvent.Add(new UnityEvent()); task.nextEvent[0].AddListener(_leave); }
        if (_object != null) { task.taskObject.Add(_object); }
        return task;
    }

    /// <summary> A pop-up whose button grants its items (TutorialPopUp) and reports the log that ends its task. </summary>
    static GameObject PopUp(TutorialManager _tutorial, string _text, System.Func<TutorialPopUp, UnityAction> _grant, string _log)
    {
        var popUp = Build.Add<Animator>("TutorialPopUp", _tutorial.transform).gameObject.AddComponent<TutorialPopUp>();
        Build.Text("Text", popUp.transform, _text);
        var button = Build.Button("GetButton", popUp.transform, _grant(popUp));
        button.onClick.AddListener(() => _tutorial.GetComponent<TutorialActionButton>().TutorialAction(_log));
        Build.Text("Label", button.transform, "受け取る");
        return popUp.gameObject;
    }

    /// <summary> The pointing finger: from one screen point to another, taking no taps. </summary>
    static GameObject Finger(TutorialManager _tutorial, float _x, float _y, float _toX, float _toY)
    {
        var finger = Build.Add<Image>("TutorialFinger", _tutorial.transform);
        finger.raycastTarget = false;
        finger.transform.localPosition = new Vector3(_x, _y, 0f);
        return Build.Set(finger.gameObject.AddComponent<TutorialFinger>(), "m_TargetPos", new Vector3(_toX, _toY, 0f)).gameObject;
    }

    /// <summary>
    /// The first map: the unlock event's end, the pond list, picking the first pond; then phase 1,
    /// so that the pond opens as the first tutorial pond.
    /// </summary>
    static void TutorialMap1()
    {
        var t = Tutorial();
        var finger = Finger(t, 600f, 200f, 600f, 120f);
        t.m_TutorialTasks.AddRange(new[] {
            Task("ようこそ、池の地図へ！新しい池が見つかったよ。「次へ」をおしてね", "MapUnlockNewArea"),
            Task("池のリストを開いてみよう", LogMessage.MapCommon.MapListButton, _object: finger),
            Task("「はじまりの池」をえらんでね", LogMessage.MapCommon.MapSelectPond),
            Task("水をぬいて、池の生き物をたすけに行こう！", _begin: () => t.SaveTutorialFase(1)) });
    }

    /// <summary>
    /// The map after the first round: the bonus diamonds, then phase 5 and on to the map proper.
    /// </summary>
    static void TutorialMap2()
    {
        var t = Tutorial();
        var popUp = PopUp(t, "はじめての救出のごほうび", p => p.TutorialBonus, "TutorialBonus");
        t.m_TutorialTasks.AddRange(new[] {
            Task("おかえり！はじめての救出、おつかれさま"),
            Task("ごほうびにダイヤをどうぞ！", "TutorialBonus", _object: popUp),
            Task("これでチュートリアルはおしまい。いろんな池で生き物をたすけよう！", _begin: () => t.SaveTutorialFase(5),
                 _leave: () => t.GetComponent<TransitionButton>().ChangeScene((int)SceneCore.SceneType.Home)),
            Task("") });
        t.m_TutorialTasks[0].messagePosition = TutorialManager.MessagePosition.Middle;
    }

    /// <summary>
    /// The first pond: the pumps given, one set in the slot, the drain started, then the flash whose
    /// animation event reports it; phase 2, and the pond opens again as the second tutorial pond.
    /// </summary>
    static void TutorialPond1()
    {
        var t = Tutorial();
        var popUp = PopUp(t, "ポンプをプレゼント！", p => p.GetPump, "TutorialGetPump");
        var flash = Build.Add<Animator>("TutorialFlash", t.transform).gameObject.AddComponent<TutorialFlash>();
        t.m_TutorialTasks.AddRange(new[] {
            Task("ここが「はじまりの池」だよ。水をぬいて生き物をさがそう"),
            Task("まずはポンプをどうぞ！", "TutorialGetPump", _object: popUp),
            Task("「水ぬき」をおして、ポンプをわくまでドラッグしよう", "PondSetPump", _object: Finger(t, 150f, 400f, 600f, 400f)),
            Task("「決定」をおすと水ぬきスタート！", "PondPullOutStart"),
            Task("水がぬけるまで、時間をすすめるよ", "PondFlash", flash.IsPlay, () => { t.SaveTutorialFase(2); t.GetComponent<TransitionButton>().ChangeScene((int)SceneCore.SceneType.Pond); }),
            Task("") });
    }

    /// <summary> The second pond: the drain goes on; phase 3, so the rescue button opens the tutorial round. </summary>
    static void TutorialPond2()
    {
        var t = Tutorial();
        t.m_TutorialTasks.AddRange(new[] {
            Task("時間がたって、池の水がへってきたよ"),
            Task("水がぜんぶぬけたら「救出」をおして、生き物をたすけに行こう！", _begin: () => t.SaveTutorialFase(3), _object: Finger(t, 400f, 200f, 400f, 100f)) });
    }

    /// <summary>
    /// The tutorial round: the waves held, the nets given, the window called, the start, the first
    /// creature caught and shown (time stops while it is praised), the end of the round, the result
    /// board; then phase 4, so that Home is the second tutorial map.
    /// </summary>
    static void TutorialRound(FrickManager _manager)
    {
        var t = Tutorial();
        ItemEffectWindow(t.transform);
        var spawner = Build.All<FishSpawner>()[0];
        var popUp = PopUp(t, "たも網をプレゼント！", p => p.GetRescue, "TutorialGetRescue");
        t.m_TutorialTasks.AddRange(new[] {
            Task("ここは救出ラウンド。池の生き物をたすけよう！", _begin: () => spawner.SwitchFishTimer(true)),
            Task("まずはたも網をどうぞ！", "TutorialGetRescue", _object: popUp),
            Task("たも網をわくまでドラッグしよう", "FrickSetCapture", _manager.CallBaseUI, _object: Finger(t, 150f, 250f, 600f, 250f)),
            Task("「スタート」で救出開始！", "FrickGameStart"),
            Task("生き物の上でたも網をはなして、すくいあげよう！", "FrickFishFirstGet"),
            Task("やったね！生き物をたすけられたよ", _begin: t.TutorialStopTime, _leave: () => { t.TutorialStartTime(); _manager.FrickEnd(); }),
            Task("たすけた生き物を見てみよう", "FrickResultBoard"),
            Task("おつかれさま！「マップ」でもどろう", _begin: () => t.SaveTutorialFase(4)) });
    }
}
