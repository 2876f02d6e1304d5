/*
 * Tests ButtonBar with four child UIButtons on a fresh engine loop, with a "UI Container" object
 * present for the bar to return to when hidden. Run turns seconds into a whole number of engine
 * steps.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ButtonBarTests
{
    GameObject container;
    ButtonBar bar;

    public ButtonBarTests()
    {
        EngineLoop.Reset();
        container = new GameObject("UI Container");
        GameObject go = new GameObject("ButtonBar");
        bar = go.AddComponent<ButtonBar>();
        bar._1_Button = Button(go, "1");
        bar._2_Button = Button(go, "2");
        bar._3_Button = Button(go, "3");
        bar._4_Button = Button(go, "4");
    }

    static UIButton Button(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<UIButton>();
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds / EngineLoop.FrameSeconds); i++)
            EngineLoop.Step();
    }

    [Fact]
    public void ShowsAtPositionAndHidesItselfFourSecondsAfterTheLastPlacing()
    {
        bar.pos = new Vector3(10f, 0f, 0f);
        // Setting pos shows the bar at an offset from it: (10, 0, 0) lands at (10, 260, -50).
        Assert.Equal(new Vector3(10f, 260f, -50f), bar.transform.localPosition);
        Run(3f);
        // Placing again at 3 s restarts the four-second timer, so the bar is still shown at 6 s
        // and hidden by 7.5 s.
        bar.pos = new Vector3(20f, 0f, 0f);
        Run(3f);
        Assert.True(bar.gameObject.activeSelf);
        Run(1.5f);
        Assert.False(bar.gameObject.activeSelf);
        Assert.Same(container.transform, bar.transform.parent);
        // Once hidden, the bar is moved under the container and parked at (0, 1000, 0).
        Assert.Equal(new Vector3(0f, 1000f, 0f), bar.transform.localPosition);
    }

    [Fact]
    public void HidingInDestroyModeDestroysTheBar()
    {
        bar.IsHideMoodDestroy = true;
        bar.Dis_Enalbe = true;
        EngineLoop.Step();
        // Unity's == null is true for a destroyed object; one step is enough for the destroy to
        // happen.
        Assert.True(bar == null);
    }

    class Picker : MonoBehaviour
    {
        public UIButton picked;
        public void Pick(UIButton btn) { picked = btn; }
    }

    [Fact]
    public void ButtonCallsTheMethodSetForItByName()
    {
        Picker picker = container.AddComponent<Picker>();
        // The method is looked up on the picker by its name, and the button text is set to the
        // last argument.
        bar.SetButtonMethod_3(picker, "Pick", "Feed");
        Assert.Equal("Feed", bar._3_Button.Text);
        Assert.True(EZGUIHost.Tap(bar._3_Button.gameObject));
        Assert.Same(bar._3_Button, picker.picked);
    }

    [Fact]
    public void ResetButtonEnablesAndShowsEveryButton()
    {
        bar._2_Button.controlIsEnabled = false;
        bar._2_Button.Color = new Color(1f, 0f, 0f, 1f);
        bar._4_Button.Hide(true);
        // Disabled, tinted and hidden buttons all have to come back enabled, white and shown.
        bar.ResetButton();
        Assert.True(bar._2_Button.controlIsEnabled);
        Assert.Equal(Color.white, bar._2_Button.Color);
        Assert.False(bar._4_Button.IsHidden());
    }
}
