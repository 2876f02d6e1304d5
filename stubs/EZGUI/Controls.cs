// Stand-in for the EZGUI UI kit: its controls. They keep their state and answer a tap from
// EZGUIHost as a touch would: value-changed delegate, then methodToInvoke on its script.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public delegate void EZValueChangedDelegate(IUIObject obj);

public interface IUIObject
{
    string name { get; }
    Transform transform { get; }
    GameObject gameObject { get; }
}

public interface IUIListObject : IUIObject
{
}

/// <summary>Base of every control: text, colour, data, shown/hidden and the tap dispatch.</summary>
public abstract class AutoSpriteControlBase : MonoBehaviour, IUIObject
{
    public string text = "";
    public Color Color = Color.white;
    public bool controlIsEnabled = true;
    public object data;
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";
    public float width, height;
    protected EZValueChangedDelegate changeDelegate;
    bool hidden;

    public virtual string Text { get { return text; } set { text = value ?? ""; } }

    public object Data { get { return data; } set { data = value; } }

    public void Hide(bool tf) { hidden = tf; }

    public bool IsHidden() { return hidden; }

    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }

    public void SetSize(float width, float height) { this.width = width; this.height = height; }

    /// <summary>What a touch does to the control; by default it reports a change.</summary>
    protected internal virtual void OnTap() { ValueChanged(); }

    protected internal virtual string State() { return ""; }

    protected void ValueChanged()
    {
        if (changeDelegate != null)
            changeDelegate(this);
    }

    /// <summary>Calls the named method of the script, with the control as argument when the
    /// method takes one, or with none (null) when it takes another kind of control.</summary>
    protected internal void InvokeMethod()
    {
        if (scriptWithMethodToInvoke == null || string.IsNullOrEmpty(methodToInvoke))
            return;
        MethodInfo plain = null, other = null;
        for (System.Type t = scriptWithMethodToInvoke.GetType(); t != null; t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name != methodToInvoke) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(this))
                {
                    Call(m, new object[] { this });
                    return;
                }
                if (ps.Length == 0 && plain == null) plain = m;
                if (ps.Length == 1 && typeof(AutoSpriteControlBase).IsAssignableFrom(ps[0].ParameterType) && other == null) other = m;
            }
        if (plain != null)
            Call(plain, null);
        else if (other != null)
            Call(other, new object[] { null });
    }

    // A fault in the called method is logged, as the engine does, and the touch goes on.
    void Call(MethodInfo m, object[] args)
    {
        try { m.Invoke(scriptWithMethodToInvoke, args); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
    }
}

public class UIButton : AutoSpriteControlBase
{
}

/// <summary>A button with numbered states; a touch moves it to the next one.</summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
    public int stateCount = 2;
    int state;

    public int StateNum { get { return state; } }

    public int CurAnimIndex { get { return state; } }

    public void SetState(int s) { state = s; }

    public void ToggleState() { state = (state + 1) % stateCount; }

    /// <summary>Sets the state and reports it as a change.</summary>
    public void SetToggleState(int s)
    {
        state = s;
        ValueChanged();
    }

    protected internal override void OnTap()
    {
        ToggleState();
        ValueChanged();
    }

    protected internal override string State() { return " state " + state; }
}

/// <summary>A radio button; the buttons sharing a radioGroup number are exclusive.</summary>
public class UIRadioBtn : AutoSpriteControlBase
{
    static List<UIRadioBtn> all = new List<UIRadioBtn>();
    public int radioGroup;
    bool value;

    public UIRadioBtn() { all.Add(this); }

    public void SetGroup(int group) { radioGroup = group; }

    /// <summary>Turning one on turns the others of its group off; each change is reported.</summary>
    public bool Value
    {
        get { return value; }
        set
        {
            if (this.value == value) return;
            this.value = value;
            if (value)
            {
                all.RemoveAll(b => b == null);
                foreach (UIRadioBtn other in all.ToArray())
                    if (other != this && other.radioGroup == radioGroup)
                        other.Value = false;
            }
            ValueChanged();
        }
    }

    protected internal override void OnTap() { Value = true; }

    protected internal override string State() { return value ? " on" : " off"; }
}

public class UIProgressBar : AutoSpriteControlBase
{
    public float Value;

    protected internal override string State() { return " value " + Value; }
}

public class UISlider : AutoSpriteControlBase
{
    public float stopKnobFromEdge;
    float value;

    public float Value
    {
        get { return value; }
        set
        {
            this.value = System.Math.Clamp(value, 0f, 1f);
            ValueChanged();
        }
    }

    protected internal override string State() { return " value " + value; }
}

/// <summary>An input field; its text is shown by its spriteText.</summary>
public class UITextField : AutoSpriteControlBase
{
    SpriteText label;

    public SpriteText spriteText
    {
        get
        {
            if (label == null)
                label = gameObject.GetComponent<SpriteText>() ?? gameObject.AddComponent<SpriteText>();
            return label;
        }
    }

    public override string Text
    {
        get { return spriteText.Text; }
        set { spriteText.Text = value; }
    }
}

public class SpriteText : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;

    public string Text { get { return text; } set { text = value ?? ""; } }

    public Color Color { get { return color; } set { color = value; } }
}

public class SimpleSprite : MonoBehaviour
{
    public Texture2D texture;
    public float width, height;
    public Rect uvRect;

    public void SetTexture(Texture2D tex) { texture = tex; }

    public void SetSize(float width, float height) { this.width = width; this.height = height; }

    public void Setup(float w, float h, Vector2 lowerLeftPixel, Vector2 pixelDimensions) { SetSize(w, h); }

    public void SetUVs(Rect uv) { uvRect = uv; }

}
