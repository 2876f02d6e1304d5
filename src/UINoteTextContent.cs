/*
 * Shows a scrollable note text passed in as the mood. A static flag starts false in Awake, becomes
 * true after every Show, and can be read through HasOpened.
 */
using UnityEngine;

public class UINoteTextContent : BaseUIContent {

    public SpriteText NoteText ;
    public UIScrollList ScrollerList;
    string note = " ";

    static bool hasOpened = false;

    public static bool HasOpened
    {
        get { return UINoteTextContent.hasOpened; }
    }


    protected override void Awake() {
        base.Awake();
        UINoteTextContent.hasOpened = false;
    }

    public override void Show(object mood) {
        if(mood != null) {
            // The mood must be a string, or the cast throws. A null mood keeps the previous note.
            note = (string)mood;
            NoteText.Text = note;
            HelperTool.EnableGameObjWithChild(NoteText.gameObject,true);

            if(ScrollerList != null) {
                // Adds the text's parent container to the scroll list on each Show. Hide clears
                // the list so the container is not added twice.
                ScrollerList.AddItem(NoteText.transform.parent.GetComponent<UIListItemContainer>());
            }
        }
        base.Show(mood);

        UINoteTextContent.hasOpened = true;
    }

    public override void Hide(object mood) {
        if(ScrollerList != null) {
            ScrollerList.ClearList(false);
        }
        base.Hide(mood);
    }
}
