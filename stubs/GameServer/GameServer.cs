// Stand-in for the game's servers: the web server (update address, server list, notice, help,
// password recovery, log upload, order request, "more games" files), the policy port 843, the
// agent that hands out the proxy, the proxy/game server (ClientSession) and the log mail server
// (MailSession, on MailHost port 25). Everything else listens on the Host of
// Resources/NetSettings.txt, the file the client reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

public class GameServer
{
	/// <summary>The client version the login server asks for (NetControl sends "1.0.2").</summary>
	public static string CurrentVersion = "1.0.2";
	/// <summary>A full server refuses logins with "ServerBusy".</summary>
	public bool Full;
	public const string ServerName = "DogServer1";
	/// <summary>A second entry of the server list, on the same address, to choose from.</summary>
	public const string ServerName2 = "DogServer2";

	public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
	public readonly ServerState State;
	/// <summary>Each mail received, as logged: "from … to … subject …: " and the body's lines.</summary>
	public readonly List<string> Mails = new List<string>();

	static readonly object logLock = new object();
	readonly List<TcpListener> tcpListeners = new List<TcpListener>();
	readonly List<HttpListener> httpListeners = new List<HttpListener>();
	readonly List<TcpClient> clients = new List<TcpClient>();
	readonly List<ClientSession> sessions = new List<ClientSession>();
	string resourceDir;

