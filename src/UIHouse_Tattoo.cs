/*
 * Drives two parts of the house screen: the shop windows, and a tattoo mode that previews decal
 * patterns on the selected dog and sends the chosen one to the server. Shop panels open and close
 * through StartTransition. Closing the shop reads shop_state first and only then resets it to
 * Empty. Tattoo mode starts in Fun_Map_Beauty and ShowPatternListUI, which save the dog's material
 * and build the pattern list over several frames. PatternItemClick swaps preview materials onto
 * the dog's skinned meshes using the X, Y, R, G and B slider values, and confirming or returning
 * ends in ClearTattoFun.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class UIHouse : UIBase {
    #region 新商店界面

    /// <summary> 
    /// 获得新商店钻石界面状态
    /// </summary>
    /// <param name="name">状态名称</param>
    /// <returns>新商店钻石状态</returns>
    private SHOP_DIAMOND_STATE GetShopDiamondStateByName(string name) {

        // Maps a button name to a diamond-shop sub-state, e.g. "gift" gives the gift-pack state
        // and "_btn" gives the Mine state. Any unmatched name, including an empty one, falls
        // through to Empty_State.
        switch (name) {
            case "diamond":
                return SHOP_DIAMOND_STATE.ShopDiamondDiamond_State;
            case "gold":
                return SHOP_DIAMOND_STATE.ShopDiamondGold_State;
            case "gift":
                return SHOP_DIAMOND_STATE.ShopDiamondGiftPack_State;
            case "right":
                return SHOP_DIAMOND_STATE.ShopDiamondRight_State;
            case "_btn":
                return SHOP_DIAMOND_STATE.ShopDiamodMine_State;
            default:
                return SHOP_DIAMOND_STATE.Empty_State;
        }
    }

    /// <summary>
    /// 打开/关闭界面时调用的方法
    /// </summary>
    /// <param name="isshow">true表示显示，否则表示关闭</param>
    private void OpColseBuyCrownCountDown(bool isshow) {
        if (isshow) {
            // Showing does not start the countdown here; it queues QueryGoodsBuyTime, and the
            // countdown is only set once the reply arrives.
            MyRequestChecker.AddOneRequest(QueryGoodsBuyTime);
        }
        else {
            // Hiding stops the countdown before the text is overwritten with a single space, so a
            // running countdown does not write over it again.
            NextBuyCrownText.CountDownEnable = false;
            NextBuyCrownText.Text = " ";
        }
    }

    /// <summary>
    /// 主要用于查询商品的购买时间
    /// </summary>
    /// <param name="check">请求检测者</param>
    IEnumerable<bool> QueryGoodsBuyTime(MyRequestChecker check) {
        // Sends the query for query_id, then yields false so the checker resumes this method
        // later; the reply is read from check only after that resume.
        NetControl.instance.netbase.QueryGoodsBuyTime(query_id);
        yield return false;
        // Only a successful reply that is a string changes the countdown text; a failed or
        // non-string reply leaves it as it was.
        if (check.ReData != null && check.IsSucess && check.ReData is string) {
            string dateTime = check.ReData as string;
            if (dateTime.Contains("1900-01-01") || query_id == 91012) { //首次购买礼包  
                NextBuyCrownText.Format = DogsGameDefines.NextBuyLimiteNote;
                // Remaining time = parsed reply time + BuyGiftBagDeltaDay days − current game
                // time. For example, with a reply at day D, a delta of 7 days and a game time of
                // D+2, the countdown starts at 5 days.
                NextBuyCrownText.CountDownTime = DataAnalysis.ConvertDateTime(check.ReData as string) + System.TimeSpan.FromDays(DogsGameDefines.BuyGiftBagDeltaDay) - DataAnalysis.GetGameTime();
                NextBuyCrownText.CountDownEnable = true;
            } else if (query_id == 91011) {
                // Reached only when the date check above fails and the id is 91011; the countdown
                // is turned off and the text shows the "cannot buy again" format.
                NextBuyCrownText.Format = DogsGameDefines.UNABLE_TO_CONTINUE_TO_BUY;
                NextBuyCrownText.CountDownEnable = false;
            } 
        }
        // Yielding true tells the request checker that this request has finished.
        yield return true;
    }

    /// <summary>
    /// 打开/关闭特殊右边的界面时调用的方法
    /// </summary>
    /// <param name="isshow">true表示显示，否则表示关闭</param>
    private void OpenCloseSpecialRightWidow(bool isshow) {  // 设置右边面板状态
        // The shop item list and the special right window are shown alternately: showing one hides
        // the other.
        ShowHideShopItemList(!isshow);
        SpecialRightWidow.StartTransition(isshow ? UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE : UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);
        if (isshow) {
            // Each time the right window opens, the page display count is reset to 0.
            SetPagesShowNum(0);
        }
    }

    /// <summary> 打开/关闭护理用品商店界面时调用的方法 </summary>
    /// <param name="isshow">true表示显示，否则表示关闭</param>
    private void OpenCloseCareShopWindow(bool isshow) {
        CareShopWindow.uiPanelBase.StartTransition(isshow ? UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE : UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);
    }

    /// <summary>
    /// 打开/关闭装饰品商店界面时调用的方法
    /// </summary>
    /// <param name="isshow">true表示显示，否则表示关闭</param>
    private void OpenCloseFurniShopWindow(bool isshow) {
    }

    /// <summary>
    /// 打开/关闭衣服商店界面时调用的方法
    /// </summary>
    /// <param name="isshow">true表示显示，否则表示关闭</param>
    private void OpenCloseClothShopWindow(bool isshow) {
        ClothShopWindow.uiPanelBase.StartTransition(isshow ? UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE : UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);
    }

    /// <summary>
    /// 打开/关闭钻石商店界面时调用的方法
    /// </summary>
    /// <param name="isshow">true表示显示，否则表示关闭</param>
    private void OpenCloseDiamondShopWindow(bool isshow) {
        DiamondShopWindow.uiPanelBase.StartTransition(isshow ? UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE : UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);
    }
    #endregion

    /// <summary>
    /// Closes whichever shop is open and returns the screen to its empty state.
    /// </summary>
    public void ShopWindowCloseBtnClick(IUIObject btn) {
        // A purchase confirmation that is still showing is cleared first, so it is not left over
        // the closed shop.
        if (IsBuyComFirmShowFlag) { // 商店显示返回
            BuyComfirmInfoClear();
        }
        ShowHideShopSlider(true);
        shopitem_list.ClearList(false);
        shopshowname = string.Empty;
        OpenCloseSpecialRightWidow(false);
        OpCloseFreeDiamondShop(false);
        // These two calls read shop_state, so they must run before it is reset below; if the order
        // were reversed, no panel would be closed.
        ClosePanelByShopState(shop_state);
        CloseCurStateByShopState(shop_state);
        ChangeShowState(SHOW_STATE.Empty_State);
        shop_state = SHOP_STATE.Empty_State;
    }

    /// <summary>  关闭相应商店面板 </summary>
    /// <param name="state">商店状态</param>
    private void ClosePanelByShopState(SHOP_STATE state) {
        // Only the four listed shop states close a panel; Empty_State or any other value does
        // nothing.
        switch (state) {
            case SHOP_STATE.Care_State:
                OpenCloseCareShopWindow(false);
                break;
            case SHOP_STATE.Cloth_State:
                OpenCloseClothShopWindow(false);
                break;
            case SHOP_STATE.Furni_State:
                OpenCloseFurniShopWindow(false);
                break;
            case SHOP_STATE.Diamond_State:
                OpenCloseDiamondShopWindow(false);
                break;
        }
    }

    /// <summary> 关闭当前状态时商店状态之间的切换 </summary>
    /// <param name="state">商店状态</param>
    private void CloseCurStateByShopState(SHOP_STATE state) {
        // Resets the sub-state of the shop being closed, such as the diamond shop's tab, to Empty
        // so the next opening starts fresh.
        switch (state) {
            case SHOP_STATE.Care_State:
                ChangeShopCareState(SHOP_CARE_STATE.Empty_State);
                break;
            case SHOP_STATE.Cloth_State:
                ChangeShopClothState(SHOP_CLOTH_STATE.Empty_State);
                break;
            case SHOP_STATE.Furni_State:
                ChangeShopFurniState(SHOP_FURNI_STATE.Empty_State);
                break;
            case SHOP_STATE.Diamond_State:
                ChangeShopDiamondState(SHOP_DIAMOND_STATE.Empty_State);
                break;
        }
    }



    private void OpenCloseShopWindow(bool isshow) {
        ShopWindow.uiPanelBase.StartTransition(isshow ? UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE : UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);
    }

    /// <summary>
    /// Rebuilds per-page caches for the care, furniture, cloth and diamond shops.
    /// </summary>
    public void ClearAllShopData() {
        // The lists are cleared before the loop, so each one ends with exactly ten empty page
        // lists. The arrays indexed by i must hold at least ten entries.
        shopcare_list.Clear();
        shopfurni_list.Clear();
        shopcloth_list.Clear();
        shopdiamond_list.Clear();
        for (int i = 0; i < 10; i++) {
            shopcare_list.Add(new List<UIListItemContainer>());
            shopcare_isload[i] = 0;
            // Only the care shop also resets its page index and page count arrays.
            shopcare_pageindex[i] = 0;
            shopcare_PageNum[i] = 0;
            shopfurni_list.Add(new List<UIListItemContainer>());
            shopfurni_isload[i] = 0;
            shopcloth_list.Add(new List<UIListItemContainer>());
            shopcloth_isload[i] = 0;
            shopdiamond_list.Add(new List<UIListItemContainer>());
            shopdiamond_isload[i] = 0;
        }
    }

    /// <summary>
    /// 纹身过程中的方法
    /// </summary>
    private void LoadTattooPatternt() {
        // GameObject.Find looks up the panel by this exact name and only finds active objects, so
        // the tattoo window must be active when this runs.
        TaTTooWindow = GameObject.Find("TaTToo Window").GetComponent<UIPanel>();
        PatternSlider_X = HelperTool.FindChildTransform(TaTTooWindow.gameObject, "Pattern_Slider_X").GetComponent<UISlider>();
        PatternSlider_Y = HelperTool.FindChildTransform(TaTTooWindow.gameObject, "Pattern_Slider_Y").GetComponent<UISlider>();
        PatternSlider_R = HelperTool.FindChildTransform(TaTTooWindow.gameObject, "Pattern_Slider_R").GetComponent<UISlider>();
        PatternSlider_G = HelperTool.FindChildTransform(TaTTooWindow.gameObject, "Pattern_Slider_G").GetComponent<UISlider>();
        PatternSlider_B = HelperTool.FindChildTransform(TaTTooWindow.gameObject, "Pattern_Slider_B").GetComponent<UISlider>();

        // Setting the flag and starting an empty list makes the next CreatePatternInstructItem
        // build every pattern item from scratch.
        PatternItemListFlag = true;
        PatternItemList = new List<UIListItemContainer>();
    }

    /// <summary>
    /// Starts tattoo mode: focuses the camera on one dog, hides the other windows, builds the
    /// pattern list and shows the dog's body parts.
    /// </summary>
    private void Fun_Map_Beauty() {

        DogsCameraContorl.instance.IsCameraMoveDirectly = true;
        OpCloseOneDogFocusMood(true);
        ShowHideAllWindow(false);
        // Only in the house scene are the other dogs removed. ClearTattoFun adds them back with
        // the matching call.
        if (newGameMain.instance.curScene == newGameMain.GameScene._GAMEHOUSE) {  // 主界面需要转化内存
            newGameMain.instance.RemoveORAddOhterDog(false, false);
        }
        ShowPatternListUI();
        ExceptionWindowShow(DogsGameDefines.TatooShop_NOTE, false);
        newGameMain.instance.selectDogManager.alteravatar.ShowPetPart();
        // Records an analytics count for entering tattoo mode.
        CalneTia.PluginUtils.UMengCountEvent("0225");
    }

    /// <summary>
    /// 显示纹身图片
    /// </summary>
    public void ShowPatternListUI() {
        // Starting at -1 means that confirming before any pattern is picked takes the "no pattern"
        // branch of ComfirmTattooFun, since -1 is not above 0.
        mCurrentPatternID = -1;
        PlayerControlWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE);      // 返回按钮放过来
        CommonReturnBtnShow(ColseTattTooFun);
        ChangeShowState(SHOW_STATE.DogTattoo_State);
        ResetBottomFrameSideObj(true, true);
        // These names are resolved by reflection-style invocation, so renaming
        // CancelChoosenPattern or PatternConfirmMaterial breaks the buttons without a compile
        // error.
        SetBottomFrameSideMethod("CancelChoosenPattern", "PatternConfirmMaterial");
        SetBottomFrameShowText(DogsGameDefines.ResetClothBuyText, DogsGameDefines.BuyShowText);
        ShowHideBottomFrameObj(false);
        // StartCoroutine runs the coroutine up to its first yield before returning, so the dog's
        // clothes are already taken off when the material is read below.
        StartCoroutine("CreatePatternInstructItem");

        SkinnedMeshRenderer[] smrs = newGameMain.instance.selectPetModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        // The first skinned mesh's material is saved as the "before tattoo" material, which
        // CancelChoosenPattern and ColseTattTooFun put back.
        mPatternOldMaterial = smrs[0].sharedMaterial; 
    }

    /// <summary>
    /// 创建纹身明细的UIItem
    /// </summary>
    /// <returns></returns>
    private IEnumerator CreatePatternInstructItem() {
       
        // Clothes come off so that the tattoo preview is drawn on the bare body meshes;
        // ClearTattoFun puts them back on.
        newGameMain.instance.selectDogManager.alteravatar.PutOffAllClothForWashing(); // 清理衣服，并且更换身体
        // Each yield return 1 spreads the work over frames, so loading and instantiating many
        // prefabs does not stall one frame.
        yield return 1;
        ShowHideBottomFrameObj(false);
        // The first visit builds the items and caches them in PatternItemList; later visits take
        // the else branch and only re-add the cached items to the list.
        if (PatternItemListFlag) {
            // The item template is loaded once and reused for every pattern tile.
            if (PatternItem == null) {
                PatternItem = Resources.Load("New Prefab/LittleSquareItem/pattern_item");//预先加载
            }
            yield return 1;
            GameObject pattern0obj = HelperTool.NewGameObject("New Prefab/LittleSquareItem/pattern_0");
            yield return 1;
            UIListItemContainer pattern0item = pattern0obj.GetComponent<UIListItemContainer>();
            HelperTool.FindChildGameObject(pattern0obj, "name").GetComponent<SpriteText>().Text = DogsGameDefines.NoTattoo_Btn_Show_Text;
            UIButton pattern0button = HelperTool.FindChildGameObject(pattern0obj, "pic").GetComponent<UIButton>();
            pattern0button.scriptWithMethodToInvoke = this;
            pattern0button.methodToInvoke = "PatternItemClick";
            // The data string "pattern_0" is what PatternItemClick checks to pick the plain,
            // no-decal preview.
            pattern0button.data = "pattern_0";
            PatternItemList.Add(pattern0item);
            // The state can change during any yield, so items are added to the visible list only
            // while tattoo mode is still on. They are still kept in PatternItemList for reuse.
            if (cur_showstate == SHOW_STATE.DogTattoo_State) {
                good_list.AddItem(pattern0item);
            }
            yield return 1;
            foreach (PtPatternInfoConfig.PatternInfo info in PtPatternInfoConfig.patternInfoList) {
                GameObject patternIcon = HelperTool.NewGameObject("New Prefab/pattern/" + info.PatternName);
                yield return 1;
                GameObject tile = (GameObject)Instantiate(PatternItem);
                patternIcon.transform.parent = tile.transform;
                yield return 1;
                UIListItemContainer item = tile.GetComponent<UIListItemContainer>();
                // The pattern icon is placed inside the tile, 20 units up and 15 toward the
                // camera, so it sits over the tile background.
                patternIcon.transform.localPosition = new Vector3(0, 20, -15f);
                Transform[] Children = tile.GetComponentsInChildren<Transform>();
                UIButton button = HelperTool.FindChildTransform(Children, "pic").GetComponent<UIButton>();
                SpriteText txt_p = HelperTool.FindChildTransform(Children, "price").GetComponent<SpriteText>();
                SpriteText txt_n = HelperTool.FindChildTransform(Children, "name").GetComponent<SpriteText>();
                txt_n.Text = " +" + info.UpgradCharm;//魅力值

                // Prices are looked up by PatternID, so every configured pattern must have a mall
                // entry. A cash price above 0 switches the icon to state 1 and shows that price;
                // otherwise the gold price is shown.
                if (GameData.instance.PatternMallList[info.PatternID].CurrCashPrice > 0) {
                    HelperTool.FindChildTransform(Children, "Icon").GetComponent<UIStateToggleBtn>().SetState(1);
                    txt_p.Text = GameData.instance.PatternMallList[info.PatternID].CurrCashPrice.ToString();
                }
                else {
                    txt_p.Text = GameData.instance.PatternMallList[info.PatternID].CurrGoldPrice.ToString();
                }
                button.scriptWithMethodToInvoke = this;
                button.methodToInvoke = "PatternItemClick";
                // The button carries the pattern name, which PatternItemClick turns into an id and
                // uses to load the decal texture.
                button.data = info.PatternName;
                if (cur_showstate == SHOW_STATE.DogTattoo_State) {
                    good_list.AddItem(item);
                }
                yield return 1;
                PatternItemList.Add(item);
            }

            // The flag is cleared only after the loop finishes, so the cached list is treated as
            // complete from here on.
            PatternItemListFlag = false;
        }
        else {
            // The cached items are re-added one per frame; if tattoo mode is left partway, the
            // loop stops adding.
            foreach (UIListItemContainer lic in PatternItemList) {
                if (cur_showstate == SHOW_STATE.DogTattoo_State) {
                    good_list.AddItem(lic);
                }
                else {
                    break;
                }
                yield return 1;
            }
        }
    }

    /// <summary>
    /// 清理掉选中的纹身图片
    /// </summary>
    private void ClearPatternBgState() {
        // Any list item whose "pic" toggle is not in state 0 is reactivated and set back to 0, so
        // no pattern looks selected.
        UIScrollList patternList = PatternScrollList.GetComponent<UIScrollList>();
        for (int i = 0, max = patternList.Count; i < max; ++i) {
            IUIListObject listItem = patternList.GetItem(i);
            if (listItem.transform.FindChild("pic").GetComponent<UIStateToggleBtn>().StateNum != 0) {
                listItem.gameObject.SetActiveRecursively(true);
                listItem.transform.FindChild("pic").GetComponent<UIStateToggleBtn>().SetToggleState(0); // 设置状态
            }
        }
    }

    public void PatternConfirmMaterial(UIButton Button) {
        ComfirmTattooNote();
    }

    /// <summary>
    /// 颜色调色板初始化
    /// </summary>
    private void ColorPaletteInit() {
        // The first call builds screen-space hit areas for the five sliders. Later calls only move
        // every slider back to its midpoint, 0.5.
        if (ColorPaletteInitFlag) {
            PatternSlider_R.Value = 0.5f;
            PatternSlider_G.Value = 0.5f;
            PatternSlider_B.Value = 0.5f;
            PatternSlider_X.Value = 0.5f;
            PatternSlider_Y.Value = 0.5f;
        }
        else {
            ColorPaletteInitFlag = true;
            cpb_list = new List<ColorPaletteBorder>();
            Vector3 position;
            int tmp_x, tmp_down, tmp_top, tmp_left, tmp_right;
            // Slider sizes are in UI units for a 768-pixel-high layout and are scaled by
            // Screen.height / 768 into pixels.
            int scr_h = Screen.height;

            position = EZGUI_Camera.WorldToScreenPoint(PatternSlider_R.transform.position);
            tmp_x = (int)position.x;
            // The vertical band worked out for R is reused unchanged for G and B, so all three are
            // hit-tested within the same rows.
            tmp_top = (int)(position.y + PatternSlider_R.height / 2 * scr_h / 768);
            tmp_down = (int)(position.y - PatternSlider_R.height / 2 * scr_h / 768 - 35);
            // Worked example: Screen.height 1536 and width 200 give 200 / 2 × 1536 / 768 = 200
            // pixels either side of the centre. The cast applies to width before the integer
            // arithmetic.
            int wid_del = (int)PatternSlider_R.width / 2 * scr_h / 768;
            // The knob range is narrower than the outer box by stopKnobFromEdge. With width 200
            // and stopKnobFromEdge 20 at 1536 high: (100 − 20) × 1536 / 768 = 160 pixels.
            int rlen_del = (int)(PatternSlider_R.width / 2 - PatternSlider_R.stopKnobFromEdge) * scr_h / 768;
            ColorPaletteBorder tmp_cb;
            tmp_cb = new ColorPaletteBorder(tmp_x - wid_del, tmp_x + wid_del, tmp_x - rlen_del, tmp_x + rlen_del, tmp_top, tmp_down, true, PatternSlider_R);
            cpb_list.Add(tmp_cb);

            position = EZGUI_Camera.WorldToScreenPoint(PatternSlider_G.transform.position);
            tmp_x = (int)position.x;
            wid_del = (int)PatternSlider_G.width / 2 * scr_h / 768;
            rlen_del = (int)(PatternSlider_G.width / 2 - PatternSlider_G.stopKnobFromEdge) * scr_h / 768;
            tmp_cb = new ColorPaletteBorder(tmp_x - wid_del, tmp_x + wid_del, tmp_x - rlen_del, tmp_x + rlen_del, tmp_top, tmp_down, true, PatternSlider_G);
            cpb_list.Add(tmp_cb);

            position = EZGUI_Camera.WorldToScreenPoint(PatternSlider_B.transform.position);
            tmp_x = (int)position.x;
            wid_del = (int)PatternSlider_B.width / 2 * scr_h / 768;
            rlen_del = (int)(PatternSlider_B.width / 2 - PatternSlider_B.stopKnobFromEdge) * scr_h / 768;
            tmp_cb = new ColorPaletteBorder(tmp_x - wid_del, tmp_x + wid_del, tmp_x - rlen_del, tmp_x + rlen_del, tmp_top, tmp_down, true, PatternSlider_B);
            cpb_list.Add(tmp_cb);

            position = EZGUI_Camera.WorldToScreenPoint(PatternSlider_X.transform.position);
            tmp_x = (int)position.x;
            // The X slider's band has its own padding, 10 pixels above and 40 below, and these are
            // not scaled with screen height.
            tmp_top = (int)(position.y + PatternSlider_X.height / 2 * scr_h / 768 + 10);
            tmp_down = (int)(position.y - PatternSlider_X.height / 2 * scr_h / 768 - 40);
            wid_del = (int)PatternSlider_X.width / 2 * scr_h / 768;
            // For X, the knob range is the full width, with no stopKnobFromEdge margin.
            tmp_cb = new ColorPaletteBorder(tmp_x - wid_del, tmp_x + wid_del, tmp_x - wid_del, tmp_x + wid_del, tmp_top, tmp_down, true, PatternSlider_X);
            cpb_list.Add(tmp_cb);

            position = EZGUI_Camera.WorldToScreenPoint(PatternSlider_Y.transform.position);
            // Y is a vertical slider, so the axes swap: its "left/right" range is along screen y
            // and its "top/down" band is along screen x. The false direct flag tells the hit test
            // and value code to use y.
            int tmp_y = (int)position.y;
            tmp_top = (int)(position.x + PatternSlider_Y.height / 2 * scr_h / 768 + 40);
            tmp_down = (int)(position.x - PatternSlider_Y.height / 2 * scr_h / 768) - 10;
            wid_del = (int)PatternSlider_Y.width / 2 * scr_h / 768;
            tmp_cb = new ColorPaletteBorder(tmp_y - wid_del, tmp_y + wid_del, tmp_y - wid_del, tmp_y + wid_del, tmp_top, tmp_down, false, PatternSlider_Y);
            cpb_list.Add(tmp_cb);
        }
    }

    /// <summary>
    /// 调色版每帧更新方法
    /// </summary>
    private void SetColorPaletteUpdate() {
        // While SetPaletteFlag is set, slider input is ignored entirely.
        if (SetPaletteFlag) {
            return;
        }
        // cpb_btn_flag true means waiting for a press. A press inside a slider's area picks that
        // slider and sets its value. Until release, each frame drags the same slider; release goes
        // back to waiting.
        if (cpb_btn_flag) {
            if (GameInput.GetMouseButtonDown(0)) {
                if (isRayColColorPalette()) {
                    cpb_btn_flag = false;
                    SetColorPaletteColor(cur_cpb_color, GameInput.mousePosition);
                }
            }
        }
        else {
            if (GameInput.GetMouseButtonUp(0)) {
                cpb_btn_flag = true;
            }
            else {
                SetColorPaletteColor(cur_cpb_color, GameInput.mousePosition);
            }
        }
    }

    /// <summary>
    /// 根据位置设置调色板的值
    /// </summary>
    /// <param name="cur_palette"></param>
    /// <param name="posi"></param>
    private void SetColorPaletteColor(int cur_palette, Vector3 posi) {
        // The pointer coordinate is clamped to the knob range [min, max], and the value is its
        // distance from min divided by len. For example, min 100, pointer 180 and len 160 give
        // 0.5.
        ColorPaletteBorder cpb = cpb_list[cur_palette];
        float pointerCoord = cpb.direct ? posi.x : posi.y;
        if (pointerCoord < cpb.min) {
            pointerCoord = cpb.min;
        }
        else if (pointerCoord > cpb.max) {
            pointerCoord = cpb.max;
        }
        cpb.colorpalette.Value = (pointerCoord - cpb.min) / cpb.len;
    }

    /// <summary>
    /// 判断点击方法是否在调色版选中的区域
    /// </summary>
    /// <returns>是否在色板区域的bool值</returns>
    private bool isRayColColorPalette() {
        // Areas are tested in list order R, G, B, X, Y and the first hit wins. The comparisons are
        // strict, so a point exactly on an edge misses. A hit also stores the slider index in
        // cur_cpb_color for later drags.
        Vector3 mouse = GameInput.mousePosition;
        for (int i = 0, max = cpb_list.Count; i < max; ++i) {
            if (cpb_list[i].direct) {
                if (mouse.y > cpb_list[i].down && mouse.y < cpb_list[i].top && mouse.x > cpb_list[i].left && mouse.x < cpb_list[i].right) {
                    cur_cpb_color = i;
                    return true;
                }
            }
            else {
                if (mouse.x > cpb_list[i].down && mouse.x < cpb_list[i].top && mouse.y > cpb_list[i].left && mouse.y < cpb_list[i].right) {
                    cur_cpb_color = i;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 取消选中的纹身图片
    /// </summary>
    /// <param name="button">button.scriptWithMethodToInvoke 按钮</param>
    public void CancelChoosenPattern(UIButton button) {
        // Removes the tattoo preview and puts the saved material back on the body meshes; the eyes
        // are left as they are.
        CheckIfSelect(button);
        DestroyPatternSlider();

        SkinnedMeshRenderer[] smrs = newGameMain.instance.selectPetModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < smrs.Length; ++i) {
            if (smrs[i].gameObject.name != "dog_head" && smrs[i].gameObject.name != "dog_eye") {
                smrs[i].sharedMaterial = mPatternOldMaterial;
            }
            // A two-slot head keeps its tattoo in slot 1 for the four listed materials and in slot
            // 0 otherwise. sharedMaterial reads slot 0, so for the listed breeds it still has the
            // breed's own name, and for the others it holds the preview material, which matches
            // none of them. Either way the check finds the slot that was replaced.
            if (smrs[i].gameObject.name == "dog_head") {
                if (smrs[i].sharedMaterials.Length == 2) {
                    Material[] materials = new Material[2];
                    if (smrs[i].sharedMaterial.name == "dog_shih_tzu_a" || smrs[i].sharedMaterial.name == "dog_tibetanmastiffx_a"
                        || smrs[i].sharedMaterial.name == "dog_tibetanmastiff_snow_a" || smrs[i].sharedMaterial.name == "mastiffx_golden_a") {
                        materials[1] = mPatternOldMaterial;
                        materials[0] = smrs[i].sharedMaterials[0];
                    }
                    else {
                        materials[0] = mPatternOldMaterial;
                        materials[1] = smrs[i].sharedMaterials[1];
                    }
                    smrs[i].sharedMaterials = materials;
                }
                // After the two-slot branch the head still has two slots, so this applies only to
                // single-material heads.
                if (smrs[i].sharedMaterials.Length == 1) {
                    smrs[i].sharedMaterial = mPatternOldMaterial;
                }
            }
        }
        ShowHideCommonReturn(true);
    }

    public void PatternItemClick(UIButton button) {
        // When CheckIfSelect reports true, the click opens the purchase confirmation instead of
        // changing the preview.
        if (CheckIfSelect(button)) {
            ComfirmTattooNote();
            return;
        }
        // The id is recorded before the preview is built, so confirming right after uses the
        // pattern currently shown.
        mCurrentPatternID = PtPatternInfoConfig.GetPatternItemID(button.data.ToString());
        DestroyPatternSlider();
        // "pattern_0" previews no tattoo: each body mesh's own texture goes on a plain
        // Unlit/Texture material with no decal.
        if ((string)button.data == "pattern_0") { // 特殊的选中方法
            Shader shad = Shader.Find("Unlit/Texture");
            patternMaterial = new Material(shad);

            SkinnedMeshRenderer[] smrs = newGameMain.instance.selectPetModel.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < smrs.Length; ++i) {
                if (smrs[i].gameObject.name != "dog_head" && smrs[i].gameObject.name != "dog_eye") {
                    Texture texture = smrs[i].sharedMaterial.mainTexture;
                    smrs[i].sharedMaterial = patternMaterial;
                    smrs[i].sharedMaterial.SetTexture("_MainTex", texture);
                }
                if (smrs[i].gameObject.name == "dog_head") {
                    if (smrs[i].sharedMaterials.Length == 2) {
                        Material[] materials = new Material[2];
                        // The same slot rule as CancelChoosenPattern, written with negated tests:
                        // the listed head materials take the preview in slot 1, all others in slot
                        // 0.
                        if (smrs[i].sharedMaterial.name != "dog_shih_tzu_a" && smrs[i].sharedMaterial.name != "dog_tibetanmastiffx_a"
                            && smrs[i].sharedMaterial.name != "dog_tibetanmastiff_snow_a" && smrs[i].sharedMaterial.name != "mastiffx_golden_a") {
                            materials[0] = patternMaterial;
                            materials[1] = smrs[i].sharedMaterials[1];
                        }
                        else {
                            materials[0] = smrs[i].sharedMaterials[0];
                            materials[1] = patternMaterial;
                        }
                        smrs[i].sharedMaterials = materials;
                    }
                    if (smrs[i].sharedMaterials.Length == 1) {
                        smrs[i].sharedMaterial = patternMaterial;
                    }
                }
            }
            ShowHideCommonReturn(true);
            ShowHideComFirmCancelobj(true);
        }
        else {
            CreatePatternSlider();
            Shader shad = Shader.Find("NewDecal");
            patternMaterial = new Material(shad);
            // The decal texture comes from a path built from the button's pattern name, so each
            // pattern name must match an asset under 01_Arts/pattern.
            Texture decalTexture = HelperTool.CreateTexture2DRes("01_Arts/pattern/" + button.data);
            SkinnedMeshRenderer[] smrs = newGameMain.instance.selectPetModel.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < smrs.Length; ++i) {
                if (smrs[i].gameObject.name != "dog_head" && smrs[i].gameObject.name != "dog_eye") {
                    Texture texture = smrs[i].sharedMaterial.mainTexture;
                    smrs[i].sharedMaterial = patternMaterial;
                    smrs[i].sharedMaterial.SetTexture("_MainTex", texture);
                    smrs[i].sharedMaterial.SetTexture("_DecalTex", decalTexture);
                }
                if (smrs[i].gameObject.name == "dog_head") {
                    if (smrs[i].sharedMaterials.Length == 2) {
                        Material[] materials = new Material[2];
                        if (smrs[i].sharedMaterial.name == "dog_shih_tzu_a" || smrs[i].sharedMaterial.name == "dog_tibetanmastiffx_a"
                            || smrs[i].sharedMaterial.name == "dog_tibetanmastiff_snow_a" || smrs[i].sharedMaterial.name == "mastiffx_golden_a") {
                            materials[1] = patternMaterial;
                            materials[0] = smrs[i].sharedMaterials[0];
                        }
                        else {
                            materials[0] = patternMaterial;
                            materials[1] = smrs[i].sharedMaterials[1];
                        }
                        smrs[i].sharedMaterials = materials;
                    }
                    if (smrs[i].sharedMaterials.Length == 1) {
                        smrs[i].sharedMaterial = patternMaterial;
                    }
                }
            }
            // A slider value of 0.5 means no offset. X 0.8 shifts the decal by +0.3, and Y is
            // inverted, so Y 0.8 gives −0.3. ComfirmTattooFun saves the same offsets.
            patternMaterial.SetTextureOffset("_DecalTex", new Vector2(PatternSlider_X.Value - 0.5f, 0.5f - PatternSlider_Y.Value));
            // The decal tint comes from the R, G and B sliders, with alpha fixed at 1.
            patternMaterial.SetVector("_Color", new Vector4(PatternSlider_R.Value, PatternSlider_G.Value, PatternSlider_B.Value, 1));
        }


    }

    /// <summary>
    /// Ends tattoo mode: restores the other dogs in the house scene, hides the control panel,
    /// clears the pattern list, re-dresses the dog and reshows the windows.
    /// </summary>
    private void ClearTattoFun() {
        ChangeShowState(SHOW_STATE.Empty_State);
        if (newGameMain.instance.curScene == newGameMain.GameScene._GAMEHOUSE) { // 只在主界面清理显存
            newGameMain.instance.RemoveORAddOhterDog(true, false);
        }
       
        PlayerControlWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);   // 点击返回按钮时放上来
        ResetBottomFrameSideObj(false, true);
        if (LastCheckIfRb != null) {
            LastCheckIfRb.Value = false;
        }
        good_list.ClearList(false);
        // Clothes go back on only if the player has not set them to be hidden. CombineMesh runs
        // after this, so any restored clothing is included.
        if (!GameData.instance.IsClothInVisable) {
            newGameMain.instance.selectDogManager.alteravatar.PutOnAllClothForWashing(); // 重新穿上衣服
        }
        newGameMain.instance.selectDogManager.alteravatar.CombineMesh();
        ShowHideAllWindow(true);
        DestroyPatternSlider();
        OpCloseOneDogFocusMood(false);
        Reset_CommonReturn();

    }

    /// <summary>
    /// The return-button callback: it puts the saved pre-tattoo material back, using the same slot
    /// rule as CancelChoosenPattern, before tearing down tattoo mode.
    /// </summary>
    private void ColseTattTooFun() {
        SkinnedMeshRenderer[] smrs = newGameMain.instance.selectPetModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (mPatternOldMaterial != null) {
            Debuger.Log(mPatternOldMaterial.name);
        }
        for (int i = 0; i < smrs.Length; ++i) {
            if (smrs[i].gameObject.name != "dog_head" && smrs[i].gameObject.name != "dog_eye") {
                smrs[i].sharedMaterial = mPatternOldMaterial;
            }
            if (smrs[i].gameObject.name == "dog_head") {
                if (smrs[i].sharedMaterials.Length == 2) {
                    Material[] materials = new Material[2];
                    if (smrs[i].sharedMaterial.name == "dog_shih_tzu_a" || smrs[i].sharedMaterial.name == "dog_tibetanmastiffx_a"
                        || smrs[i].sharedMaterial.name == "dog_tibetanmastiff_snow_a" || smrs[i].sharedMaterial.name == "mastiffx_golden_a") {
                        materials[1] = mPatternOldMaterial;
                        materials[0] = smrs[i].sharedMaterials[0];
                    }
                    else {
                        materials[0] = mPatternOldMaterial;
                        materials[1] = smrs[i].sharedMaterials[1];
                    }
                    smrs[i].sharedMaterials = materials;
                }
                if (smrs[i].sharedMaterials.Length == 1) {
                    smrs[i].sharedMaterial = mPatternOldMaterial;
                }
            }
        }
        ClearTattoFun();
    }
    /// <summary>
    /// 确认纹身方法
    /// </summary>
    private void ComfirmTattooNote() {
        // The control panel is hidden while the purchase prompt is shown; cancelling calls
        // CancelTattooBuy, which shows it again.
        PlayerControlWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.HIDE_OVER_EXT);
        MyExceptionManager.instance.NoteAccountBuyPattern(mCurrentPatternID, ComfirmTattooFun, CancelTattooBuy);
    }

    private void CancelTattooBuy() {
        PlayerControlWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE);  // 放上来
    }

    private void ComfirmTattooFun() {
        // An id of 0 or below, such as the initial −1, sends a blank parameter string instead of
        // slider values.
        if (mCurrentPatternID > 0) {
            if (MyExceptionManager.instance.CheckPatternAcc(mCurrentPatternID)) {
                // The string is built with the same offset rule as the preview in
                // PatternItemClick: "x offset, y offset, R, G, B", comma separated. The decal
                // colour set for the preview uses the same R, G and B slider values. Change both
                // places together or the saved tattoo will differ from what the player saw.
                // The numbers are written with a dot whatever the device's locale, as the comma
                // separates them.
                System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
                // Example: X 0.75, Y 0.25, R 1, G 0.5, B 0 give "0.25,0.25,1,0.5,0".
                string send = (PatternSlider_X.Value - 0.5f).ToString(invariant) + "," + (0.5f - PatternSlider_Y.Value).ToString(invariant) + "," + PatternSlider_R.Value.ToString(invariant) + "," + PatternSlider_G.Value.ToString(invariant) + "," + PatternSlider_B.Value.ToString(invariant);
                NetControl.instance.netbase.DogDrawPattern(newGameMain.instance.selectDogManager.dog_id, 99004, " ", 1, mCurrentPatternID, send);
            }
            else {
                // If CheckPatternAcc fails, the panel comes back and tattoo mode stays open, so
                // the player can pick again.
                PlayerControlWindow.uiPanelBase.StartTransition(UIPanelManager.SHOW_MODE.SHOW_OVER_HIDE);
                return;
            }
        }
        else {
            NetControl.instance.netbase.DogDrawPattern(newGameMain.instance.selectDogManager.dog_id, 99004, " ", 1, mCurrentPatternID, " ");
        }
        // After sending, the mode ends without putting back the saved material, so the previewed
        // material stays on the model; the return path restores it first.
        ClearTattoFun();
    }

}
