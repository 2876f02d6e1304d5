/*
 * Debug helpers plus a prefab helper. Doraemen keeps one static text, ShowDeBug. AddDebugLog and
 * ShowCellInfo write to it, and OnGUI draws it as the label of a large on-screen button.
 * InvokeLater runs a BaseMagicPocketTool five seconds later on a coroutine. AntiStaticHelper
 * caches prefab transforms from Resources by GameObject name, and instantiates either whole
 * resources or named children of cached prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Doraemen : MonoBehaviour
{
    private static Doraemen sInstance;
	public static bool IsOndestroy;

    public GameObject TestObj;
    public GameObject Posi;
    public int count;

	public static Doraemen instance
	{
		get{
			// The first read with no instance set searches the scene for a GameObject named
			// "Doraemen". If none is found the value stays null, and the search repeats on the
			// next read.
			if(sInstance == null)
			{
				GameObject obj = GameObject.Find("Doraemen");
				if(obj!= null)
					sInstance = obj.GetComponent<Doraemen>();
			}
			return sInstance;
		}

		set{
			sInstance = value;
		}
	}

	Object[] res_objs;
    private AntiStaticHelper helper = new AntiStaticHelper();
    Dictionary<string, int> res_dict = new Dictionary<string, int>();
	static string  ShowDeBug;
	void OnGUI(){
		if (GUI.Button(new Rect(400, 0, 200, 400), ShowDeBug))
		{
			string accountText = DogsGameDefines.AccountInfoShowText;
			AddDebugLog(" %%%%%%%");

			string emptied = accountText.Remove(0);

			AddDebugLog("*********");
		}
	}

	public static void AddDebugLog(string log)
	{
		// This appends rather than replaces, so each log becomes a new line under the earlier
		// ones; ShowCellInfo and ClearDebugLog overwrite the whole text.
		ShowDeBug += "\n" + log;
		Debuger.LogWarning(log);
	}
	public static void ShowDebug(string str)
	{
		Debuger.LogWarning(str);
	}


	public void ShowCellInfo(int[,] cells)
	{
		string cellText = string.Empty;

		// Rows come first, then columns, with a space before each value: the 2x2 grid
		// {{1,2},{3,4}} becomes " 1 2\n 3 4\n".
		for(int i = 0 ; i < cells.GetLongLength(0) ; i ++)
		{
			for(int j = 0 ; j < cells.GetLongLength(1) ; j++)
			{
				cellText += " " + cells[i,j];
			}
			cellText += "\n";
		}

		ShowDeBug = cellText;
	}
	public bool InvokeLater(BaseMagicPocketTool tool)
	{
		StartCoroutine(InvokeAfterAwhile(tool));
		// The result is read at once, before the coroutine calls UseTool, so it reflects the
		// tool's state when the call is scheduled.
		return tool.IsCanUse();
	}


	void SaveDebugLog(string log)
    {
        PlayerPrefs.SetString("DebugLog",log);
    }
    void ClearDebugLog()
    {
        ShowDeBug = " ";
        SaveDebugLog(ShowDeBug);
    }

	IEnumerator InvokeAfterAwhile(BaseMagicPocketTool tool)
	{
		yield return new WaitForSeconds(5);
		tool.UseTool();
	}
}

public  class AntiStaticHelper
{
    private int HeapSize;
    public Dictionary<string, Transform> PrefabDict = new Dictionary<string, Transform>();

    public void AddPrefabTransform(string resfile)
    {
	    Object[] objs =  Resources.LoadAll(resfile);
		for(int i = 0 ; i < objs.Length ; i ++)
		{
			// Assets that are not GameObjects are skipped, and on a duplicate name the first one
			// loaded stays.
			if(((objs[i] as GameObject) != null) && (!PrefabDict.ContainsKey((objs[i] as GameObject).name))){
				PrefabDict.Add((objs[i] as GameObject).name,(objs[i] as GameObject).transform);
			}
		}
    }

    public void AddPrefabToParent(GameObject parent, string path)
    {
	    GameObject go = NewGameObject(path);

	    if(go == null)
	        return;

        Transform goTran = go.transform;
        // The object is parented first, then its local position, rotation and scale are reset, so
        // it sits on the parent's origin; it also takes the parent's layer.
        goTran.parent = parent.transform;
        goTran.localPosition = Vector3.zero;
        goTran.localRotation = Quaternion.identity;
        goTran.localScale = Vector3.one;
        go.layer = parent.layer;
    }
    public GameObject NewPrefabObject(string key, string child)
    {
        // Returns a clone of the named child, not of the cached prefab; returns null when the key
        // was never cached or the child is missing.
        if(PrefabDict.ContainsKey(key) && PrefabDict[key].FindChild(child) != null)
        {
            return GameObject.Instantiate(PrefabDict[key].FindChild(child).gameObject) as GameObject;
        }
        return null;
    }

    public GameObject NewGameObject(string resfile)
    {
		// Only the exact empty string is rejected here; a null or unknown path reaches
		// Resources.Load, and a path it cannot load gives null.
		if(resfile == string.Empty)
			return null;

        Object res = Resources.Load(resfile);
        return res == null ? null : GameObject.Instantiate(res) as GameObject;
    }
}
