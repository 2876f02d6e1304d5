// Stand-in for the EZGUI UI kit: the scroll list and its items. Items are kept in order and
// parented under the list; the scroll position runs from 0 (top) to 1 (bottom), and an added item
// leaves the rows in view where they were (the position shrinks as the list grows).
using System.Collections.Generic;
using UnityEngine;

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
}

public class UIScrollList : MonoBehaviour
{
    readonly List<IUIListObject> items = new List<IUIListObject>();
    float scrollPosition;
    public bool touchScroll = true;

    public int Count { get { return items.Count; } }

    public float ScrollPosition
    {
        get { return scrollPosition; }
        set { scrollPosition = System.Math.Clamp(value, 0f, 1f); }
    }

    public void ScrollListTo(float pos) { ScrollPosition = pos; }

    public IUIListObject GetItem(int index) { return items[index]; }

    public void AddItem(IUIListObject item) { InsertItem(item, items.Count); }

    public void InsertItem(IUIListObject item, int position)
    {
        item.transform.parent = transform;
        item.gameObject.SetActive(true);
        items.Insert(position, item);
        scrollPosition = scrollPosition * (items.Count - 1) / items.Count;
    }

    /// <summary>Takes the item out of the list; a kept item is set aside inactive.</summary>
    public void RemoveItem(int index, bool destroy)
    {
        IUIListObject item = items[index];
        items.RemoveAt(index);
        if (destroy)
            Object.Destroy(item.gameObject);
        else
        {
            item.gameObject.SetActive(false);
            item.transform.parent = null;
        }
    }

    public void ClearList(bool destroy)
    {
        while (items.Count > 0)
            RemoveItem(items.Count - 1, destroy);
        scrollPosition = 0f;
    }

    /// <summary>Nothing is drawn here, so there is no camera to refresh.</summary>
    public void UpdateCamera() { }
}
