// Stand-in for the EZGUI UI kit: the input a host hands it in place of a touch screen and a
// keyboard, and a listing of the controls on show in place of a picture.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class EZGUIHost
{
    internal static readonly List<MonoBehaviour> controls = new List<MonoBehaviour>();
    internal static float lastHitTime = -1f;

    /// <summary>Touches the control on the object; false when there is none to touch.</summary>
    public static bool Tap(GameObject go)
    {
        AutoSpriteControlBase control = go.GetComponent<AutoSpriteControlBase>();
        if (control == null || !control.controlIsEnabled || !Shown(control))
            return false;
        lastHitTime = Time.time;
        control.OnTap();
        control.InvokeMethod();
        return true;
    }

    /// <summary>Types the text into the field on the object, as a commit of the keyboard.</summary>
    public static bool Type(GameObject go, string text)
    {
        UITextField field = go.GetComponent<AutoSpriteControlBase>() as UITextField;
        if (field == null || !field.controlIsEnabled || !Shown(field))
            return false;
        lastHitTime = Time.time;
        field.Text = text;
        field.OnTap();
        field.InvokeMethod();
        return true;
    }

    /// <summary>One line for each control and label on show: path, kind, text and state.</summary>
    public static string Describe()
    {
        controls.RemoveAll(c => c == null);
        StringBuilder sb = new StringBuilder();
        foreach (MonoBehaviour c in controls.ToArray())
        {
            if (!Shown(c) || (c is SpriteText && c.GetComponent<AutoSpriteControlBase>() is UITextField))
                continue;
            AutoSpriteControlBase control = c as AutoSpriteControlBase;
            sb.Append(Path(c.transform)).Append(" [").Append(c.GetType().Name).Append("] \"")
              .Append(control != null ? control.Text : ((SpriteText)c).Text).Append('"');
            if (control != null)
                sb.Append(control.State()).Append(control.controlIsEnabled ? "" : " disabled");
            sb.AppendLine();
        }
        return sb.ToString();
    }

    static bool Shown(MonoBehaviour c)
    {
        if (c.gameObject == null || !c.gameObject.activeInHierarchy)
            return false;
        if (c is AutoSpriteControlBase && ((AutoSpriteControlBase)c).IsHidden())
            return false;
        for (Transform t = c.transform; t != null; t = t.parent)
        {
            // A control scaled to nothing is not drawn, and nothing touches it.
            if (t.localScale.Equals(Vector3.zero))
                return false;
            UIPanelBase panel = t.GetComponent<UIPanelBase>();
            if (panel != null && !panel.IsShown)
                return false;
        }
        return true;
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
