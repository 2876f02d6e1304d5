/*
 * Builds and caches the diamond and gold shop pages of the house UI, and handles the purchase
 * flows that start from them. Shop tiles are cloned from prefabs and laid out eight per page, in
 * two rows of four, on a container cloned from shop_mover. Each full or final page is added to
 * shopitem_list and also cached in shopdiamond_list for the current shopdiamond_state.
 * shopdiamond_isload records how far loading got, so later visits reuse the cached pages. Buy
 * buttons call back into this class by method name: the diamond path ends in PluginAgent.GoPay,
 * and the gold path ends in a confirm dialog and a server call. The prop purchase window keeps its
 * quantity, price and currency in buyinfo between clicks until BuyComfirmInfoClear resets it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class UIHouse : UIBase
{
    #region Function


    #region DiamondInfos
   
    // 创建道具列表
    // create new prefab
    // set all component, include button，text，icon...
    // delete the old prefab
    // is best use method
    // create only one diamond item.

    private void CreateDiamondItem()
    {
        // Get Diamond info list

        int coluim_num = 2;
        // i counts the tiles placed on this call and page_num counts full pages added. The loop
        // stops once SHOP_REFLASH_PAGE full pages exist, and AddOneDiamondItem continues from the
        // stored index later.
        int i = 0;
        int page_num = 0;
        Vector3 obj_pos = new Vector3(0, 0, 0);
        // Holds page containers indexed by i / 8, where 8 is coluim_num * 4 tiles per page.
        UIListItemContainer[] uictn = new UIListItemContainer[coluim_num];
        // A value above zero means pages for this tab are already built and cached, so the else
        // branch only re-adds them. Zero means building from the start of DiamondInfoList.
        if (shopdiamond_isload[(int)shopdiamond_state] <= 0)
        {
            i = 0;
            int k = 0;
            for (; k < DiamondInfoList.Count && page_num < DogsGameDefines.SHOP_REFLASH_PAGE; k++)
            {
                DiamondInfoConfig.DiamondInfo info = DiamondInfoList[k];
                // Gift entries are skipped without taking a tile slot, but k still advances, so
                // the stored resume index counts them.
                if (info.ItemName == "item_gift")
                    continue;

                // create diamond item: Diamond_icon + Diamond_Num + BuyBtn;
                GameObject new_shopitem = HelperTool.NewGameObject("New Prefab/diamond/" + info.ItemName);
                if (new_shopitem == null)
                {
                    Debuger.Log("AsK Jordan for " + info.ItemName);
                    // A missing icon prefab aborts the whole build. Pages already added stay in
                    // the list, but shopdiamond_isload is not updated.
                    return;
                }
                GameObject diamond_shopitem = (GameObject)GameObject.Instantiate(Diamond_Item);
                diamond_shopitem.name = info.ItemName;
                SpriteText diamond_num = HelperTool.FindChildTransform(diamond_shopitem, "Diamod_Num").GetComponent<SpriteText>();
                UIButton diamond_num_double = HelperTool.FindChildTransform(diamond_shopitem, "Double").GetComponent<UIButton>();
                Transform extra = HelperTool.FindChildTransform(diamond_shopitem, "extra");
                // Goods entries show their description text and hide the icon and both bonus
                // markers. Diamond entries show the count and at most one bonus marker.
                switch (info.Type)
                {
                    case DiamondInfoConfig.DiamondType.Goods:
                        {
                            HelperTool.FindChildTransform(diamond_shopitem, "Diamond_Icon").gameObject.SetActive(false);
                            diamond_num.Text = DiamondInfoList[k].GoodsDesc;
                            diamond_num_double.gameObject.SetActive(false);
                            extra.gameObject.SetActive(false);
                        }
                        break;

                    case DiamondInfoConfig.DiamondType.Diamond:
                        {
                            int extra_num = GameData.instance.GetRechargeExtraPresentNum(info.Num);
                            diamond_num.Text = Convert.ToString(info.Num);
                            // The double marker takes priority: extra shows only when double is
                            // hidden and the recharge gives a positive extra amount.
                            bool isShowDiamondDoubleBg = GameData.instance != null && GameData.instance.IsShowDiamondDouble(info.Num);
                            diamond_num_double.gameObject.SetActive(isShowDiamondDoubleBg);
                            extra.gameObject.SetActive(!isShowDiamondDoubleBg && extra_num > 0);
                            // 小图标显示额外赠送的钻石数量
                            if (extra.gameObject.activeSelf)
                            {
                                // Only the child of extra whose name equals the diamond count
                                // stays visible; for example, a count of 60 leaves just the child
                                // named "60".
                                for (int childIndex = 0; childIndex < extra.childCount; childIndex++)
                                {
                                    Transform child = extra.GetChild(childIndex);
                                    child.gameObject.SetActive(child.name == info.Num.ToString());
                                }
                            }
                        }
                        break;
                }

                // 设置价格前面显示什么标志
                if (DogsGameDefines.Attribute_IS_CHN_Version == -1)
                {
                    HelperTool.FindChildTransform(diamond_shopitem, "Diamond_Cost").GetComponent<SpriteText>().Text = DataAnalysis.GetMoneySign(EnumMoneySign.English) + " " + info.Price.ToString("F2");
                }
                else
                {
                    HelperTool.FindChildTransform(diamond_shopitem, "Diamond_Cost").GetComponent<SpriteText>().Text = DataAnalysis.GetMoneySign(EnumMoneySign.Chines) + " " + info.Price.ToString("F2");
                }

                GameObject itembtn = HelperTool.FindChildGameObject(diamond_shopitem, "ShopItemBuyBtn");
                // The prefab loaded by item name becomes the tile's icon, placed 20 units up and
                // on layer 8 like the tile itself.
                new_shopitem.transform.parent = diamond_shopitem.transform;
                new_shopitem.transform.localPosition = new Vector3(0, 20f, -5);
                new_shopitem.layer = 8;
                UIButton buydimondbtn = (UIButton)itembtn.GetComponent("UIButton");
                // The button carries the whole DiamondInfo, which BuyDimondCall(UIButton) casts
                // back when the button invokes it by name.
                buydimondbtn.Data = info;
                buydimondbtn.scriptWithMethodToInvoke = this;
                buydimondbtn.methodToInvoke = "BuyDimondCall";

                //将道具放入shopitem中
                if (i % (coluim_num * 4) == 0)
                {
                    uictn[i / (coluim_num * 4)] = (UIListItemContainer)GameObject.Instantiate(shop_mover);
                    obj_pos = new Vector3(-264f, 101f, -5f);
                    // The page container is named after the index of its first tile, such as "0"
                    // or "8".
                    uictn[i / (coluim_num * 4)].name = i.ToString();
                }
                else if (i % 4 == 0)
                {
                    obj_pos = new Vector3(-264f, -101f, -5f);
                }
                diamond_shopitem.transform.parent = uictn[i / (coluim_num * 4)].transform;
                diamond_shopitem.transform.gameObject.layer = 8;
                diamond_shopitem.transform.localPosition = obj_pos;
                obj_pos.x += 176f;

                //将满了4个或最后一列放入scroll_shopitem 窗口中
                if (i % 8 == 7)
                {
                    page_num++;
                    shopitem_list.AddItem(uictn[i / (coluim_num * 4)]);
                    shopdiamond_list[(int)shopdiamond_state].Add(uictn[i / (coluim_num * 4)]);
                }
                i++;
            }
            // The for loop increments k before testing the page limit, so k is one past the last
            // entry read. That is the index AddOneDiamondItem resumes at.
            shopdiamond_isload[(int)shopdiamond_state] = k;

            // When the loop ran out of entries before the page limit, the last page may be partly
            // filled and has not been added yet.
            if (page_num < DogsGameDefines.SHOP_REFLASH_PAGE)
            {
                // The i % 4 < 4 test always holds, so any partly filled page gets one empty item
                // at x 264 on the row the last tile used. For example, after 5 tiles it sits at
                // (264, -101).
                if (i % (coluim_num * 4) != 0 && i % 4 < 4)
                {
                    GameObject empty = (GameObject)GameObject.Instantiate(empty_item);
                    empty.transform.parent = uictn[i / (coluim_num * 4)].transform;
                    obj_pos.x = 264;
                    empty.transform.localPosition = obj_pos;
                }
                // A partly filled page is added only here, since the i % 8 == 7 test never fired
                // for it.
                if (i % (coluim_num * 4) != 0)
                {
                    shopitem_list.AddItem(uictn[i / (coluim_num * 4)]);
                    shopdiamond_list[(int)shopdiamond_state].Add(uictn[i / (coluim_num * 4)]);
                }
            }
        }
        else
        {
            // Cached pages are re-added, and their bonus markers are refreshed from the number
            // shown on each tile, since double and extra state can differ from when the page was
            // built.
            foreach (UIListItemContainer item in shopdiamond_list[(int)shopdiamond_state])
            {
                shopitem_list.AddItem(item);
                // 不能使用全名，因为克隆的时候名称前有可能会有_NGUI的前缀，但下方结合前缀的时候又会有_NGUIXXXX,所以需要特殊处理
                for (i = 0; i < item.transform.childCount; i++)
                {
                    Transform child = item.transform.GetChild(i);
                    Transform display_trans = HelperTool.FindChildTransform(child.gameObject, "Diamod_Num");
                    SpriteText diamond_num = null;
                    if (display_trans != null)
                    {
                        diamond_num = display_trans.GetComponent<SpriteText>();
                    }
                    Transform double_trans = HelperTool.FindChildTransform(child.gameObject, "Double");
                    UIButton diamond_num_double = null;
                    if (double_trans != null)
                    {
                        diamond_num_double = double_trans.GetComponent<UIButton>();
                    }
                    Transform extra = HelperTool.FindChildTransform(child.gameObject, "extra");

                    if (diamond_num != null && diamond_num_double != null)
                    {
                        int amount = 0;
                        // Goods tiles show description text, which fails to parse, so they take
                        // the else branch and keep both markers hidden. Children lacking either
                        // Diamod_Num or Double are passed over by the null test above.
                        if (int.TryParse(diamond_num.Text, out amount) && amount > 0)
                        {
                            int extra_num = GameData.instance.GetRechargeExtraPresentNum(amount);
                            bool isShowDiamondDoubleBg = GameData.instance != null && GameData.instance.IsShowDiamondDouble(amount);
                            diamond_num_double.gameObject.SetActive(isShowDiamondDoubleBg);
                            extra.gameObject.SetActive(!isShowDiamondDoubleBg && extra_num > 0);
                            // 小图标显示额外赠送的钻石数量
                            if (extra.gameObject.activeSelf)
                            {
                                for (int j = 0; j < extra.childCount; j++)
                                {
                                    Transform child1 = extra.GetChild(j);
                                    child1.gameObject.SetActive(child1.name == amount.ToString());
                                }
                            }
                        }
                        else
                        {
                            diamond_num_double.gameObject.SetActive(false);
                            extra.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        // 设置分页
        SetPointPageSlider(ShopPointerBtnS);
        // One page for each page built and cached for this tab, a partly filled one included.
        int pages = shopdiamond_list[(int)shopdiamond_state].Count;
        SetPagesShowNum(pages);
    }

    /// <summary>
    /// Appends at most one more page of diamond tiles, resuming at the DiamondInfoList index stored
    /// in shopdiamond_isload for the current tab. It uses the same tile layout and bonus markers as
    /// CreateDiamondItem and does not update the page count shown by SetPagesShowNum.
    /// </summary>
    private void AddOneDiamondItem()
    {
        // Get Diamond info list

        int coluim_num = 2;
        int i = 0;
        UIListItemContainer uictn = new UIListItemContainer();
        Vector3 obj_pos = Vector3.zero;
        // search_end turns true once a full page of eight tiles is added, which ends the loop
        // after k is incremented past that tile.
        bool search_end = false;
        int page_num = 0;

        // If the stored index is already at the end of the list, the loop does not run and nothing
        // is added.
        int k = shopdiamond_isload[(int)shopdiamond_state];
        for (; k < DiamondInfoList.Count && !search_end; k++)
        {
            DiamondInfoConfig.DiamondInfo info = DiamondInfoList[k];
            if (info.ItemName == "item_gift")
                continue;

            // create diamond item: Diamond_icon + Diamond_Num + BuyBtn;
            GameObject new_shopitem = HelperTool.NewGameObject("New Prefab/diamond/" + info.ItemName);
            if (new_shopitem == null)
            {
                Debuger.Log("AsK Jordan for " + info.ItemName);
                // A missing icon prefab returns before the resume index is stored, so the next
                // call starts from the same entry.
                return;
            }
            GameObject diamond_shopitem = (GameObject)GameObject.Instantiate(Diamond_Item);
            diamond_shopitem.name = info.ItemName;
            SpriteText diamond_num = HelperTool.FindChildTransform(diamond_shopitem, "Diamod_Num").GetComponent<SpriteText>();
            UIButton diamond_num_double = HelperTool.FindChildTransform(diamond_shopitem, "Double").GetComponent<UIButton>();
            Transform extra = HelperTool.FindChildTransform(diamond_shopitem, "extra");
            switch (info.Type)
            {
                case DiamondInfoConfig.DiamondType.Goods:
                    {
                        HelperTool.FindChildTransform(diamond_shopitem, "Diamond_Icon").gameObject.SetActive(false);
                        diamond_num.Text = DiamondInfoList[k].GoodsDesc;
                        diamond_num_double.gameObject.SetActive(false);
                        extra.gameObject.SetActive(false);
                    }
                    break;

                case DiamondInfoConfig.DiamondType.Diamond:
                    {
                        int extra_num = GameData.instance.GetRechargeExtraPresentNum(info.Num);
                        diamond_num.Text = Convert.ToString(info.Num);
                        bool isShowDiamondDoubleBg = GameData.instance != null && GameData.instance.IsShowDiamondDouble(info.Num);
                        diamond_num_double.gameObject.SetActive(isShowDiamondDoubleBg);
                        extra.gameObject.SetActive(!isShowDiamondDoubleBg && extra_num > 0);
                        // 小图标显示额外赠送的钻石数量
                        if (extra.gameObject.activeSelf)
                        {
                            for (int childIndex = 0; childIndex < extra.childCount; childIndex++)
                            {
                                Transform child = extra.GetChild(childIndex);
                                child.gameObject.SetActive(child.name == info.Num.ToString());
                            }
                        }
                    }
                    break;
            }

            // 设置价格前面显示什么标志
            if (DogsGameDefines.Attribute_IS_CHN_Version == -1)
            {
                HelperTool.FindChildTransform(diamond_shopitem, "Diamond_Cost").GetComponent<SpriteText>().Text = DataAnalysis.GetMoneySign(EnumMoneySign.English) + " " + info.Price.ToString("F2");
            }
            else
            {
                HelperTool.FindChildTransform(diamond_shopitem, "Diamond_Cost").GetComponent<SpriteText>().Text = DataAnalysis.GetMoneySign(EnumMoneySign.Chines) + " " + info.Price.ToString("F2");
            }

            GameObject itembtn = HelperTool.FindChildGameObject(diamond_shopitem, "ShopItemBuyBtn");
            new_shopitem.transform.parent = diamond_shopitem.transform;
            new_shopitem.transform.localPosition = new Vector3(0, 20f, -5);
            new_shopitem.layer = 8;
            UIButton buydimondbtn = (UIButton)itembtn.GetComponent("UIButton");
            buydimondbtn.Data = info;
            buydimondbtn.scriptWithMethodToInvoke = this;
            buydimondbtn.methodToInvoke = "BuyDimondCall";

            //将道具放入shopitem中
            if (i % (coluim_num * 4) == 0)
            {
                uictn = (UIListItemContainer)GameObject.Instantiate(shop_mover);
                obj_pos = new Vector3(-264f, 101f, -5f);
                uictn.name = i.ToString();
            }
            else if (i % 4 == 0)
            {
                obj_pos = new Vector3(-264f, -101f, -5f);
            }
            diamond_shopitem.transform.parent = uictn.transform;
            diamond_shopitem.transform.gameObject.layer = 8;
            diamond_shopitem.transform.localPosition = obj_pos;
            obj_pos.x += 176f;

            //将满了4个或最后一列放入scroll_shopitem 窗口中
            if (i % (coluim_num * 4) == (coluim_num * 4 - 1))
            {
                search_end = true;
                shopitem_list.AddItem(uictn);
                shopdiamond_list[(int)shopdiamond_state].Add(uictn);
            }
            i++;
        }

        // clean up
        if (!search_end)
        {
            if (i % (coluim_num * 4) != 0 && i % 4 < 4)
            {
                GameObject empty = (GameObject)GameObject.Instantiate(empty_item);
                empty.transform.parent = uictn.transform;
                obj_pos.x = 264;
                empty.transform.localPosition = obj_pos;
            }
            if (i % (coluim_num * 4) != 0)
            {
                shopitem_list.AddItem(uictn);
                shopdiamond_list[(int)shopdiamond_state].Add(uictn);
            }
        }
        // Storing k lets the next call continue after the last entry read, gift entries included.
        shopdiamond_isload[(int)shopdiamond_state] = k;
    }

    //创建金币道具列表
    private void CreateGoldItem()
    {
        //---自动生成金币商店---
        //先外部读取道具列表
        //创建一个shopitem，用来放置4个道具（一列）

        int coluim_num = 2;
        // For gold, shopdiamond_isload for the current state is a tile count rather than a list
        // index. All entries of MallGoldInfoList are built in one pass, with no page limit.
        int i = 0;
        Vector3 obj_pos = new Vector3(0, 0, 0);
        UIListItemContainer[] uictn = new UIListItemContainer[coluim_num];

        //金币下的道具更改，需要重新加载商店
        //改变为特定道具，只加载一次
        if (shopdiamond_isload[(int)shopdiamond_state] <= 0)
        {
            // Zero means nothing is built yet. Once tiles exist, the cached pages are only
            // re-added, with no refresh of amounts or prices.
            foreach (MallGoldInfoConfig.MallGoldInfo goldinfo in MallGoldInfoConfig.MallGoldInfoList)
            {

                //生成金币道具Prefab
                GameObject gold_icon;
                // Gold amounts under 348000 use the bag icon, and larger ones use the box icon.
                if (goldinfo.GoldNum < 348000)
                    gold_icon = HelperTool.NewGameObject("New Prefab/diamond/" + "Gold_bag");
                else
                    gold_icon = HelperTool.NewGameObject("New Prefab/diamond/" + "Gold_box");

                if (gold_icon == null)
                {
                    Debuger.Log("AsK Casey for gold icon ");
                    // A missing icon aborts the build. If any tile was already counted, the next
                    // visit takes the cached branch with whatever pages were added so far.
                    return;
                }
                GameObject new_shopitem = (GameObject)GameObject.Instantiate(Gold_Item);

                {
                    //设置道具名称，金币数和按钮
                    HelperTool.FindChildTransform(new_shopitem, "Price_Icon").GetComponent<UIStateToggleBtn>().SetState(1);
                    HelperTool.FindChildTransform(new_shopitem, "Diamod_Num").GetComponent<SpriteText>().Text = goldinfo.GoldNum + "";
                    HelperTool.FindChildTransform(new_shopitem, "Diamond_Cost").GetComponent<SpriteText>().Text = goldinfo.GoldPrice.ToString();
                }

                GameObject itembtn = HelperTool.FindChildGameObject(new_shopitem, "ShopItemBuyBtn");
                gold_icon.transform.parent = new_shopitem.transform;
                gold_icon.transform.localPosition = new Vector3(0, 20f, -5);
                gold_icon.layer = 8;
                UIButton buygoldbtn = (UIButton)itembtn.GetComponent("UIButton");
                // BuyGoldCall reads the amount back from Data, and the button's name is set to the
                // price text.
                buygoldbtn.Data = goldinfo.GoldNum;
                buygoldbtn.name = goldinfo.GoldPrice.ToString();//充钻金额
                buygoldbtn.scriptWithMethodToInvoke = this;
                buygoldbtn.methodToInvoke = "BuyGoldCall";

                //将道具放入shopitem中
                if (i % (coluim_num * 4) == 0)
                {
                    uictn[i / (coluim_num * 4)] = (UIListItemContainer)GameObject.Instantiate(shop_mover);
                    obj_pos = new Vector3(-264f, 101f, -5f);
                    uictn[i / (coluim_num * 4)].name = i.ToString();
                }
                else if (i % 4 == 0)
                {
                    obj_pos = new Vector3(-264f, -101f, -5f);
                }
                new_shopitem.transform.parent = uictn[i / (coluim_num * 4)].transform;
                new_shopitem.transform.gameObject.layer = 8;
                new_shopitem.transform.localPosition = obj_pos;
                obj_pos.x += 176f;
                // i is incremented before the page test, so a page is full when i % 8 == 0 and its
                // container index is (i - 1) / 8. The i == Count test also adds the last, partly
                // filled page, which gets no empty item.
                i++;

                //将满了4个或最后一列放入scroll_shopitem 窗口中
                if (i % (coluim_num * 4) == 0 || i == MallGoldInfoConfig.MallGoldInfoList.Count)
                {
                    shopitem_list.AddItem(uictn[(i - 1) / (coluim_num * 4)]);
                    shopdiamond_list[(int)shopdiamond_state].Add(uictn[(i - 1) / (coluim_num * 4)]);
                }
                // This counts every gold tile.
                shopdiamond_isload[(int)shopdiamond_state]++;
            }
        }
        else
        {
            foreach (UIListItemContainer item in shopdiamond_list[(int)shopdiamond_state])
            {
                shopitem_list.AddItem(item);
            }
        }

        // 设置分页
        SetPointPageSlider(ShopPointerBtnS);
        int tileCount = shopdiamond_isload[(int)shopdiamond_state];
        // The page count is the tile count divided by 8, rounded up: 11 tiles give 1 + 1 = 2 pages
        // and 16 give 2.
        int pages = tileCount % (coluim_num * 4) == 0 ? tileCount / (coluim_num * 4) : tileCount / (coluim_num * 4) + 1;
        SetPagesShowNum(pages);
    }

    #endregion

    #region Function Cal back func

    // 道具商店点击购买钻石调用函数
    public void BuyDimondCall(UIButton button)
    {
        // The cast expects the DiamondInfo set on the button by CreateDiamondItem or
        // AddOneDiamondItem.
        DiamondInfoConfig.DiamondInfo info = (DiamondInfoConfig.DiamondInfo)button.Data;
        if (info == null) return;

        // When the large-payment setting is on and the price exceeds Big_Money_Limited, a message
        // is shown instead of paying, with "|" replaced by the button text constant.
        if (GameData.instance.IsPGMoneySet && info.Price > DogsGameDefines.Big_Money_Limited)
        {
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.OPenSettingFunctionText.Replace("|", DogsGameDefines.BigMoneyLimited_Btn_Show_Text));
            return;
        }
        // m_buyDimondProduct records the product being paid for. BuyNewTimedRecharge also sets it,
        // and NewerTimedRechargeRequest reads it.
        m_buyDimondProduct = info;
        StartCoroutine(BuyDimondCall(info));
    }


    /// <summary>
    /// Pays for one diamond product: it waits one frame, shows the connecting wait on iPhone or
    /// Android only, then hands the info to PluginAgent.GoPay. Callers start it with
    /// StartCoroutine.
    /// </summary>
    public IEnumerator BuyDimondCall(DiamondInfoConfig.DiamondInfo info)
    {
        // 这里是为了跳到第二帧让页面上卸载掉不需要的部分
        yield return 0;

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            OPCloseConectingWaiting(true, true);
        }
        PluginAgent.Instance.GoPay(info);
    }

    /// <summary>
    /// Finds the first DiamondInfo whose ProductID equals id and pays for it; an unknown id does
    /// nothing. Unlike the button path, it skips the large-payment check and leaves
    /// m_buyDimondProduct unchanged.
    /// </summary>
    public void BuyDimondCall(string id)
    {
        foreach (DiamondInfoConfig.DiamondInfo i in DiamondInfoConfig.DiamondInfoList.Values)
        {
            if (i.ProductID == id)
            {
                StartCoroutine(BuyDimondCall(i));
                break;
            }
        }
    }

    /// <summary>
    /// Starts the timed recharge offer only when CheckSpecialRechargeShow returns 1 for the offer
    /// amount. The product is the first DiamondInfo whose Num matches NewerTimedRechargeCash,
    /// stored in m_buyDimondProduct before the request is queued because the request reads it.
    /// </summary>
    public void BuyNewTimedRecharge()
    {
        DateTime endTime;
        byte state = GameData.instance.CheckSpecialRechargeShow(GameData.instance.NewerTimedRechargeCash, out endTime);
        if (state != 1)
        {
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.CanNotNewerTimedRecharge);
            return;
        }

        foreach (DiamondInfoConfig.DiamondInfo i in DiamondInfoConfig.DiamondInfoList.Values)
        {
            if (i.Num == GameData.instance.NewerTimedRechargeCash)
            {
                m_buyDimondProduct = i;
                MyRequestChecker.AddOneRequest(NewerTimedRechargeRequest);
                return;
            }
        }
        MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.NotFindNewerTimedRecharge);
    }

    /// <summary>
    /// Request body for MyRequestChecker: it sends the recharge request for m_buyDimondProduct.Num,
    /// yields false, then reads data.IsSucess and data.ReData. A positive ReData starts payment and
    /// closes the L2 window, and zero or less shows the not-allowed message. On failure it shows
    /// the server text parsed by ServerLanguageInfoConfig, and it ends by yielding true.
    /// </summary>
    private IEnumerable<bool> NewerTimedRechargeRequest(MyRequestChecker data)
    {
        NetControl.instance.netbase.RequestRecharge(m_buyDimondProduct.Num);
        yield return false;
        if (data.IsSucess)
        {
            if (Convert.ToInt32(data.ReData) > 0)
            {
                StartCoroutine(BuyDimondCall(m_buyDimondProduct));

                UIL2TypeWindow.instance.L2WindowClose();
            }
            else
                MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.CanNotNewerTimedRecharge);
        }
        else
        {
            string errmsg = ServerLanguageInfoConfig.ParseInfo(data.ReData.ToString());
            MyExceptionManager.instance.ShowOneMessageToScreen(errmsg);
        }
        yield return true;
    }

    /// <summary>
    /// Cancelling first keeps a single one-second timer running however often this is called, and
    /// the first tick comes with no delay.
    /// </summary>
    public void ShowNewerTimedRechargeBtn()
    {
        CancelInvoke("ShowNewerTimedRecharge");
        InvokeRepeating("ShowNewerTimedRecharge", 0, 1);
    }

    /// <summary>
    /// Runs each second and looks up and caches the ActivityPack object. It hides the object at x
    /// 10000 and stops the timer when the offer state is 0 or 2, the scene is not the house, or the
    /// tutorial task is unfinished. Otherwise it shows the object at x -59 with a countdown from
    /// game time to endTime. While the object is not found, the timer keeps running.
    /// </summary>
    private void ShowNewerTimedRecharge()
    {
        if (newerTimedRechargeObj == null)
            newerTimedRechargeObj = GameObject.Find("ActivityPack");
        if (newerTimedRechargeObj != null)
        {
            DateTime endTime;
            byte state = GameData.instance.CheckSpecialRechargeShow(GameData.instance.NewerTimedRechargeCash, out endTime);
            if (state == 0 || state == 2 || newGameMain.instance.curScene != newGameMain.GameScene._GAMEHOUSE || !UITutorial.instance.CheckTaskFinish())
            {
                newerTimedRechargeObj.transform.localPosition = new Vector3(10000f, newerTimedRechargeObj.transform.localPosition.y, newerTimedRechargeObj.transform.localPosition.z);

                CancelInvoke("ShowNewerTimedRecharge");
                return;
            }
            newerTimedRechargeObj.transform.localPosition = new Vector3(-59f, newerTimedRechargeObj.transform.localPosition.y, newerTimedRechargeObj.transform.localPosition.z);
            if (newerTimedRechargeTxt == null)
            {
                GameObject txt = HelperTool.FindChildGameObject(newerTimedRechargeObj, "Time");
                if (txt != null)
                    newerTimedRechargeTxt = txt.GetComponent<SpriteText>();
            }
            // Without the Time text the countdown cannot be shown, so the timer stops while the
            // offer stays on screen.
            if (newerTimedRechargeTxt != null)
            {
                TimeSpan ts = endTime - DataAnalysis.GetGameTime();
                newerTimedRechargeTxt.Text = DataAnalysis.GetCountDownShowText(ts);
            }
            else
                CancelInvoke("ShowNewerTimedRecharge");
        }
    }

    // 金币商城点击兑换金币回调函数
    // 购入的金币数量由gold_num记录
    public void BuyGoldCall(UIButton button)
    {
        // gold_num keeps the amount for MallBuyGoldComFirm, which reads it only when the dialog is
        // confirmed.
        gold_num = (int)button.Data;
        if (!MyExceptionManager.instance.CheckBuyGoldAcount(gold_num))
        {
            return;
        }

        UINoteWindow note = new UINoteWindow();
        // Every "X" in the confirm text is replaced by the amount.
        note.note1 = DogsGameDefines.ComFirmMallBuyGoldNum.Replace("X", gold_num.ToString());
        note.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
        note.UINoteWindowComFirmDele = MallBuyGoldComFirm;
        UINoteWindow.instance.AddOneShowToNoteList(note);
    }

    private void MallBuyGoldComFirm()
    {
        // Sends the gold purchase for the amount stored by the most recent BuyGoldCall.
        NetControl.instance.netbase.CashBuyMyGold(gold_num);
    }

    /// <summary>
    /// SendBuyProductID must come before SendBuyDiamondInfo, which sends the stored
    /// mCurrentProductID together with the info string to BuyCashOnApple.
    /// </summary>
    public void SendBuyProductID(string product)
    {
        mCurrentProductID = product;
    }

    public void SendBuyDiamondInfo(string info)
    {
        NetControl.instance.netbase.BuyCashOnApple(mCurrentProductID, info);
    }

    public void SendBuyFailInfo()
    {
        instance.ExceptionWindowShow(DogsGameDefines.BUY_DIAMOND_FAIL, true);
    }

    #endregion

    #region ShopUnlockClothorequip
    // 道具商店解锁道具：其中涉及套装部分道具解锁问题。
    public void UnlockShopClick(UIButton btn)
    {
        // The button's Data holds the good id as an int.
        int goodid = (int)btn.Data;
        UNLockShopItemComfirm(goodid);
    }

    public void AfterRuqeustUnlockShopSuccess(int goodid)
    {
        ClothAndFuriShopUnLockSucess();
        // After a successful unlock, the button named "LockBtn" plus the id loses its collider and
        // its text and moves to local position (0, 0, -1000). GameObject.Find sees only active
        // objects.
        UIButton lockbutton = GameObject.Find("LockBtn" + goodid).GetComponent<UIButton>();
        lockbutton.gameObject.collider.enabled = false;
        lockbutton.Text = string.Empty;
        lockbutton.transform.localPosition = new Vector3(0, 0, -1000);
    }
    #endregion

    #region BuyGoodsInProp
    // 道具窗口，底层的网络包是从Buy里面的窗口发送的
    // cal back function for shop buy goods
    // 点击道具上的购买处
    private void ShowBuyNumInfo()
    {
        // Total cost is quantity times unit cost; for example, 3 items at 150 show 450.
        buy_num.Text = buyinfo.num.ToString();
        buy_item_cost.Text = (buyinfo.num * buyinfo.itemcost).ToString();
    }

    // 回调函数，购买框中输入框的
    private string BuyNumInputDel(string num)
    {
        // Text that is not a number sets the quantity to 0, and the input is returned unchanged.
        int.TryParse(num, out buyinfo.num);
        ShowBuyNumInfo();
        return num;
    }

    /// <summary>
    /// Shops the buy goods.
    /// shopprop--purchase frame
    /// </summary>
    public void ShopBuyGoods(UIButton btn)
    {
        //出现购买框
        //防止重复点击

        if (btn.name == "AddBuyNum")
        {
            // The button name picks the action: AddBuyNum, PlusBuyNum, BackToShopBtn and
            // ComfitBuyBtn act on the open window, and any other button opens the window for the
            // item id in its Data.
            int.TryParse(buy_num.Text, out buyinfo.num);
            // The quantity is read from the text first, so typed values count. 998 becomes 999,
            // and 999 stays.
            if (buyinfo.num < 999)
                buyinfo.num++;
            ShowBuyNumInfo();
            return;
        }
        if (btn.name == "PlusBuyNum")
        {
            int.TryParse(buy_num.Text, out buyinfo.num);
            // PlusBuyNum lowers the quantity, never below 1.
            if (buyinfo.num > 1)
                buyinfo.num--;
            ShowBuyNumInfo();
            return;
        }
        if (btn.name == "BackToShopBtn")
        {
            BuyComfirmInfoClear();
            return;
        }
        if (btn.name == "ComfitBuyBtn")
        {
            // The order is sent only if the account check on the item id passes, but the window
            // closes in both cases.
            int.TryParse(buy_num.Text, out buyinfo.num);

            //金币账户检查（购买物品金币是否够）
            if (MyExceptionManager.instance.CheckRoleAccount(buyinfo.id))
                NetControl.instance.netbase.ShopBuyGoods(0, buyinfo.id, buyinfo.num, buyinfo.moneytype);

            BuyComfirmInfoClear();

            return;
        }
        ShowHideShopItemList(false);
        BuyItemComfirmWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
        IsBuyComFirmShowFlag = true;

        // Ids 91011 and 91012 store query_id and turn the crown countdown on, and all other ids
        // turn it off.
        int id = (int)btn.Data;
        //显示窗口调整,商店关月金币计时

        if (id == 91011 || id == 91012)
        {
            query_id = id;
            OpColseBuyCrownCountDown(true);
        }
        else
            OpColseBuyCrownCountDown(false);

        //更新为0，Data放要购买的道具id
        buyinfo.id = id;
        buyinfo.num = 1;
        buy_num.Text = buyinfo.num.ToString();
        // The unit cost starts at 100 and keeps that value when GoodsManager has no record for the
        // id; in that case the texts stay empty.
        buyinfo.itemcost = 100;

        //初始化窗口输入数据
        BuyItemNeedLevel.Text = string.Empty;
        BuyItemName.Text = string.Empty;
        BuyItemDetail.Text = string.Empty;

        ShopBuyCrownSign.Hide(!GameData.instance.CheckUserMember());

        UIL2TypeWindow.instance.ShowHideBackBtn(true);
        // 点击道具购买道具引导
        UITutorial.instance.FinishCurTutorial();

        //显示多少等级解锁
        string require_level_find = "Item_Buffer_1";
        // The level text is read from the sibling Item_Buffer_1 of the clicked button, before the
        // goods check.
        string require_level = HelperTool.FindChildGameObject(btn.transform.parent.gameObject, require_level_find).GetComponent<SpriteText>().Text;
        if (GoodsManager.instance.Good_IsExistDictInfo(id))
        {
            GoodsManager.GoodItem goodsinfo = GoodsManager.instance.Good_GetDictInfo(id);

            //购买方式：钻石优先；
            int iCashPrize = 0, iGoldPrize = 0;
            // Prices from MallInfoList override the goods config. A cash price above 0 wins, so
            // gold is used only when the cash price is 0 or less.
            if (GameData.instance.MallInfoList.ContainsKey(id))
            {
                iCashPrize = GameData.instance.MallInfoList[id].CurrCashPrice;
                iGoldPrize = GameData.instance.MallInfoList[id].CurrGoldPrice;
            }
            else
            {
                iCashPrize = goodsinfo.CashPrice;
                iGoldPrize = goodsinfo.GoldPrice;
            }
            int showcost;
            if (iCashPrize > 0)
            {
                buyinfo.moneytype = protocol.EnumMoneyType.EMT_Cash;
                showcost = iCashPrize;
            }
            else
            {
                //会员优惠价格,显示给玩家
                buyinfo.moneytype = protocol.EnumMoneyType.EMT_Gold;

                // Members see the gold price scaled by MEMBERSHIP_LEVEL_DISCOUNT and truncated,
                // and at least 1 is shown. For example, 250 with a factor of 0.8 gives 200, and 0
                // gives 1.
                if (GameData.instance.CheckUserMember())
                    iGoldPrize = (int)(iGoldPrize * DogsGameDefines.MEMBERSHIP_LEVEL_DISCOUNT);
                showcost = Mathf.Max(1, iGoldPrize);

                // Switches the pay-way toggle to gold, and BuyComfirmInfoClear switches it back
                // when StateNum is 1.
                buy_item_pay_way.ToggleState();
            }

            buyinfo.itemcost = showcost;

            //根据购买数量显示gongneng
            buy_item_cost.Text = showcost.ToString();

            ///----2 要购买道具介绍一二；
            //可以购买的界面，显示的要解锁等级。
            BuyItemNeedLevel.Text = require_level;


            //显示职业优惠标志
            string carerbufname1 = "CareBufferIconItem_Buffer_1";
            // The care buffer icon is cloned beside BuyItemIcon. The clone gets Unity's "(Clone)"
            // suffix, by which BuyComfirmInfoClear finds and destroys it.
            GameObject carerbuf1 = HelperTool.FindChildGameObject(btn.transform.parent.gameObject, carerbufname1);
            if (carerbuf1 != null)
            {
                GameObject carerbufCopy = (GameObject)GameObject.Instantiate(carerbuf1);
                carerbuf1 = GameObject.Find("BuyItemIcon");
                carerbufCopy.transform.parent = carerbuf1.transform.parent;
                carerbufCopy.transform.localPosition = carerbuf1.transform.localPosition;
            }

            BuyItemName.Text = goodsinfo.Describe;
            BuyItemDetail.Text = goodsinfo.CNdescribe;

            //这个Prefab的名字，是根据配置表里面的Icon生产的。
            //显示文本也是根据配置表中描述列生成的
            GameObject itembuyBtn = HelperTool.NewGameObject("New Prefab/Goods/" + goodsinfo.Icon.ToLower());
            itembuyBtn.transform.parent = BuyItemBoxBg.transform;
            itembuyBtn.transform.localPosition = new Vector3(0, 20, -15);
            itembuyBtn.name = "BuyItemComfirmObject";

                if (BuyItemDetail.Text == string.Empty)
                    BuyItemDetail.Text = DogsGameDefines.EDP_Null;

            return;
        }
    }

    /// <summary>
    /// Closes the purchase window and shows the shop list again. It resets buyinfo to id -1,
    /// quantity 1, cost 0 and gold, so no value carries into the next opening.
    /// </summary>
    private void BuyComfirmInfoClear()
    {
        UIL2TypeWindow.instance.ShowHideBackBtn(false);

        BuyItemComfirmWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
        ShowHideShopItemList(true);

        ShopBuyCrownSign.Hide(true);

        IsBuyComFirmShowFlag = false;
        buyinfo.id = -1;
        buyinfo.mallid = 0;
        buyinfo.num = 1;
        buyinfo.itemcost = 0;

        buyinfo.moneytype = protocol.EnumMoneyType.EMT_Gold;

        BuyItemNeedLevel.Text = string.Empty;
        BuyItemName.Text = string.Empty;
        BuyItemDetail.Text = string.Empty;

        UnityEngine.Object.Destroy(GameObject.Find("BuyItemComfirmObject"));
        UnityEngine.Object.Destroy(GameObject.Find("CareBufferIconItem_Buffer_1(Clone)"));
        if (buy_item_pay_way.StateNum == 1)
            buy_item_pay_way.ToggleState();
    }

    // cal back func for shopitem buynum inputbox lose	and get focus
    private void LostFocusOnBuyNum(UITextField tf)
    {
        // An empty field shows the current quantity again in the WorldMesg color and sets Data to
        // -1, which FocusOnBuyNum checks.
        if (tf.Text.Length == 0)
        {
            tf.Data = -1;
            tf.spriteText.Color = DogsGameDefines.WorldMesg_COLOR;

            tf.Text = buyinfo.num.ToString();
        }
        else
        {
            // Text that is not a number gives 0, as in BuyNumInputDel; the 1 to 999 limits are
            // not applied.
            int.TryParse(tf.Text, out buyinfo.num);
        }
    }

    private void FocusOnBuyNum(UITextField tf)
    {
        // Data -1 means the field shows the restored quantity, so focusing clears it for typing
        // and sets Data to 1.
        if ((int)tf.Data == -1)
        {
            tf.Data = 1;
            tf.spriteText.Color = DogsGameDefines.WorldMesg_RoleName_COLOR;

            tf.Text = string.Empty;
        }
    }
    #endregion

    #region Select Equip Dog
    /// <summary>
    /// Builds a label from a dog property string: the property's enum name minus its first four
    /// characters, then " +" and the value, with a "%" form when percent is not 0. For example,
    /// percent 100 and value 15 give a text ending in "+15%".
    /// </summary>
    void SetItemProp_1(string prop, string control, GameObject parent)
    {
        AddDogsProp item_prop = DataAnalysis.ParseDogProp(prop);
        // Substring(4) needs an enum name of at least four characters.
        string propText = System.Enum.GetName(typeof(protocol.EnumDogProp), item_prop.dog_prop).Substring(4);
        propText += " +";
        if (item_prop.percent == 0)
        {
            propText += item_prop.value;
        }
        else
        {
            propText = propText + (item_prop.value / 1.0f / (item_prop.percent / 100)) + "%";
        }
        GameObject labelObj = HelperTool.FindChildGameObject(parent, control);
        (labelObj.GetComponent("SpriteText") as SpriteText).Text = propText;
    }

    #endregion


    /// <summary>
    /// Gets the shop care state by name.
    /// to shop care  such as dorm bath recover fun .... varity
    /// </summary>
    /// <returns>The shop care state by name.</returns>
    /// <param name="name">Name.</param>
    private SHOP_CARE_STATE GetShopCareStateByName(string name)
    {
        // Maps the six care category names, compared case-sensitively. Any other name, null
        // included, gives Empty_State.
        switch (name)
        {
            case "food":
                return SHOP_CARE_STATE.ShopCareFood_State;
            case "clean":
                return SHOP_CARE_STATE.ShopCareClean_State;
            case "medical":
                return SHOP_CARE_STATE.ShopCareMedical_State;
            case "toy":
                return SHOP_CARE_STATE.ShopCareToy_State;
            case "other":
                return SHOP_CARE_STATE.ShopCareOther_State;
            case "chest":
                return SHOP_CARE_STATE.ShopCareChest_State;
        }
        return SHOP_CARE_STATE.Empty_State;
    }


    #endregion

}
