/*
 * Blinks a warning object on and off a set number of times. One coroutine drives the blinking, and
 * its handle also serves as the busy flag. StartAlert restarts the blink from scratch, and CanPlay
 * lets callers check whether a blink is still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AlertObject : MonoBehaviour
{
    [SerializeField] private GameObject m_AlertObject = default;

    private Coroutine m_AlertCoroutine = null;

    private void Awake()
    {
        // Hidden until an alert starts.
        m_AlertObject.SetActive(false);
    }

    public void StartAlert() 
    { 
        if(m_AlertCoroutine != null)
        {
            // Restarting replaces the old sequence, and the new one shows the object again
            // straight away.
            StopCoroutine(m_AlertCoroutine);
        }
        m_AlertCoroutine = StartCoroutine(Alert(2));
    }

    public bool CanPlay() 
    {
        bool flag = true;
        if(m_AlertCoroutine != null)
        {
            flag = false;
        }
        return flag;
    }

    private IEnumerator Alert(int _count) 
    {
        float timer = 0.0f;
        float time = 0.25f;
        int count = 0;
        bool alertSwitch = true;
        m_AlertObject.SetActive(alertSwitch);
        // With _count 2 and 0.25 s per toggle, the loop exits on the third switch-off, so the
        // object flashes three times over about 1.5 s.
        while (count <= _count)
        {
            timer += Time.deltaTime;
            if(timer > time)
            {
                timer = 0;
                alertSwitch = !alertSwitch;
                m_AlertObject.SetActive(alertSwitch);
                if(alertSwitch == false)
                {
                    count++;
                }
            }
            yield return null;
        }
        m_AlertObject.SetActive(false);
        // Clearing the handle is what makes CanPlay report true again.
        m_AlertCoroutine = null;
    }
}
