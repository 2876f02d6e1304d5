/*
 * The server selection screen. Show fills a scroll list with one UIServerChoiceItem per server
 * from ChooseServerItem. SelectServer saves the chosen server, refreshes every item and passes the
 * choice to the login screen.
 */
using System.Collections.Generic;
using UnityEngine;
using CalneTia;

public class UIChooseServer : MyL2BaseContent
{
    static UIChooseServer sInstance;
	public static UIChooseServer instance
	{
		get 
		{
			if( sInstance == null)
			{
				GameObject go = GameObject.Find("UIChooseServer");
				if(go != null)
				{
					sInstance = go.GetComponent<UIChooseServer>();
				}
			}
			return sInstance;
		}
	}

    public UIScrollList NoteScroller;
    public MyPrefabObj ItemPrefab;

    protected override void Start()
    {
        // Set before base.Start so the instance is available without a scene search.
        sInstance = this;
        base.Start();
    }

    List<UIServerChoiceItem> serveruilist = new List<UIServerChoiceItem>();
    public override void Show(object mood)
    {
        L2_Setting();

        if (ChooseServerItem.CurChooseServerItem == null)
        {
            ChooseServerItem.SetNewerstServer(mood);
        }

        // Old entries are cleared and the tracking list is replaced, so repeated Show calls do not
        // stack items.
        NoteScroller.ClearList(true);
        serveruilist = new List<UIServerChoiceItem>(); 
        List<ChooseServerItem> items = ChooseServerItem.GetChooseServerList(mood);
        foreach (ChooseServerItem info in items)
        {
            UIServerChoiceItem msg = ItemPrefab.InstantiatePrefab().GetComponent<UIServerChoiceItem>();
            msg.Show(info);
            NoteScroller.AddItem(msg);
            serveruilist.Add(msg);
        }

    }

    public override void Hide(object mood)
    {
        NoteScroller.ClearList(true);
        base.Hide(mood);
    }

    public void SelectServer(UIServerChoiceItem item)
    {
        NativeDataManager.SetServerChoice(item.Info.Server);
        // Every item refreshes after the choice is saved, so each one can reflect it.
        for (int i = 0; i < serveruilist.Count; i++)
        {
            serveruilist[i].Refresh();
        }
        UILogin.instance.SetServerChoice(item.Info);
    }
}
