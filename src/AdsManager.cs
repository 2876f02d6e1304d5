/*
 * Receives ad outcome callbacks and turns them into either an on-screen message or a server call.
 * The three failure-style callbacks each show one fixed message, but only when the exception
 * manager exists. A completed video passes its channel name to the network layer.
 */
using CalneTia;
using UnityEngine;

/// <summary>
/// 该类为广告APP的入口，统一处理广告事件回调。
/// </summary>
public class AdsManager : MonoBehaviour
{
    #region Singleton
    private static AdsManager s_Instance;
    public static AdsManager Instance
    {
        get
        {
            // The first access builds a new GameObject marked DontDestroyOnLoad and attaches the
            // manager to it, so the manager outlives scene changes and later accesses reuse it.
            if (s_Instance == null)
            {
                GameObject Manager = new GameObject("AdsManager");
                DontDestroyOnLoad(Manager);
                s_Instance = Manager.AddComponent<AdsManager>();
            }
            return s_Instance;
        }
    }
    #endregion

    public void QuitMidWay()
    {
        if (MyExceptionManager.instance != null)
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.ThisWatchIsInvalid);
    }

    public void NOAds()
    {
        if (MyExceptionManager.instance != null)
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.CurrentNoVideoAdsCanWatch);
    }

    /// <summary>
    /// A watched video: the server is told the channel's ad count grew, and grants its award.
    /// </summary>
    public void WatchADOK(string channelName)
    {
        NetControl.instance.netbase.CntAddAdCount(channelName);
    }

    public void RequestFailure()
    {
        if (MyExceptionManager.instance != null)
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.RetryWhenAdsNotShow);
    }
}
