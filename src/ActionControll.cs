/*
 * Spawns, switches and drives a single action object that implements IFrickAction, picked from a
 * grid of prefabs by creature slot and ActionType. While no action is running, Update reads input
 * each frame in a fixed order. A press sets m_IsPutDown, holding calls MouseButtonAction, and a
 * release calls MouseButtonUpAction and then Action with ActionEnd as the callback. m_IsPlaying
 * stays true from that call until ActionEnd clears it and reinitializes the object. When
 * m_ActionPlaySwitch is on, hold and release reach the object only after VirtualPlayStart has set
 * m_PutVirtualPad, while VirtualPlayActionButton and ZibikiButton start the action directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
//攻撃方法を制御
public class ActionControll : MonoBehaviour
{
    //Mainクラス
    public static ActionControll main;
    
    /// <summary>
    /// Unity does not serialize a list of lists directly, so each inner list is wrapped in this
    /// class.
    /// </summary>
    [System.Serializable]
    public class CreateList
    {
        public List<GameObject> List = new List<GameObject>();
        public CreateList(List<GameObject> list)
        {
            List = list;
        }
    }
    /// <summary>
    /// Indexed as m_CreateObject[slot].List[(int)ActionType]; for example, slot 2 in Manual mode
    /// uses m_CreateObject[2].List[1].
    /// </summary>
    [SerializeField]
    private List<CreateList> m_CreateObject = new List<CreateList>();

    //自動か手動
    public enum ActionType
    {
        Auto,
        Manual
    }

    //使うボタンが配置されているコントローラー
    [SerializeField]
    private GameObject[] m_ActionController;
    /// <summary>
    /// Current slot, which indexes both m_ActionController and the outer m_CreateObject list; slot
    /// 2 also hides m_ZibikiPush when the virtual button fires.
    /// </summary>
    private int m_ActionControllNumber;

    //コントローラー
    public SimpleTouchController m_Control;

    //行動出来るかどうか
    private bool m_ActionPlaySwitch;

    //仮想パッドを置いたかどうか
    private bool m_PutVirtualPad;

    //出現させたアクションオブジェクト
    private GameObject m_PlayActionObject;

    //実行可能かどうか
    private bool m_IsPlaying;

    //コントローラーを置いてるかどうか
    public bool m_IsPutDown;

    //エフェクトを出すかどうか
    public bool m_ParticleSwitch;

    //クリックする和傘
    [SerializeField]
    private GameObject m_ZibikiPush;

    //アクションタイプ
    public ActionType m_ActionType;

    //必殺技の種類
    public int m_ItemPower = 1;

    //アクションインターフェイス
    private IFrickAction m_IFrickAction;

    private void Awake()
    {
        // Other scripts read this static from their own methods, so they need this Awake to have
        // run first.
        main = this;
        m_ActionPlaySwitch = false;//行動不可
        m_PutVirtualPad = false;//可想パッドを置いていない
        m_IsPutDown = false;
        m_ParticleSwitch = false;
        m_ZibikiPush.SetActive(false);
        m_ActionType = ActionType.Auto;
    }

    /// <summary>
    /// Builds the object only on the first call, always from slot 0 and list index 0, whatever
    /// m_ActionType holds; later calls only reinitialize the existing object.
    /// </summary>
    public void Init()
    {
        if(m_PlayActionObject == null)
        {
            m_PlayActionObject = Instantiate(m_CreateObject[0].List[0], Vector3.zero, Quaternion.identity);
            m_IFrickAction = m_PlayActionObject.GetComponent<IFrickAction>();
            m_ActionControllNumber = 0;
        }
        m_IFrickAction.Initialize();
    }

    //エフェクトのオンオフ
    public void ChangeEffect()
    {
        m_ParticleSwitch = !m_ParticleSwitch;
    }

    //個体の実行ボタンをオンオフ
    public void SwitchPlayAction()
    {
        // Toggles the switch, hides every controller, then shows the current slot's controller
        // only if the switch is now on.
        m_ActionPlaySwitch = !m_ActionPlaySwitch;

        foreach(var obj in m_ActionController)
        {
            obj.SetActive(false);
        }
        m_ActionController[m_ActionControllNumber].SetActive(m_ActionPlaySwitch);
    }

    [EnumAction(typeof(ActionType))]
    public void SwitchActionType(int _type)
    {
        // Changing the type rebuilds the net object so the prefab matches the new type. During a
        // swing SwitchAction cannot rebuild it, so the type stays as it is.
        if (m_IsPlaying)
        {
            return;
        }
        // The int from the UI event must be 0 or 1, because SwitchAction uses it as an index into
        // the inner prefab list.
        m_ActionType = (ActionType)System.Enum.ToObject(typeof(ActionType), _type);
        SwitchAction(m_ActionControllNumber);
    }

    //個体の実行
    public void VirtualPlayActionButton()
    {
        if (!m_ActionPlaySwitch)//行動フラグがオフならば
        {
            return;
        }

        // Release handling runs before Action, the same order MouseUpAction uses.
        m_IFrickAction.MouseButtonUpAction();
        m_PlayActionObject.GetComponent<IFrickAction>().Action(ActionEnd);
        m_IsPlaying = true;
        m_PutVirtualPad = false;
        if (m_ActionControllNumber == 2)
        {
            m_ZibikiPush.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the action even while the switch is off; the pad and press flags are cleared only
    /// when it is on.
    /// </summary>
    public void ZibikiButton()
    {
        m_IFrickAction.MouseButtonUpAction();
        m_PlayActionObject.GetComponent<IFrickAction>().Action(ActionEnd);
        m_IsPlaying = true;
        m_ZibikiPush.SetActive(false);

        if (!m_ActionPlaySwitch)//行動フラグがオフならば
        {
            return;
        }

        m_IsPutDown = false;
        m_PutVirtualPad = false;
    }

    //仮想コントローラーを置いた
    public void VirtualPlayStart()
    {
        m_PutVirtualPad = true;
        m_IsPutDown = true;
    }

    public bool GetActionPlaySwitch()
    {
        return m_ActionPlaySwitch;
    }

    /// <summary>
    /// //育てる個体スイッチ
    /// 0 テインタ 1 ザラク 2 タマ
    /// </summary>
    public void SwitchAction(int _i)
    {
        // Swapping mid-action is refused, so the running coroutine keeps its object until
        // ActionEnd.
        if (m_IsPlaying)
        {
            return;
        }

        // Destroy takes effect at the end of the frame, so the old object and the new one briefly
        // exist together.
        Destroy(m_PlayActionObject);
        m_IFrickAction = null;

        m_ActionControllNumber = _i;

        foreach (var obj in m_ActionController)
        {
            obj.SetActive(false);
        }
        m_ActionController[m_ActionControllNumber].SetActive(m_ActionPlaySwitch);

        m_Control = m_ActionController[m_ActionControllNumber].GetComponent<SimpleTouchController>();
        // Slot 0 gives power 1, slot 1 gives 2, slot 2 gives 3.
        m_ItemPower = _i + 1;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("Equip");

        // The new prefab follows both the slot and the current ActionType.
        m_PlayActionObject = Instantiate(m_CreateObject[_i].List[(int)m_ActionType], Vector3.zero, Quaternion.identity);
        m_IFrickAction = m_PlayActionObject.GetComponent<IFrickAction>();
        m_IFrickAction.Initialize();
    }

    public void SetPower(int _power)
    {
        m_IFrickAction.SetPower(_power);
    }

    private void Update()
    {
        // Nothing exists to drive before Init or SwitchAction has created an object.
        if(m_PlayActionObject == null)
        {
            return;
        }

        // Input is ignored until ActionEnd clears m_IsPlaying.
        if(m_IsPlaying)
        {
            return;
        }
        MouseDown();
        MouseAction();
        MouseUpAction();
    }
    private void MouseDown()
    {
        // Only the first touch is tested against UI elements; with no touches, a mouse press is
        // never filtered here.
        if (Input.touchCount > 0 && UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
        {
            return;
        }
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        m_IsPutDown = true;
    }
    private void MouseAction()
    {
        if(!Input.GetMouseButton(0))
        {
            return;
        }
        if(!m_IsPutDown)
        {
            return;
        }
        // In virtual mode, dragging does nothing until VirtualPlayStart has placed the pad.
        if(!m_PutVirtualPad&&m_ActionPlaySwitch)
        {
            return;
        }
        m_IFrickAction.MouseButtonAction();
    }

    private void MouseUpAction()
    {
        if(!Input.GetMouseButtonUp(0))
        {
            return;
        }
        if(!m_IsPutDown)
        {
            return;
        }
        // Cleared before the virtual check so that every release ends the press, even when it
        // starts no action.
        m_IsPutDown = false;
        if(!m_PutVirtualPad&&m_ActionPlaySwitch)
        {
            return;
        }
        m_IFrickAction.MouseButtonUpAction();
        m_PlayActionObject.GetComponent<IFrickAction>().Action(ActionEnd);
        m_IsPlaying = true;
    }

    //アクション終わた時
    private void ActionEnd()
    {
        // Callback handed to Action; it unlocks input and puts the object back in its idle pose.
        m_IsPlaying = false;
        m_IFrickAction.Initialize();
    }
}
