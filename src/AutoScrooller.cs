/*
 * A looping ticker for a UIScrollList. SetupScroller loads a list of item containers, and Update
 * then scrolls the list a little each frame, rebuilding it from the start whenever it reaches the
 * end.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoScrooller : MonoBehaviour
{
    private float Extra_Empty = -900f;
    public UIScrollList Mover_List;

    private bool IsScroll = false;

    List<UIListItemContainer> ScroList = new List<UIListItemContainer>();
    
    bool IsneedDetroy;
    float wmessagescroll_pos;
    float delta_pos;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (IsScroll)
        {
            ScrollerShowMode();
        }
    }

    public void SetupScroller(List<UIListItemContainer> list , float pos)
    {
        if (ScroList != list)
        {
            ScroList.Clear();
        }
        // The caller's list becomes the stored list and is not copied; Clear empties the previous
        // list object, unless the same list is given again.
        ScroList = list;
        wmessagescroll_pos = 1;
        delta_pos = pos;
        IsneedDetroy = true;
        AddSCrollList();
        IsScroll = true;
    }

    private void AddSCrollList()
    {
            Mover_List.ScrollListTo(0);
            // IsneedDetroy is true only on the first rebuild after SetupScroller, and false on
            // every wrap-around rebuild, when the same containers are added back.
            Mover_List.ClearList(IsneedDetroy);
            for (int i = 0; i < ScroList.Count; i++)
            {
                Mover_List.AddItem(ScroList[i]);
            }
            wmessagescroll_pos = 0.01f;
            IsneedDetroy = false;

    }

    GameObject mGo;
    //显示浮动方式
    void ScrollerShowMode()
    {
        if (wmessagescroll_pos > 0.999f)
        {
            AddSCrollList();
        }
        else
        {
            if (Mover_List.Count > 0)
            {
                // The position advances by delta_pos per second; with delta_pos at 0.1, one pass
                // from 0.01 to past 0.999 takes about ten seconds.
                wmessagescroll_pos +=  delta_pos* Time.deltaTime;
                Mover_List.ScrollListTo(wmessagescroll_pos);
            }
        }
    }

}
