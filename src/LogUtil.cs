/*
 * Mails client error reports. SendLogToServer drops a message whose exact text was mailed less
 * than five seconds earlier, then prefixes it with device, time and player details. SendEmail then
 * sends it over SMTP with SSL and records the send time in the shared static cacheLog only after a
 * successful send. InternalSendToServer is a separate coroutine that posts the text as a form to
 * the game server's log page.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using UnityEngine;

public class LogUtil {
	public static readonly string MAIL_FROM = "support@game-mail.example";
	//写给谁
	public static readonly string MAIL_TO = "service@game-mail.example";
	
	/// <summary>
	/// The cap is checked before each insert with Count &gt; CACHE_COUNT, so the dictionary can
	/// hold up to 51 entries.
	/// </summary>
	public static readonly int CACHE_COUNT = 50;
	/// <summary>
	/// Maps the error text to the whole second, from realtimeSinceStartup, when it was last sent
	/// by mail.
	/// </summary>
	public static Dictionary<string, int> cacheLog = new Dictionary<string, int>();
	
	//向服务器发送日志
	public static void SendLogToServer(string info){
		int lastSentSecond;
		//防止同一内容的Log发送多次
		if(cacheLog.TryGetValue(info, out lastSentSecond) && Time.realtimeSinceStartup - lastSentSecond < 5){
			return;
		}
		
		//player ID
		int PlayerID = 0;
		// Uses the current user ID when it is positive, and otherwise the last successful ID; the
		// line is left out if neither is positive.
		if(GameData.instance.RoleInfo.UserID > 0){
			PlayerID = GameData.instance.RoleInfo.UserID;
		}else{
			PlayerID = GameData.instance.LastSucessID;
		}
		
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("版本号 : {0}{1}", "1.0.2", Environment.NewLine);
		sb.AppendFormat("当前系统时间 : {0}{1}", DateTime.Now, Environment.NewLine);
		sb.AppendFormat("系统内存 : {0}{1}", SystemInfo.systemMemorySize, Environment.NewLine);
		sb.AppendFormat("机器型号 : {0}{1}", SystemInfo.deviceModel, Environment.NewLine);
		sb.AppendFormat("操作系统 : {0}{1}", SystemInfo.operatingSystem, Environment.NewLine);
		sb.AppendFormat("机器码 : {0}{1}", DogsGameDefines.CurMac_Code, Environment.NewLine);
		if(PlayerID > 0)
			sb.AppendFormat("玩家ID : {0}{1}", PlayerID, Environment.NewLine);
		sb.AppendFormat("错误信息 : {0}", info);
		// The raw info is the throttle key, so the timestamp in the body does not make repeats
		// look distinct.
		SendEmail(sb.ToString(), info);
	}
	
	//用WWW方式，怕信息丢失
	private System.Collections.IEnumerator InternalSendToServer(string info)
	{	
		// Falls back to GAME_NETWORK_PATH() when LAST_GAME_NETWORK_IP is empty.
		string addr = DogsGameDefines.LAST_GAME_NETWORK_IP;
		if(addr == string.Empty)
		{
			addr = DogsGameDefines.GAME_NETWORK_PATH();
		}
		string url = string.Format("{1}://{0}/GameUserAbout/ClientLogUp.aspx", addr, DogsGameDefines.ProtocolName(addr));
		WWWForm form = new WWWForm();
		form.AddField("GameSvr", "Dog");
		form.AddField("ClientLog", WWW.EscapeURL(info));
		
		WWW www = new WWW(url, form);
		yield return www;
		 
		if(string.IsNullOrEmpty(www.error))
		{
			// A reply of "1" counts as accepted; any other reply is logged unescaped, and
			// transport errors are not logged.
			if(www.text == "1")
			{
				Debug.Log("Send OK");
			}
			else
			{
				Debug.Log("Send Fail : " + WWW.UnEscapeURL(www.text));
			}
		}
    }
	
	static RemoteCertificateValidationCallback mb;
	
	//发送邮件
	private static void SendEmail(string info, string error)
	{
		try{
			MailMessage msg = new MailMessage();
			msg.Priority = MailPriority.Normal;  //邮件优先级
			msg.From = new MailAddress(MAIL_FROM, "SolrotorPlayer", System.Text.Encoding.UTF8);
			msg.To.Add(MAIL_TO);
			msg.Subject = "LogInfo";
			msg.SubjectEncoding = System.Text.Encoding.UTF8;
			msg.Body = info;
			msg.BodyEncoding = System.Text.Encoding.UTF8;
			SmtpClient sc = new SmtpClient(DogsGameDefines.LOG_MAIL_HOST(), 25);
			sc.Credentials = new NetworkCredential(MAIL_FROM, "<SMTP_PASSWORD>");
			sc.EnableSsl = true;
			// ServicePointManager's callback is process-wide and is replaced on every send; it
			// accepts only certificates with no policy errors.
			ServicePointManager.ServerCertificateValidationCallback = (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => {
				return sslPolicyErrors == SslPolicyErrors.None;
			};
			sc.Send(msg);
			Debug.Log("Send OK...");
			
			// Removes whichever key the enumeration yields first; Dictionary order is not defined,
			// so this is not necessarily the oldest entry.
			if(cacheLog.Count > CACHE_COUNT ){
				string firstKey = string.Empty;
				foreach(string key in cacheLog.Keys){
					firstKey = key;
					break;
				}
				cacheLog.Remove(firstKey);
			}
			// A failed send never reaches this line, so failures are not throttled and the next
			// call tries again.
			cacheLog[error] = (int)Time.realtimeSinceStartup;
		}catch(Exception ex){
			Debug.Log("Send Fail : " + ex.Message);
		}
	}
}
