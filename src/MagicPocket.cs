/*
 * Deferred calls by reflection. TimeMechine stores a target, a method name and arguments, and
 * UseTool invokes them through MagicPocketHelper. A static field shared by all instances decides
 * IsCanUse.
 */
using UnityEngine;
using System.Reflection;

public class MagicPocketHelper
{
	public static void InvokeMethod(object CurObject, string Method, object[] Params){
		System.Type[] types = new System.Type[Params.Length];
		for(int i = 0 ; i < types.Length ; i ++)
		{
			types[i] = Params[i].GetType();
		}

		// Matches the exact runtime types of the arguments, so {5, "a"} looks for Method(int,
		// string); with no match no call is made.
		MethodInfo mi = CurObject.GetType().GetMethod(Method,types);
		if(mi != null)
		{
			try{
				mi.Invoke(CurObject,Params);
			}catch{
			}
		}
	}
}

public class TimeMechine : BaseMagicPocketTool
{
	string Method;
	object CurObject;
	object[] Params;
	static string cur;
	public TimeMechine(object CurObject, string Method, object[] Params){
		this.CurObject = CurObject;
		this.Method = Method;
		this.Params = Params;
		// Building two in a row for the same method clears cur, so IsCanUse becomes false.
		if(cur != Method)
		{
			cur = Method;
		}
		else cur = string.Empty;
	}

	public override void UseTool()
	{
		MagicPocketHelper.InvokeMethod(CurObject,Method,Params);
		cur = string.Empty;
		base.UseTool();
	}
	public override bool IsCanUse()
	{
		return !cur.Equals(string.Empty);
	}
}

public class BaseMagicPocketTool{

	public virtual void UseTool(){
	}

	public virtual bool IsCanUse(){
		return true;
	}
}
