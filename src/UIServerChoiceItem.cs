/// <summary>
/// One row of the server list: a radio button with the server's name, on for the chosen server;
/// touching it chooses that server.
/// </summary>
public class UIServerChoiceItem : UIListItemContainer
{
	public ChooseServerItem Info;

	public void Show(ChooseServerItem info)
	{
		Info = info;
		Refresh();
	}

	public void Refresh()
	{
		UIRadioBtn btn = HelperTool.GetOrAddComponent<UIRadioBtn>(gameObject);
		btn.SetGroup(typeof(UIServerChoiceItem).GetHashCode());
		btn.Text = Info.Server;
		btn.scriptWithMethodToInvoke = this;
		btn.methodToInvoke = "OnClick";
		// The saved choice, else the server in use (before any choice, the default one).
		string chosen = NativeDataManager.TypeGetServerChoice();
		btn.Value = Info.Server == (chosen != string.Empty ? chosen : ChooseServerItem.CurChooseServerItem.Server);
	}

	void OnClick()
	{
		UIChooseServer.instance.SelectServer(this);
	}
}
