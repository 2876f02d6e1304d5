using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs network requests one at a time. A request is an iterator: it sends, yields false to wait for
/// the next answer (OnAnswer fills ReData, IsSucess and AnswerNum), and yields true or ends when done;
/// then the next queued request starts. A request that no answer reaches within AnswerTimeOut
/// seconds goes on with IsSucess false and no data.
/// </summary>
public class MyRequestChecker
{
	public delegate IEnumerable<bool> RequestFunc(MyRequestChecker checker);

	public const float AnswerTimeOut = 5f;

	public static MyRequestChecker CurRChecker;
	static Queue<RequestFunc> requests = new Queue<RequestFunc>();

	public object ReData;
	public bool IsSucess;
	public int AnswerNum;

	IEnumerator<bool> steps;
	float waitSince;

	public static void AddOneRequest(RequestFunc f)
	{
		requests.Enqueue(f);
		if (CurRChecker == null)
		{
			StartNext();
		}
	}

	public static void OnAnswer(bool isSuccess, object data)
	{
		if (CurRChecker == null)
		{
			return;
		}
		CurRChecker.IsSucess = isSuccess;
		CurRChecker.ReData = data;
		CurRChecker.Step();
	}

	/// <summary>
	/// Called each frame by MyExceptionManager: a request waiting past AnswerTimeOut goes on.
	/// </summary>
	public static void CheckTimeOut()
	{
		if (CurRChecker != null && Time.realtimeSinceStartup - CurRChecker.waitSince > AnswerTimeOut)
		{
			OnAnswer(false, null);
		}
	}

	static void StartNext()
	{
		CurRChecker = null;
		if (requests.Count > 0)
		{
			MyRequestChecker checker = new MyRequestChecker();
			CurRChecker = checker;
			checker.steps = requests.Dequeue()(checker).GetEnumerator();
			checker.Step();
		}
	}

	void Step()
	{
		bool waiting = steps.MoveNext() && !steps.Current;
		waitSince = Time.realtimeSinceStartup;
		if (!waiting && CurRChecker == this)
		{
			StartNext();
		}
	}
}
