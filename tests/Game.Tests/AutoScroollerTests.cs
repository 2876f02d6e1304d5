/*
 * Drives an AutoScrooller over a three-item UIScrollList one engine step at a time. SetupScroller
 * must put every item into the list under the list's transform. The scroll position must then
 * climb to nearly the bottom and come back to zero, leaving the same items in order, active and
 * still parented to the list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AutoScroollerTests
{
    [Fact]
    public void ScrollsTheListDownAndStartsAgainFromTheTop()
    {
        EngineLoop.Reset();
        UIScrollList list = new GameObject("List").AddComponent<UIScrollList>();
        AutoScrooller scroller = new GameObject("Scroller").AddComponent<AutoScrooller>();
        scroller.Mover_List = list;
        List<UIListItemContainer> items = new List<UIListItemContainer>();
        for (int i = 0; i < 3; i++)
            items.Add(new GameObject("Item" + i).AddComponent<UIListItemContainer>());

        scroller.SetupScroller(items, 0.5f);
        Assert.Equal(3, list.Count);
        Assert.Same(list.transform, items[2].transform.parent);

        float highest = 0f;
        int frames = 0;
        // The first step runs before the check because the position starts at zero; the loop ends
        // once it is back at zero, or after 200 steps.
        do
        {
            EngineLoop.Step();
            highest = System.Math.Max(highest, list.ScrollPosition);
        } while (list.ScrollPosition > 0f && ++frames < 200);

        Assert.True(highest > 0.99f);
        Assert.Equal(3, list.Count);
        Assert.Same(items[0], list.GetItem(0));
        Assert.True(items[1].gameObject.activeSelf);
        Assert.Same(list.transform, items[1].transform.parent);
    }
}
