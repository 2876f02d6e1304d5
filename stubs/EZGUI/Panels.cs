// Stand-in for the EZGUI UI kit: panels, the panel manager and the UI manager. A panel is shown
// or hidden by its transitions; nothing is animated.
using UnityEngine;

public class AnimParams
{
    public Vector3 vec;
}

public class EZTransition
{
    public AnimParams[] animParams = { new AnimParams() };
}

public class EZTransitionList
{
    public EZTransition[] list;
}

public abstract class UIPanelBase : MonoBehaviour
{
    /// <summary>The bring-in and the dismiss transition.</summary>
    public EZTransitionList Transitions = new EZTransitionList { list = new[] { new EZTransition(), new EZTransition() } };

    /// <summary>Whether the panel is on show; copies of a prefab keep its panels' state.</summary>
    public bool shown = true;

    public bool IsShown { get { return shown; } }

    public void BringIn() { shown = true; }

    public void Dismiss() { shown = false; }

    /// <summary>The modes that bring a panel in show it; the others take it away.</summary>
    public void StartTransition(UIPanelManager.SHOW_MODE mode)
    {
        switch (mode)
        {
            case UIPanelManager.SHOW_MODE.BringInForward:
            case UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE:
            case UIPanelManager.SHOW_MODE.SHOW_MODE_BRING:
            case UIPanelManager.SHOW_MODE.SHOW_MODE_SHOW:
                BringIn();
                break;
            default:
                Dismiss();
                break;
        }
    }
}

public class UIPanel : UIPanelBase
{
}

/// <summary>Shows one of the panels below it at a time.</summary>
public class UIPanelManager : MonoBehaviour
{
    public enum SHOW_MODE
    {
        BringInForward,
        BringInBack,
        SHOW_OVER_HIDE,
        HIDE_OVER_EXT,
        SHOW_MODE_BRING,
        SHOW_MODE_BRINGBACK,
        SHOW_MODE_SHOW,
    }
}

/// <summary>The scene's UI manager: it knows whether the last touch went to a control.</summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public UIManager() { instance = this; }

    public bool DidAnyPointerHitUI() { return EZGUIHost.lastHitTime == Time.time; }
}
