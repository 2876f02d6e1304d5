using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a list that shows one T.
/// </summary>
public class BaseMyListDateItem<T> : UIListItemContainer
{
	public T ShowData { get; private set; }

	public virtual void ShowInfo(T info)
	{
		ShowData = info;
	}

	/// <summary>
	/// Keeps the data first, so a ShowInfo that does not call the base still reads ShowData.
	/// </summary>
	public void SetRefresh(T info)
	{
		ShowData = info;
		ShowInfo(info);
	}
}

/// <summary>
/// A list on this object's UIScrollList whose first row is a note (FirstPrefab, with "NoteText",
/// "InviteBtn" and "InviteText"), followed by one ItemPrefab row a datum.
/// </summary>
public class FisrtNoteShelf<TItem, TData> : MonoBehaviour where TItem : BaseMyListDateItem<TData>
{
	public MyPrefabObj FirstPrefab;
	public MyPrefabObj ItemPrefab;

	protected GameObject FirstObj;
	List<TData> listData = new List<TData>();
	int startIndex;

	UIScrollList ShelfList
	{
		get { return HelperTool.GetOrAddComponent<UIScrollList>(gameObject); }
	}

	protected virtual void AddFirstExtraAction()
	{
	}

	/// <summary>
	/// The data to show, from this index on.
	/// </summary>
	public void SetListData(List<TData> data, int index = 0)
	{
		listData = data;
		startIndex = index;
	}

	/// <summary>
	/// Rebuilds the rows: the note row first, then one row a datum.
	/// </summary>
	public void PullRefreshForOpen(object arg = null)
	{
		ClearShelf();
		if (FirstPrefab != null)
		{
			FirstObj = FirstPrefab.InstantiatePrefab();
			ShelfList.AddItem(HelperTool.GetOrAddComponent<UIListItemContainer>(FirstObj));
			AddFirstExtraAction();
		}
		for (int i = startIndex; i < listData.Count; i++)
		{
			TItem item = ItemPrefab.InstantiatePrefab().GetComponent<TItem>();
			ShelfList.AddItem(item);
			item.SetRefresh(listData[i]);
		}
	}

	public void ClearShelf()
	{
		ShelfList.ClearList(true);
		FirstObj = null;
	}
}

/// <summary>
/// A panel that shows one T.
/// </summary>
public class UIBaseShowObj<T> : MonoBehaviour
{
	public virtual void ShowInfo(T info)
	{
	}
}

/// <summary>
/// A prefab set in the inspector, instantiated on demand.
/// </summary>
[System.Serializable]
public class MyPrefabObj
{
	public GameObject Prefab;

	public GameObject InstantiatePrefab()
	{
		return (GameObject)Object.Instantiate(Prefab);
	}
}
