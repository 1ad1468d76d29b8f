/*
 * Shows a UI panel through the Animator's IsPlay flag and hides it after five seconds without a
 * tap. Any left click or touch reopens the panel and restarts the count, and main points to the
 * last instance that ran Awake.
 */
using UnityEngine;

public class PondUIControl : MonoBehaviour
{

    public static PondUIControl main;

    Animator m_Anim;

    float m_UITimer = 0;
    bool m_IsClose;

	void Awake () {
        main = this;
	}

    // Use this for initialization
    void Start()
    {
        m_Anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        CountTimer();
        TapOpen();
    }

    void TapOpen()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }

        OpenUI();

    }

    void CountTimer()
    {
        if (m_IsClose)
        {
            //自動的に閉じた状態なら
            return;
        }

        //時間を数える
        m_UITimer += Time.deltaTime;

        //ある一定時間経過したら
        if (m_UITimer > 5f)
        {
            //閉じる
            m_IsClose = true;
            // m_IsClose stops the timer, so CloseUI fires once per idle period rather than on
            // every later frame.
            CloseUI();
        }
    }

    public void OpenUI()
    {
        m_Anim.SetBool("IsPlay", true);
        m_UITimer = 0;
        m_IsClose = false;
    }

    public void CloseUI()
    {
        m_Anim.SetBool("IsPlay", false);
    }
}
