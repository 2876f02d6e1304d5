// Stand-in for the EZGUI UI kit: the input a host hands it in place of a touch screen and a
// keyboard, and a listing of the controls on show in place of a picture.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class EZGUIHost
{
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

    /// <summary>Moves the slider on the object to the value (0 to 1), as a drag of its knob.</summary>
    public static bool Slide(GameObject go, float value)
    {
        UISlider slider = go.GetComponent<AutoSpriteControlBase>() as UISlider;
        if (slider == null || !slider.controlIsEnabled || !Shown(slider))
            return false;
        lastHitTime = Time.time;
        slider.Value = value;
        return true;
    }

    /// <summary>
    /// One line for each control and label on show in the scene: path, kind, text and state. Where
    /// several objects share a path, "#n" after it tells the n-th of them in the scene.
    /// </summary>
    public static string Describe()
    {
        Dictionary<string, List<GameObject>> byPath = new Dictionary<string, List<GameObject>>();
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            string p = Path(t);
            if (!byPath.ContainsKey(p))
                byPath[p] = new List<GameObject>();
            byPath[p].Add(t.gameObject);
        }
        StringBuilder sb = new StringBuilder();
        foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (!(c is AutoSpriteControlBase || c is SpriteText) || !Shown(c) || (c is SpriteText && c.GetComponent<AutoSpriteControlBase>() is UITextField))
                continue;
            AutoSpriteControlBase control = c as AutoSpriteControlBase;
            List<GameObject> same = byPath[Path(c.transform)];
            sb.Append(Path(c.transform)).Append(same.Count > 1 ? "#" + (same.IndexOf(c.gameObject) + 1) : "").Append(" [").Append(c.GetType().Name).Append("] \"")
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
        Transform root = c.transform;
        for (Transform t = c.transform; t != null; t = t.parent)
        {
            // A control scaled to nothing is not drawn, and nothing touches it.
            if (t.localScale.Equals(Vector3.zero))
                return false;
            UIPanelBase panel = t.GetComponent<UIPanelBase>();
            if (panel != null && !panel.IsShown)
                return false;
            root = t;
        }
        // Nor is one outside the screen (the game moves some to x 10000 to hide them): the UI
        // camera at the root sees a screen's width and height around itself.
        Vector3 at = c.transform.position - root.position;
        return System.Math.Abs(at.x) <= Screen.width / 2f && System.Math.Abs(at.y) <= Screen.height / 2f;
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
