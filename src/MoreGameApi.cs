/*
 * Fetches a list of other games from a remote server and hands it to the Android manager and to
 * RecommendManager. Start runs Init, which picks the language suffix and creates the Android
 * manager. It then starts GetAddr, which posts to the update URL, reads a download base address
 * from the JSON reply, and chains DownloadVersionData and then DownloadData as coroutines. The
 * version check decides whether the XML is fetched again or read from PlayerPrefs, and each parsed
 * entry goes to the Android manager, or to AppListInfo in the editor. The chain's endings wait
 * until RecommendManager.Instance exists and then pass it data once, while m_progress gathers a
 * trail of step markers readable through GameCenterProgress.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using UnityEngine;
using CalneTia.MiniJSON;


public class MoreGameApi : MonoBehaviour
{
    /// <summary>
    /// An entry whose Url equals this value is treated as the running game itself and goes through
    /// AddSelfData instead of the recommend or normal lists.
    /// </summary>
    private static readonly string SELF_URL = "Lonfundog201201";
    /// <summary>
    /// When true, DownloadData and GetHelp download even if the versions match; while false,
    /// matching versions let them use the cached text.
    /// </summary>
    private static readonly bool ALWAYS_DOWNLOAD = false;
    
    /// <summary>
    /// PlayerPrefs keys for the cached list XML and for the version string that DownloadVersionData
    /// last stored.
    /// </summary>
    private static readonly string XML_KEY = "MoreGame_Xml";
    private static readonly string XML_VERSION_KEY = "MoreGame_XmlVersion";

    
    /// <summary>
    /// The same pair for the help XML handled by GetHelp.
    /// </summary>
    private static readonly string HELP_KEY = "MoreGame_Help";
    private static readonly string HELP_VERSION_KEY = "MoreGame_HelpVersion";

    //远程下载xml地址
    private static string XML_ADDR = null;
    //远程下载地址中的版本txt地址
    private static string VERSION_ADDR = null;
    
    /// <summary>
    /// Set by DownloadVersionData when the remote version differs from the stored one, cleared by
    /// Init and Open, and passed along with the data to SetRecommendData.
    /// </summary>
    private static bool sIsNewVersion = false;
    /// <summary>
    /// Suffix GetString appends to attribute names to find localized text, so Init must run before
    /// any XML is parsed.
    /// </summary>
    private static string sLanguage = null;
    
    /// <summary>
    /// Created only on Android; the Android branches that call it rely on Init having run first.
    /// </summary>
    private static AndroidJavaObject mMoreGameManager = null;
    
    /// <summary>
    /// Set when the version file cannot be downloaded; DownloadData then skips the XML and reports
    /// empty data.
    /// </summary>
    private static bool sShouldHidden = false;
    /// <summary>
    /// Each step appends a marker such as "&gt;3", so the string shows how far the chain got and
    /// which branch it took.
    /// </summary>
    private string m_progress = string.Empty;

    public static bool IsNewVersion { get { return sIsNewVersion; } }
    public static bool ShouldHidden { get { return sShouldHidden; } }

    void Start()
    {
        // Init runs first because GetAddr's chain later reads sLanguage and, on Android,
        // mMoreGameManager.
        Init();
        StartCoroutine(GetAddr());
    }
    
    /// <summary>
    /// Resets both flags for this run. The language is "TraditionChinese" for a Taiwan or Hong Kong
    /// locale on Android, otherwise the Unity system language name, such as "English".
    /// </summary>
    public  void Init()
    {
        sIsNewVersion = false;
        sShouldHidden = false;
        if (IsTraditionChinese())
        {
            sLanguage = "TraditionChinese";
        }
        else
        {
            sLanguage = Application.systemLanguage.ToString();
        }
        
        if(Application.platform == RuntimePlatform.Android)
        {
            mMoreGameManager = new AndroidJavaObject("com.solrotor.MoreGame.MoreGameManager");
                mMoreGameManager.Call("Init");
        }
    }
    
    /// <summary>
    /// Posts the UTF-8 bytes of "GameCenter" to the update URL and yields until the reply arrives.
    /// The text is URL-unescaped and parsed as a JSON object, and only a "Result" of "OK" goes on
    /// to the downloads. The other outcomes poll each frame for RecommendManager and give it empty
    /// data with the new-version flag false.
    /// </summary>
    IEnumerator GetAddr()
    {
        m_progress = "0";
        m_progress += ">1";
        byte[] requestBody = System.Text.Encoding.UTF8.GetBytes("GameCenter");
        WWW request = new WWW(DogsGameDefines.REQUEST_GAME_UPDATE_URL (), requestBody);
        yield return request;
        m_progress += ">2";

        if (string.IsNullOrEmpty(request.error))
        {
            m_progress += ">3";
            string response = WWW.UnEscapeURL(request.text);
            System.Collections.Generic.Dictionary<string, object> result = Json.Deserialize(response) as System.Collections.Generic.Dictionary<string, object>;
            m_progress += ">4";
            if (result == null)
            {
                m_progress += ">5";
                while(true){
                     m_progress += ">6";
                    yield return null;
                    if (RecommendManager.Instance != null)
                    {
                        RecommendManager.Instance.SetRecommendData(string.Empty, false);
                        break;
                    }
                     m_progress += ">7";
                }
                 m_progress += ">8";
                yield break;
            }
            m_progress += ">9";
            string resultCode = (string)result["Result"];
            if (resultCode.Equals("OK"))
            {
                m_progress += ">10";
                string xmlAddr = (string)result ["DownAddr"];
                // With a DownAddr of X, the list comes from "X/MoreGame_android.xml" and the
                // version from "X/MoreGameVersion_android.txt". Both statics must be set before
                // LoadData, since the next coroutines read them.
                XML_ADDR = string.Format ("{0}/MoreGame_android.xml", xmlAddr);
                VERSION_ADDR = string.Format ("{0}/MoreGameVersion_android.txt", xmlAddr);
                m_progress += ">11";
                LoadData();
                m_progress += ">12";
            }
            else
            {
                m_progress += ">13(resultCode=" + resultCode + ")";
                while (true)
                {
                    m_progress += ">14";
                    yield return null;
                    if (RecommendManager.Instance != null)
                    {
                        RecommendManager.Instance.SetRecommendData(string.Empty, false);
                        break;
                    }
                    m_progress += ">15";
                }
                m_progress += ">16";
                Debuger.Log("Request Game Center URL Fail : " + resultCode);
                yield return 0;
            }
        }
        else
        {
            m_progress += ">17(requesterror=" + request.error + ")";
            while (true)
            {
                m_progress += ">18";
                yield return null;
                if (RecommendManager.Instance != null)
                {
                    RecommendManager.Instance.SetRecommendData(string.Empty, false);
                    break;
                }
                m_progress += ">19";
            }
            m_progress += ">20";
            Debuger.Log("error:" + request.error);
        }
    }
    
    /// <summary>
    /// Starts the version coroutine without waiting for it, so GetAddr carries on and finishes
    /// while the download runs.
    /// </summary>
    void LoadData()
    {
        m_progress += ">21";
        StartCoroutine(DownloadVersionData());
        m_progress += ">22";
    }
    
    /// <summary>
    /// Reads the default Java Locale's text form. On other platforms it returns false, so Init
    /// falls back to the Unity language name.
    /// </summary>
    private static bool IsTraditionChinese()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass cls = new AndroidJavaClass("java.util.Locale"))
            {
                using (AndroidJavaObject locale = cls.CallStatic<AndroidJavaObject>("getDefault"))
                {
                    string localeName = locale.Call<string>("toString");
                    return localeName == "zh_TW" || localeName == "zh_HK";
                }
            }
        }

        return false;
    }
    
    /// <summary>
    /// Clears the new-version flag so later reads of IsNewVersion report false. On Android it
    /// forwards to the Java manager, which needs Init to have run.
    /// </summary>
    public static void Open()
    {
        sIsNewVersion = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            mMoreGameManager.Call("Open");
        }
    }

    public string GameCenterProgress
    {
        get { return m_progress; }
    }
    
    /// <summary>
    /// Compares the downloaded text with the stored version as raw strings, with no trimming. When
    /// nothing is stored the local value is "0", so a remote "3" counts as new. Both the success
    /// and failure branches go on to DownloadData.
    /// </summary>
    IEnumerator DownloadVersionData()
    {
        m_progress += ">23";
        WWW web = new WWW(VERSION_ADDR);
        yield return web;

        if (string.IsNullOrEmpty(web.error))
        {
            m_progress += ">24";
            string version = Encoding.UTF8.GetString(web.bytes);
            string localversion = "0";
            if (PlayerPrefs.HasKey(XML_VERSION_KEY))
            {
                localversion = PlayerPrefs.GetString(XML_VERSION_KEY); 
            }

            m_progress += ">25(remotever=" + version + "|localver=" + localversion + ")";
            Debuger.Log("version is " + version + ", local version is " + localversion);
            // The remote version is stored at once, before the XML itself is fetched. A later
            // failed XML download sets it back to none, so the next run fetches the XML again.
            sIsNewVersion = version != localversion;
            PlayerPrefs.SetString(XML_VERSION_KEY, version);
            m_progress += ">26(isnewver=" + sIsNewVersion.ToString() + ")";
        }
        else
        {
            m_progress += ">27(weberror=" + web.error + ")";
            // A missing version file is taken to mean the feature should stay hidden for this run.
            sShouldHidden = true;
            Debuger.LogWarning(string.Format("LoadPath:{0}, Error:{1}", VERSION_ADDR, web.error));
        }
        
        m_progress += ">28(shoulehidden=" + sShouldHidden.ToString() + ")";
        StartCoroutine(DownloadData());
        m_progress += ">29";
    }
    
	/// <summary>
	/// Picks the XML source: a fresh download when the version is new, when ALWAYS_DOWNLOAD is set
	/// or when the cache is empty, otherwise the cached text. For example, with no new version and
	/// a cache of length 0 it still downloads.
	/// </summary>
	IEnumerator DownloadData(){
		m_progress += ">30(shoulehidden=" + sShouldHidden.ToString() + ")";
		if (sShouldHidden == true)
        {
            while (true)
            {
                m_progress += ">31";
                yield return null;
                if (RecommendManager.Instance != null)
                {
                    RecommendManager.Instance.SetRecommendData(string.Empty, IsNewVersion);
                    break;
                }
                m_progress += ">32";
            }
            m_progress += ">33";
			yield break;
		}

        string xmlString = PlayerPrefs.GetString(XML_KEY);
        m_progress += ">34(isnewver=" + sIsNewVersion.ToString() + "|alwaysdown=" + ALWAYS_DOWNLOAD.ToString() + "|xmlstrlen=" + xmlString.Length + ")";
		if (sIsNewVersion || ALWAYS_DOWNLOAD || xmlString.Length == 0) {
            m_progress += ">35";
			WWW web = new WWW(XML_ADDR);
			yield return web;
			if(string.IsNullOrEmpty(web.error)){
                m_progress += ">36";
				xmlString = Encoding.UTF8.GetString(web.bytes);
			} else{
                m_progress += ">37(weberror=" + web.error + ")";
				Debuger.LogWarning(string.Format("LoadPath:{0}, Error:{1}", XML_ADDR, web.error));
				// Storing "0" makes the next comparison differ from any remote version other than
				// "0" itself.
				PlayerPrefs.SetString(XML_VERSION_KEY, "0");
			}
		} else {
            xmlString = PlayerPrefs.GetString(XML_KEY);
            m_progress += ">38(xmlstrlen=" + xmlString.Length + ")";
		}

        // Drops anything before the first '<', such as a byte-order mark or stray text, so LoadXml
        // starts at markup. An index of 0 or -1 leaves the string as it is.
        int markupStart = xmlString.IndexOf('<');
        if (markupStart > 0)
        {
            xmlString = xmlString.Substring(markupStart);
        }
        // A failed download with an empty cache ends here, with an empty recommendation.
        if (xmlString.Length == 0)
        {
            while (RecommendManager.Instance == null)
            {
                yield return null;
            }
            RecommendManager.Instance.SetRecommendData(string.Empty, IsNewVersion);
            yield break;
        }
        m_progress += ">39";
        try
        {
			XmlDocument xml = new XmlDocument();
			// With no resolver, the parser does not fetch external DTDs or entities named in the
			// document.
			xml.XmlResolver = null;
			xml.LoadXml(xmlString);
            m_progress += ">40";
			// A missing root or Language element gives null, and the resulting exception is caught
			// below. Entries already added stay added, but nothing is cached.
			XmlElement root = xml["root"];
			XmlElement langeuage = root["Language"];
			string title = GetString(langeuage, "Title");
			string close = GetString(langeuage, "Close");
			string recommend = GetString(langeuage, "Recommend");
			string current = GetString(langeuage, "Current");
			string have = GetString(langeuage, "Have");
			string notHave = GetString(langeuage, "NotHave");
			string download = GetString(langeuage, "Download");
			string open = GetString(langeuage, "Open");
			string community = GetString(langeuage, "Community");
			string help = GetString(langeuage, "Help");
			string mail = GetString(langeuage, "Mail");
			// The labels are sent before any entry, so the Android side has its text before the
			// lists arrive.
			SetLanguageData(title, close, recommend, current, have, notHave, download, open, community, help, mail);

            m_progress += ">41";
            XmlElement recommends = root["Recommends"];
			// Each child element of Recommends becomes a GameInfo, and the self entry is split out
			// wherever it appears.
			foreach(XmlElement node in recommends){
				GameInfo info = GetGameInfo(node);
                if (info.Url == SELF_URL) 
                {
                    AddSelfData(info);
                }
                else
                {
                    AddRecommendData(info);
                }
			}

            m_progress += ">42";
            XmlElement normals = root["Normals"];
			foreach(XmlElement node in normals){
				GameInfo info = GetGameInfo(node);
                if (info.Url == SELF_URL) {
                    AddSelfData(info);
                } else {
                    AddNormalData(info);
                }
			}

            m_progress += ">43";
            // The cache is written only after the whole parse succeeds, so text that fails to
            // parse is not stored, though XML_VERSION_KEY already holds the remote version.
            PlayerPrefs.SetString(XML_KEY, xmlString);
		} catch(Exception ex) {
            m_progress += ">44(exmsg=" + ex.Message + ")";
			Debuger.LogWarning(string.Format("LoadXml:{0}, Error:{1}", xmlString, ex.Message));
		}

        m_progress += ">45";
        // The check comes before the yield, so data is sent in the same frame when the manager
        // already exists.
        while (true)
        {
            if (RecommendManager.Instance != null)
            {
                string recommendData = GetRecommendData();
                RecommendManager.Instance.SetRecommendData(recommendData, IsNewVersion);
                break;
            }
            yield return null;
        }
        m_progress += ">46";
	}

    /// <summary>
    /// Downloads from path when the given version differs from the stored help version, or when
    /// none is stored; otherwise it uses the cached HELP_KEY text. The callback gets the root's
    /// localized Help attribute, or an empty string if parsing fails. The yield break inside the
    /// try keeps the callback from running twice.
    /// </summary>
    IEnumerator GetHelp(string version, string path, System.Action<string> result){
        bool isNewVersion = true;
        if (PlayerPrefs.HasKey(HELP_VERSION_KEY)) {
            isNewVersion = version != PlayerPrefs.GetString(HELP_VERSION_KEY);
            PlayerPrefs.SetString(HELP_VERSION_KEY, version);
        }

        string xmlString = string.Empty;
        if(isNewVersion || ALWAYS_DOWNLOAD){
            WWW web = new WWW(path);
            yield return web;
            if(string.IsNullOrEmpty(web.error)){
                xmlString = Encoding.UTF8.GetString(web.bytes);
            } else{
                Debuger.LogWarning(string.Format("LoadPath:{0},error:{1}", path, web.error));
            }
        } else {
            xmlString = PlayerPrefs.GetString(HELP_KEY);
            Debuger.Log("xml:" + xmlString);
        }

        try {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(xmlString);
            XmlElement root = xml["root"];
            // The help text is cached only once LoadXml has succeeded.
            PlayerPrefs.SetString(HELP_KEY, xmlString);
            if(result != null){
                result(GetString(root, "Help"));
            }

            yield break;
        } catch(Exception ex){
            Debuger.LogWarning(string.Format ("LoadXml:{0}, Error:{1}", xmlString, ex.Message));
        }
        
        if(result != null){
            result(string.Empty);
        }
    }
    
    private static void ClearData(){
    }
    
	/// <summary>
	/// Every field is read through GetString, so localized variants win. Absent attributes become
	/// empty strings, and the "Pic" attribute maps to Recommend_Pic_Path.
	/// </summary>
	private static GameInfo GetGameInfo(XmlElement node){
        GameInfo info = new GameInfo();
        info.Url = GetString(node, "Url");
        info.Package = GetString(node, "Package");
        info.Icon = GetString(node, "Icon");
        info.Name = GetString(node, "Name");
        info.Desc = GetString(node, "Desc");
        info.CommunityPath = GetString(node, "CommunityPath"); 
        info.IosDownloadPath = GetString(node, "IosDownloadPath");
        info.AndroidDownloadPath = GetString(node, "AndroidDownloadPath");
        info.HelpVersion = GetString(node, "HelpVersion");
        info.HelpPath = GetString(node, "HelpPath");
        info.MailPath = GetString(node, "MailPath");
        info.Recommend_Pic_Path = GetString(node, "Pic");
        return info;
	}
    
	/// <summary>
	/// For "Name" with sLanguage "English", it returns "Name_English" when present and otherwise
	/// "Name". XmlElement.GetAttribute yields an empty string when neither exists.
	/// </summary>
	private static string GetString(XmlElement node, string attribute){
		string key = attribute + "_" + sLanguage;
		if(node.HasAttribute(key)){
			return node.GetAttribute(key);
		} else {
			return node.GetAttribute(attribute);
		}
	}
    
	/// <summary>
	/// Passes the eleven labels to the Java method in this fixed order, so callers must keep the
	/// argument order.
	/// </summary>
	private static void SetLanguageData(string title, string close, string recommend,
            string current, string have, string notHave, string download, string open,
	                                    string community, string help, string mail){
        if (Application.platform == RuntimePlatform.Android)
        {
            mMoreGameManager.Call("SetLanguageData", title,
                close, recommend, current, have, notHave, download, open, community, help, mail);
        }
	}

    #region platform data
	
	private class GameInfo {
		public string Url;
		public string Package;
		public string Icon;
		public string Name;
		public string Desc;
		public string IosDownloadPath;
		public string AndroidDownloadPath;
		public string CommunityPath;
		public string HelpVersion;
		public string HelpPath;
		public string MailPath;
        public string Recommend_Pic_Path;
	}
	
    public static System.Collections.Generic.List<string> AppListInfo = new System.Collections.Generic.List<string>();
    /// <summary>
    /// The entry is added only from the GetHelp callback, so it lands after the help text is
    /// resolved and may follow entries added later in the loop.
    /// </summary>
    private void AddSelfData(GameInfo info) {
        StartCoroutine(GetHelp(info.HelpVersion, info.HelpPath, delegate(string help) {
            if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
                AppListInfo.Add(info.Recommend_Pic_Path);
            } else if(Application.platform == RuntimePlatform.Android) {
                mMoreGameManager.Call("AddSelfData", info.Icon, info.Name, info.Desc,
                    info.CommunityPath, help, info.MailPath, info.Recommend_Pic_Path);
            }
        }));
    }
    
	/// <summary>
	/// On Android, entries with no package are skipped. In the editor, every entry's picture path
	/// is kept.
	/// </summary>
	private static void AddRecommendData(GameInfo info){
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
            AppListInfo.Add (info.Recommend_Pic_Path);
        } else if (Application.platform == RuntimePlatform.Android) {
            if (string.IsNullOrEmpty(info.Package)){
                return;
            }
            
            mMoreGameManager.Call("AddRecommendData", info.Package, info.Icon, info.Name,
                info.Desc, info.AndroidDownloadPath, info.CommunityPath, info.Recommend_Pic_Path);
        }
	}
	
	/// <summary>
	/// Same rules as AddRecommendData but for the normal list, sent through a different Java
	/// method.
	/// </summary>
	private static void AddNormalData(GameInfo info){
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
            AppListInfo.Add(info.Recommend_Pic_Path);
        } else if (Application.platform == RuntimePlatform.Android) {
            if (string.IsNullOrEmpty(info.Package)){
                return;
            }
            mMoreGameManager.Call("AddNormalData", info.Package, info.Icon,
                info.Name, info.Desc, info.AndroidDownloadPath, info.CommunityPath, info.Recommend_Pic_Path);
        }
	}
	
	/// <summary>
	/// Returns an empty string on platforms other than Android and the editors, and in the editor
	/// when nothing has been collected.
	/// </summary>
	private static string GetRecommendData(){
        string result = string.Empty;
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
            if (AppListInfo.Count == 0) {
                return result;
            }
            // Picks an editor entry by scaling Random.value to the list size. For example, with 4
            // paths and a value of 0.6, the index is (int)2.4 = 2; a value of 1 takes the last.
            result = AppListInfo[Mathf.Min((int)(UnityEngine.Random.value * AppListInfo.Count), AppListInfo.Count - 1)];
        } else if (Application.platform == RuntimePlatform.Android) {
            // On Android the Java manager builds the recommendation string from the data it was
            // given.
            result = mMoreGameManager.Call<string>("getRecommendData");
        }
		return result;
	}
    #endregion
}