	public GameServer()
	{
		resourceDir = FindResources();
		foreach (string line in File.ReadAllLines(Path.Combine(resourceDir, "NetSettings.txt")))
		{
			int eq = line.IndexOf('=');
			if (eq > 0 && !line.TrimStart().StartsWith("#"))
			{
				Settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
		State = new ServerState(Path.Combine(resourceDir, "DogConfigs"));
	}

	public string Host { get { return Settings["Host"]; } }
	public int Port(string key) { return int.Parse(Settings[key]); }
	string WebRoot { get { return Settings["Scheme"] + "://" + Host + ":" + Settings["HttpPort"]; } }

	/// <summary>
	/// The Resources folder of the Game build output, else src/Resources above the current folder.
	/// </summary>
	static string FindResources()
	{
		string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
		for (string up = Directory.GetCurrentDirectory(); !File.Exists(Path.Combine(dir, "NetSettings.txt")) && up != null; up = Path.GetDirectoryName(up))
		{
			dir = Path.Combine(up, "src", "Resources");
		}
		return dir;
	}

	public static void Log(string line)
	{
		lock (logLock)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
		}
	}

	static GameServer running;

	/// <summary>One stand-in a process: a new one takes the ports over from one left running.</summary>
	public void Start()
	{
		if (running != null) running.Stop();
		running = this;
		IPAddress ip = IPAddress.Parse(Host);
		Listen(ip, 843, "policy");
		Listen(ip, Port("AgentPort"), "agent");
		Listen(ip, Port("ProxyPort"), "proxy");
		try
		{
			Listen(IPAddress.Parse(Settings["MailHost"]), 25, "mail");
		}
		catch (SocketException e)
		{
			Log("mail: cannot listen on port 25: " + e.Message);
		}
		// The password and log URLs carry no port (NetControl, LogUtil): the scheme's default one.
		foreach (int port in new int[] { Port("HttpPort"), 80 })
		{
			HttpListener http = new HttpListener();
			http.Prefixes.Add(Settings["Scheme"] + "://" + Host + ":" + port + "/");
			try
			{
				http.Start();
			}
			catch (Exception e)
			{
				Log("http: cannot listen on port " + port + ": " + e.Message);
				continue;
			}
			httpListeners.Add(http);
			new Thread(() => ServeHttp(http)) { IsBackground = true }.Start();
		}
		Log("listening on " + Host + ": policy 843, agent " + Port("AgentPort") + ", proxy " + Port("ProxyPort") + ", http " + Port("HttpPort"));
	}

	public void Stop()
	{
		foreach (TcpListener l in tcpListeners) l.Stop();
		foreach (HttpListener l in httpListeners) l.Close();
		lock (clients)
		{
			foreach (TcpClient c in clients) c.Close();
		}
		Log("stopped");
	}

	/// <summary>Sends a game message unasked to each logged-in client (a task done, a visit, ...).</summary>
	public void Push(protocol.ProtoWriter message)
	{
		lock (sessions)
		{
			foreach (ClientSession s in sessions) s.Push(message);
		}
	}

	void Listen(IPAddress ip, int port, string role)
	{
		TcpListener listener = new TcpListener(ip, port);
		listener.Start();
		tcpListeners.Add(listener);
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock (clients) clients.Add(client);
					Log(role + ": connection from " + client.Client.RemoteEndPoint);
					// The policy port only accepts: the client opens it and sends nothing.
					new Thread(() =>
					{
						if (role == "mail")
						{
							new MailSession(this, client).Run();
							lock (clients) clients.Remove(client);
							return;
						}
						ClientSession session = new ClientSession(this, client, role);
						lock (sessions) sessions.Add(session);
						session.Run();
						lock (sessions) sessions.Remove(session);
						lock (clients) clients.Remove(client);
					}) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
		}) { IsBackground = true }.Start();
	}

	void ServeHttp(HttpListener http)
	{
		while (http.IsListening)
		{
			HttpListenerContext ctx;
			try
			{
				ctx = http.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string path = ctx.Request.Url.AbsolutePath;
			Log("http: read " + ctx.Request.HttpMethod + " " + path + " (" + body.Length + " bytes)");
			string answer = AnswerHttp(path, body);
			if (answer == null)
			{
				ctx.Response.StatusCode = 404;
				answer = string.Empty;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
			Log("http: sent " + ctx.Response.StatusCode + " " + path + ": " + (answer.Length > 80 ? answer.Substring(0, 80) + "..." : answer).Replace("\n", "\\n"));
		}
	}

	string AnswerHttp(string path, string body)
	{
		NameValueCollection form = HttpUtility.ParseQueryString(body);
		if (path == Settings["UpdatePath"])
		{
			// NetControl posts "server" and reads DownAddr as the default server; MoreGameApi posts
			// "GameCenter" and reads it as the folder of the "more games" files.
			string down = body == "GameCenter" ? WebRoot + "/MoreGame" : ServerName;
			return "{\"Result\":\"OK\",\"DownAddr\":\"" + down + "\"}";
		}
		if (path == Settings["ServerListPath"])
		{
			// "0" asks for a forced update; else one "name,host,port" a line (ChooseServerItem).
			return form["CntVersion"] != CurrentVersion ? "0" : ServerName + "," + Host + "," + Settings["AgentPort"] + "\n" + ServerName2 + "," + Host + "," + Settings["AgentPort"];
		}
		if (path == Settings["BroadPath"])
		{
			return "欢迎来到狗狗的世界！";
		}
		if (path == Settings["HelpPath"])
		{
			return "点击狗狗可以照顾它；在商店购买食物和用品；完成任务可以获得奖励。";
		}
		if (path == "/GameUserAbout/DogPassFetch.aspx")
		{
			// "1": the password went to the account's mail; else an escaped error key.
			return State.HasAccount(form["Account"]) ? "1" : "AccountNotExist";
		}
		if (path == "/GameUserAbout/ClientLogUp.aspx")
		{
			Log("http: client log from " + form["GameSvr"] + ": " + HttpUtility.UrlDecode(form["ClientLog"] ?? string.Empty).Replace("\n", " | "));
			return "1";
		}
		if (path == Settings["OrderPath"])
		{
			// Only an order number: the payment itself is confirmed by the store, never here.
			if (string.IsNullOrEmpty(form["GoodsID"]) || string.IsNullOrEmpty(form["GameAccount"]))
			{
				return "{\"Result\":\"0\",\"ErrMsg\":\"GoodsID and GameAccount are required\"}";
			}
			return "{\"Result\":\"1\",\"OrderID\":\"" + State.NewOrderID() + "\",\"NotifyUrl\":\"" + WebRoot + "/GameUserAbout/PayNotify.aspx\"}";
		}
		if (path == "/MoreGame/MoreGameVersion_android.txt")
		{
			return "1";
		}
		if (path == "/MoreGame/MoreGame_android.xml")
		{
			return "<root><Language Title=\"更多游戏\" Close=\"关闭\" Recommend=\"推荐\" Current=\"当前\" Have=\"已安装\" NotHave=\"未安装\" Download=\"下载\" Open=\"打开\" Community=\"社区\" Help=\"帮助\" Mail=\"邮件\"/>"
				+ "<Recommends/><Normals><Game Url=\"Lonfundog201201\" Name=\"狗狗\" Desc=\"养狗\" HelpVersion=\"1\" HelpPath=\"" + WebRoot + "/MoreGame/Help_android.xml\"/></Normals></root>";
		}
		if (path == "/MoreGame/Help_android.xml")
		{
			// The help of this game's entry: MoreGameApi.GetHelp reads the root's Help attribute.
			return "<root Help=\"点击狗狗可以照顾它；在商店购买食物和用品；完成任务可以获得奖励。\"/>";
		}
		return null;
	}
}
