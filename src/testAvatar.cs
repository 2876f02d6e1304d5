/*
 * Debug tool that instantiates dress prefabs and records the bone names of each prefab's skinned
 * mesh as one Data line per item. OnGUI offers an ID field, a Body/Foot folder toggle and a
 * prefab-name field; Get! builds and logs the line for the named prefab. GetBones does the same
 * for every body and foot cloth item, writing the lines to a UTF-8 text file under the data path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class testAvatar : MonoBehaviour{

    private StreamWriter smWriter;
    private string Path = string.Empty;
    private string source_bone = string.Empty;
    private string file_path = "Body/";
    private string avatar_id = string.Empty;

	void Start () {
        // GetBones overwrites this file on each run instead of appending to it.
        Path = Application.dataPath + "/GetAvatarBonesInfo.txt";
    }

	private void GetBones()
    {
        smWriter = new StreamWriter(Path, false, Encoding.UTF8);

        //Form dressItems list
        List<GoodsManager.ClothItem> dressItems = new List<GoodsManager.ClothItem>();
        // Only items whose BagClass is body or foot are kept. The arrays below stay index-aligned
        // with dressItems.
        foreach (int goodsId in GoodsManager.instance.Cloth_StortList)
        {
            GoodsManager.ClothItem cloth = GoodsManager.instance.Cloth_GetDictInfo(goodsId);
            if (cloth.BagClass == "body" || cloth.BagClass == "foot")
            {
                dressItems.Add(cloth);
            }
        }

        //Create gameObjects by clothes' names
        GameObject[] tGos = new GameObject[dressItems.Count];
        for (int i = 0; i < dressItems.Count; i++)
        {
            string tPath = string.Empty;
            if (dressItems[i].BagClass == "body")
            {
                tPath = "01_Arts/Dress/Body/" + dressItems[i].GoodsName;
            }
            else
            {
                tPath = "01_Arts/Dress/Foot/" + dressItems[i].GoodsName;
            }
            Debuger.Log(tPath);
            tGos[i] = HelperTool.NewGameObject(tPath);
        }

        SkinnedMeshRenderer[] tSMRs = new SkinnedMeshRenderer[tGos.Length];
        for(int i = 0 ; i < tGos.Length; ++ i)
        {
            // GetComponentInChildren returns the first matching renderer, searching the root
            // object before its children.
            tSMRs[i] = tGos[i].GetComponentInChildren<SkinnedMeshRenderer>();
        }

        for (int i = 0; i < tSMRs.Length; i++)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<Data GoodsID=\"");
            sb.Append(dressItems[i].GoodsID);
            sb.Append("\" AvatarBonesInfo=\"");
            // Bone names are joined with commas and no trailing comma. For example, bones hip and
            // spine give AvatarBonesInfo="hip,spine".
            for(int j = 0 ; j < tSMRs[i].bones.Length; ++ j)
            {
                sb.Append(tSMRs[i].bones[j].name);
                if (j != tSMRs[i].bones.Length - 1)
                    sb.Append(',');
            }
            sb.Append("\"/>");
            smWriter.WriteLine(sb.ToString());
        }

        smWriter.Close();
        smWriter.Dispose();
    }

    void GetTargetBones()
    {
        // file_path ends with a slash, so Body/ and a name Shirt form 01_Arts/Dress/Body/Shirt.
        GameObject tGo = HelperTool.NewGameObject("01_Arts/Dress/" + file_path + source_bone);

        SkinnedMeshRenderer tSMR = tGo.GetComponentInChildren<SkinnedMeshRenderer>();

        string info = string.Empty;
        info += "<Data GoodsID=\"";
        info += avatar_id.ToString();
        info += "\" AvatarBonesInfo=\"";
        for (int j = 0; j < tSMR.bones.Length; ++j)
        {
            info += tSMR.bones[j].name;
            if (j != tSMR.bones.Length - 1)
                info += ',';
        }
        info += "\"/>";

        // This line is only logged, not written to the file.
        Debuger.Log(info);
    }

    void OnGUI()
    {
        // The fields are redrawn every frame and write straight back into the values
        // GetTargetBones reads.
        avatar_id = GUI.TextField(new Rect(0, 0, 50, 30), avatar_id.ToString());
        source_bone = GUI.TextField(new Rect(100, 0, 150, 30), source_bone);
        if (GUI.Button(new Rect(50, 0, 50, 30), file_path))
        {
            // Each click flips the folder between Body/ and Foot/, and the button label shows the
            // current one.
            if (file_path == "Body/")
                file_path = "Foot/";
            else
                file_path = "Body/";
        }
        if (GUI.Button(new Rect(250, 0, 100, 30), "Get!"))
        {
            GetTargetBones();
        }
    }
}
