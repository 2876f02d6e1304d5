using UnityEngine;

/// <summary>
/// The automatic log-in of a quick restart, on the prefab "New Prefab/ReStart/AutoReLoginPart" that
/// newGameMain.ReStartGameQuick makes beside the new managers. Once they have started, it logs in
/// again as the login fields saved in GameData say (a guest by the saved mac code) on the chosen
/// server, unless a log-out has cleared GameData.IsAutoLog; the game then goes on as a login does.
/// </summary>
public class AutoReLogin : MonoBehaviour
{
	void Update()
	{
		if (NetControl.instance == null || NetControl.instance.netbase == null || newGameMain.instance == null || LoadingLevelControl.instance == null)
		{
			return;
		}
		GameData data = GameData.instance;
		if (data.IsAutoLog)
		{
			NetBase net = NetControl.instance.netbase;
			net.SetANPW(data.m_Account, data.m_Password);
			net.SetAccountAndPlatKey(data.m_Account, data.m_PlatKey);
			if (data.isguest_login)
			{
				net.SetANMac_Code(data.m_Maccode);
			}
			else
			{
				net.SetANIsGuest(false);
			}
			if (ChooseServerItem.CurChooseServerItem != null)
			{
				NetControl.instance.SetIPPath(ChooseServerItem.CurChooseServerItem.IP, ChooseServerItem.CurChooseServerItem.Port);
			}
			net.m_NetConnectFor = 0;
			NetControl.instance.ConnectAgent();
		}
		Destroy(gameObject);
	}
}
