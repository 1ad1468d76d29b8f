/*
 * Shows and hides the banner on the scene object named NendAdBanner, finding its component on
 * first use and caching it for later calls.
 */
using UnityEngine;

public class AdCore : SingletonMonoBehaviour<AdCore> {

    /// <summary>
    /// Stays null until the first Show or Hide call fills it.
    /// </summary>
    private NendUnityPlugin.AD.NendAdBanner m_NendBanner;

    public AdCore()
    {
    }

    protected override void Init()
    {

    }

    public void HideBanner()
    {
        if(m_NendBanner == null)
        {
            m_NendBanner = GameObject.Find("NendAdBanner").GetComponent<NendUnityPlugin.AD.NendAdBanner>();
        }

        m_NendBanner.Hide();

    }


    public void ShowBanner()
    {
        if (m_NendBanner == null)
        {
            m_NendBanner = GameObject.Find("NendAdBanner").GetComponent<NendUnityPlugin.AD.NendAdBanner>();
        }

        m_NendBanner.Show();

    }


}
