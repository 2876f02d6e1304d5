/// <summary>
/// Thin subclasses of Unity and UI library types with no added behavior. The exceptions are
/// MyPackSpriteText and MyPackUIProcessBar, which expose mText and mValue as plain pass-throughs to
/// Text and Value.
/// </summary>
public class MPackMonoBehaviour : UnityEngine.MonoBehaviour
{

}

public class MyPackSprite : SimpleSprite
{
}
public class MyPackSpriteText : SpriteText
{
    public string mText
    {
        get
        {
            return this.Text;
        }
        set
        {
            this.Text = value;
        }
    }
}

public class MyPackUIButton : UIButton
{
}


public class MyPackUIPanel : UIPanel
{
}
public class MyPackUIProcessBar : UIProgressBar
{
    public float mValue
    {
        get
        {
            return this.Value;
        }
        set
        {
            this.Value = value;
        }
    }
}

public class MyPackUIStateToggleBtn : UIStateToggleBtn
{
    void Start()
    {

    }

    void Update()
    {

    }
}
