/*
 * Handles share and invite outcomes. A share success shows a message window and reports the share
 * through NetControl. A share failure logs and shows a window, and an invite success shows a
 * window. Cancels and invite failures are only logged.
 */
using CalneTia;
 
public class FBShareResult : IShareResult 
{

	public FBShareResult ()
	{
	
	}
	
	public void OnShareSuccess()
	{
		Debuger.Log("FB Share success");
		UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SHARE_PIC_SUCCESS,true);
		NetControl.instance.netbase.SharePhoto();
	}
	
	public void OnShareFail(string reason)
	{	
		Debuger.Log("FB Share Failed, Reason : " + reason);
		UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SHARE_PIC_FAIL,true);
	}
	
	public void OnShareCancel()
	{
		Debuger.Log("FB Share failed");
	}


	
	public void OnInviteSuccess()
	{
		Debuger.Log("FB Invite Success");
		UIHouse.instance.ExceptionWindowShow(DogsGameDefines.SEND_NOTE_SUCCESS,true);
	}


	public void OnInviteFail(string reason)
	{	
		Debuger.Log("FB Invite Failed, Reason : " + reason);
	}

	public void OnInviteCancel()
	{
		Debuger.Log("FB invite cancel");
	}
}
