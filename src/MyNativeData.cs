/*
 * Small per-id records kept in PlayerPrefs. MyNativeData<T> stores a record's ToString under its
 * type key plus id, and reads it back through the subclass's ConvertPlayerData. NativeDataManager
 * is a lazily created singleton that reads the same role key for PlayerId and also stores dog
 * fight order and the chosen server.
 */
using UnityEngine;

public class MyNativeData<T> where T : MyNativeData<T>
{
    /// <summary>
    /// Static fields are not virtual: members read a subclass's key through GetCurDataKey.
    /// </summary>
    public static string DataTypeKey = string.Empty;

    public int id = 0;

    public  T GetPlayerData(T info)
    {
        return info.ConvertPlayerData(info);
    }

    public virtual void SetPlayerData(T info)
    {
        // Writes the argument, not this object: a role with id 7 is stored under "RoleInfo7".
        PlayerPrefs.SetString(info.GetCurDataKey() + info.id , info.ToString());
    }

    public virtual string GetCurDataKey()
    {
        return DataTypeKey;
    }
    public virtual  T ConvertPlayerData(T info)
    {
        // The base returns null, so GetPlayerData gives a record only through a subclass override.
        return null;
    }
    public override string ToString()
    {
        return base.ToString();
    }
}

public class MyNativeRoleData : MyNativeData<MyNativeRoleData>
{
    public static string DataTypeKey = "RoleInfo";

    public string LastRobTime = string.Empty;

    public override MyNativeRoleData ConvertPlayerData(MyNativeRoleData info)
    {
        if (PlayerPrefs.HasKey(DataTypeKey + info.id))
        {
            info.LastRobTime = PlayerPrefs.GetString(DataTypeKey + info.id);
        }

        return info;
    }

    public override string ToString()
    {
        // The stored value is the current game time, not LastRobTime.
        return DataAnalysis.GetGameTime().ToString();
    }

    public override  string GetCurDataKey()
    {
        return DataTypeKey;
    }
}

public class NativeDataManager
{
    private static NativeDataManager sInstance = null;
    public int PlayerId;
	public static NativeDataManager instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new NativeDataManager();
            }
            return sInstance;
        }
    }

    public string LastRobTime
    {
        get
        {
            // This is the key MyNativeRoleData uses, so it reads the time SetPlayerData saved for
            // PlayerId.
            if (PlayerPrefs.HasKey("RoleInfo" + PlayerId))
            {
                return PlayerPrefs.GetString("RoleInfo" + PlayerId);
            }
            return string.Empty;
        }
    }
	public int GetDogFightOrder(int dogid)
	{
		// The key joins the player id, a literal and the dog id: player 3 and dog 12 give
		// "3DogFightOrder12". Orders never set read as 100.
		if(PlayerPrefs.HasKey(PlayerId + "DogFightOrder" + dogid))
		{
			return PlayerPrefs.GetInt(PlayerId + "DogFightOrder" + dogid);
		}
		return 100;
	}
	public void SetDogFightOrder(int dogid , int order)
	{
		PlayerPrefs.SetInt(PlayerId + "DogFightOrder" + dogid,order);
	}
	public static string TypeGetServerChoice()
	{
		if(PlayerPrefs.HasKey("ServerChoice"))
		{
			return PlayerPrefs.GetString("ServerChoice");
		}
		return string.Empty;
	}

	public static void SetServerChoice(string server)
	{
		PlayerPrefs.SetString("ServerChoice" , server);
	}

}
