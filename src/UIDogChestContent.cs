/*
 * Builds the dog-chest activity page. On first start, Init finds the list and three child
 * containers by path. It adds them to the scroll list in order (note, then chest 2, then chest 3)
 * and sets the note text. Each Show rebuilds the chest data from the role's fresh-time set and
 * gives entry i to item i.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class UIDogChestContent : BaseUIContent
{
    private UIScrollList _DogChestList = null;

    private UIListItemContainer _SwingDogNoteItem = null;
    private UIListItemContainer _UIDogChestItem2 = null;
    private UIListItemContainer _UIDogChestItem3 = null;
    private SpriteText _NoteText = null;

    private List<SwingDogInfo> _swingDogInfos=null;
    public UIDogChestItem[] uiDogChestItems=null;

    protected override void Start()
    {
        // Init runs only while IsStart is false, so the containers are not added to the list a
        // second time.
        if (!IsStart)
        {
            Init();
            base.Start();
        }
    }

    private void Init()
    {
        _DogChestList = HelperTool.GetOrAddComponent<UIScrollList>(this.transform.Find("DogChestList").gameObject);

        _SwingDogNoteItem = HelperTool.GetOrAddComponent<UIListItemContainer>(this.transform.Find("SwingDogNoteItem").gameObject);
        _UIDogChestItem2 = HelperTool.GetOrAddComponent<UIListItemContainer>(this.transform.Find("UIDogChestItem2").gameObject);
        _UIDogChestItem3 = HelperTool.GetOrAddComponent<UIListItemContainer>(this.transform.Find("UIDogChestItem3").gameObject);

        _NoteText = HelperTool.GetOrAddComponent<SpriteText> (this.transform.Find("SwingDogNoteItem/NoteText").gameObject);

        _DogChestList.AddItem(_SwingDogNoteItem);
        _DogChestList.AddItem(_UIDogChestItem2);
        _DogChestList.AddItem(_UIDogChestItem3);

        _NoteText.Text = DogsGameDefines.Activity_DogChest_NoteText;
    }


    public override void Show(object mood)
    {
        base.Show(mood);
        // The list is read by index for every item, so it must hold at least
        // uiDogChestItems.Length entries.
        _swingDogInfos = SwingDogInfo.GetDogChestList(GameData.instance.RoleSelfInfo.HasFreshCowryTimeSet);
        for (int i = 0; i < uiDogChestItems.Length; i++)
        {
            uiDogChestItems[i].SetRefresh(_swingDogInfos[i]);
        }
    }
}
