/*
 * Turns game-log entries held by ClientMessageManager into rows of the shared MessageScrollList
 * for consumption and relationship logs, and answers the clicks and dialogs that those rows and
 * the house screen raise. Both of these log kinds are paged the same way. A Message* method seeds
 * an index and a stack of page start indices, Create*Function appends up to ten rows per call, and
 * DynamicLoadMessageItem calls it again as the user nears the bottom. The PrevNextPage handlers
 * clear the list and restart from a stack entry. Live entries go to the top through the Add*Item
 * methods and are cached in per-kind lookups keyed by log id. Dialog callbacks take no arguments,
 * so the ids they act on are stored in fields before the dialog is queued and read back on
 * confirm.
 */
using UnityEngine;
using System;
using protocol;


public partial class UIHouse : UIBase
{
    //个人中心房间

    public void AddRecordItem(PtCntUserGameLogInfo log_info)
    {
        // Acts only while the record kind's flag in MessageFlag is set. The row is named and keyed
        // by the record store's current start_id. It is inserted at position 0 of the visible list
        // only when the record tab is the one showing; otherwise it is only cached in RecordList.
        if (MessageFlag[(int)MESSAGE_TYPE.RECORD])
        {
            UIListItemContainer item = CreateRecordItem(log_info);
            item.name = ClientMessageManager.instance.Record_Message.start_id.ToString();
            if (message_state == MESSAGE_STATE.Record)
            {
                MessageScrollList.InsertItem(item,0);
            }
            RecordList.Add(ClientMessageManager.instance.Record_Message.start_id, item);
        }
    }

    /// <summary>
    /// Button handler for both page buttons built by CreateConsumeFunction, told apart by btn.Data:
    /// -1 means previous and any other value (the buttons use -2) means next. The list is emptied,
    /// and the chunk counter and stripe flag are reset, so the new page starts as a fresh first
    /// chunk.
    /// </summary>
    public void AddConsumePrevNextPage(UIButton btn)
    {
        MessageScrollList.ClearList(true);
        addconsume_page_count = 0;
        addevent_color = true;
        if ((int)btn.Data == -1)
        {
            // Previous: drop the current page's start index, then reopen the one below it without
            // removing it, so the stack top stays the start of the page on screen. Example: stack
            // [100,130] on page two; Pop leaves [100] and Peek gives 100. A previous button is
            // only built when the stack holds more than one entry, so Pop always leaves one for
            // Peek.
            addconsume_page.Pop();
            consume_index = addconsume_page.Peek();
        }
        else
        {
            // Next: consume_index already sits where the last chunk stopped scanning, so it
            // becomes the new page's start. Example: after three chunks over ids 100..129 it is
            // 130, and the stack becomes [100,130].
            addconsume_page.Push(consume_index);
        }
        CreateConsumeFunction(10);
    }

    /// <summary>
    /// Appends one chunk of up to num existing consume rows, scanning ids upward from consume_index
    /// and advancing it as it goes, so each call continues where the previous one stopped.
    /// addconsume_page_count counts chunks on the current page. The first chunk of every page after
    /// the first gets a previous button, and the third chunk ends with a next button;
    /// DynamicLoadMessageItem stops calling this after three chunks.
    /// </summary>
    private void CreateConsumeFunction(int num)
    {
        // Only on a page's first chunk, and never on page one, where the stack holds just its own
        // start index.
        if (addconsume_page_count == 0 && addconsume_page.Count > 1)
        {
            UIListItemContainer pageitem = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
            HelperTool.FindChildTransform(pageitem.gameObject, "ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.PRE_PAGE_TEXT;
            UIButton btn = HelperTool.FindChildTransform(pageitem.gameObject, "ChartMoverBG").GetComponent<UIButton>();
            btn.scriptWithMethodToInvoke = this;
            btn.methodToInvoke = "AddConsumePrevNextPage";
            btn.Data = -1;
            MessageScrollList.AddItem(pageitem);
            // The page button takes a row slot, so the stripe flag flips here just as it does for
            // each log row.
            addevent_color = !addevent_color;
        }
        addconsume_page_count++;
        // i counts rows actually created, while consume_index advances over every id, including
        // gaps with no stored entry. The loop ends after num rows or once the index passes max_id.
        // Example: starting at 100 with 103 missing and num 10, rows 100..102 and 104..110 are
        // built, leaving consume_index at 111.
        for (int i = 0; i < num && consume_index <= ClientMessageManager.instance.Consume_Message.max_id; ++consume_index)
        {
            // Skips ids with no entry in the store, so gaps in log ids never produce empty rows.
            if (ClientMessageManager.instance.Consume_IsExistDictInfo(consume_index))
            {
                PtCntUserGameLogInfo log_info = ClientMessageManager.instance.Consume_Message.message_list[consume_index];
                UIListItemContainer item = CreateConsumeItem(log_info);
                item.name = consume_index.ToString();
                // Row stripe colour comes from the id's parity, not from addevent_color.
                SetMoverBGColorHelper(item.gameObject, "AddFriendMoverBG", consume_index);
                MessageScrollList.AddItem(item);
                // The same id is rendered again when the user pages back, so it is cached only the
                // first time; the cached container stays the first one built for that id.
                if (!ConsumeList.ContainsKey(consume_index))
                {
                    ConsumeList.Add(consume_index, item);
                }
                addevent_color = !addevent_color;
                ++i;
            }
        }

        // A next button follows the third chunk. The loop leaves consume_index no higher than
        // max_id + 1 whenever it started at or below that, and in that case the second test holds.
        if (addconsume_page_count >= 3 && consume_index <= ClientMessageManager.instance.Consume_Message.max_id + 1)
        {
            UIListItemContainer pageitem;
            // The prefab variant follows the stripe flag so the button's background continues the
            // alternation of the rows above it; both variants get the next-page text.
            if (addevent_color)
            {
                pageitem = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
                HelperTool.FindChildTransform(pageitem.gameObject, "ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
            }
            else
            {
                pageitem = HelperTool.NewGameObject("New Prefab/Goods/HouseValue NextPage").GetComponent<UIListItemContainer>();
                HelperTool.FindChildTransform(pageitem.gameObject, "ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
            }
            UIButton btn = HelperTool.FindChildTransform(pageitem.gameObject, "ChartMoverBG").GetComponent<UIButton>();
            btn.scriptWithMethodToInvoke = this;
            btn.methodToInvoke = "AddConsumePrevNextPage";
            // AddConsumePrevNextPage treats any value other than -1 as next.
            btn.Data = -2;
            MessageScrollList.AddItem(pageitem);
            addevent_color = !addevent_color;
        }
    }
    /// <summary>
    /// Builds one row from the Message_BG_L1 prefab, keeping the instance in the shared go field.
    /// It fills in the avatar, time, level and a message text chosen by LogContext. Contexts not
    /// listed in the switch keep the prefab's own text.
    /// </summary>
    private UIListItemContainer CreateConsumeItem(PtCntUserGameLogInfo log_info)
    {
        go = (GameObject)GameObject.Instantiate(Message_BG_L1);
        UIListItemContainer item = go.GetComponent<UIListItemContainer>();
        SimpleSprite avatar = HelperTool.FindChildGameObject(go, "Message_PlayerImage").GetComponent<SimpleSprite>();
        // A RelatedGender of 1 selects the boy texture and any other value selects the girl one.
        // The size passed to Setup is taken from the girl texture for either choice.
        avatar.SetTexture(log_info.RelatedGender == 1 ? Default_Boy_Image : Default_Girl_Iamge);
        avatar.Setup(92f, 92f,
            new Vector2(Default_Girl_Iamge.width, Default_Girl_Iamge.height), new Vector2(Default_Girl_Iamge.width, Default_Girl_Iamge.height));
        SpriteText time = HelperTool.FindChildGameObject(go, "Message_Time").GetComponent<SpriteText>();
        time.Text = DataAnalysis.GetMessageTime(log_info.LogTime);
        SpriteText level = HelperTool.FindChildGameObject(go, "Message_BG_L1_Text").GetComponent<SpriteText>();
        level.Text = log_info.RelatedLevel.ToString();
        SpriteText message_text = HelperTool.FindChildGameObject(go, "Message_Text").GetComponent<SpriteText>();



        // The level badge is wired to ViewRoleInfoClick with RelatedUserID as its Data, and its
        // name is set to MessageDetailWindow.panelName.
        UIButton level_btn = HelperTool.FindChildGameObject(go, "Message_BG_L1_Level").GetComponent<UIButton>();
        level_btn.scriptWithMethodToInvoke = this;
        level_btn.methodToInvoke = "ViewRoleInfoClick";
        level_btn.Data = log_info.RelatedUserID;
        level_btn.name = MessageDetailWindow.panelName;

        switch (log_info.LogContext)
        {
            case EnumGameLogContext.EGLC_BuyDog:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.MESSAGE_BuyGoods, log_info.LogParam, 1);
                break;
            case EnumGameLogContext.EGLC_BuyGoods:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.MESSAGE_BuyGoods, log_info.LogParam, 2);
                break;
            case EnumGameLogContext.EGLC_Recharge:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Recharge, log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_WeGameRecharge:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_WeGameRecharge,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_RepaireGoods:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.MESSAGE_RepaireGoods, log_info.LogParam, 1);
                break;
            case EnumGameLogContext.EGLC_GoodsExpired:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_GoodsExpired,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_DogEquipExpired:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_DogEquipExpired,
                    log_info.LogParam, false, false, false);
                break;

            case EnumGameLogContext.EGLC_RoomSetExpired:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_RoomSetExpired,
                    log_info.LogParam, false, false, false);
                break;

            case EnumGameLogContext.EGLC_BuyPattern:
                message_text.Text = DataAnalysis.GetMessageText_ConsumePattern(log_info.LogParam);
                break;
            case EnumGameLogContext.EGLC_FreshCowry:
                // Cowry refresh logs use a different template when CommentMsg is exactly
                // "LotteryUseGuildScore"; the comparison is case-sensitive.
                if (log_info.CommentMsg == "LotteryUseGuildScore")
                {
                    message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.FeedLottery_Message, log_info.LogParam, 3);
                }
                else
                {
                   message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.Message_Crowy, log_info.LogParam, 3);
                }
                
                break;
            case EnumGameLogContext.EGLC_DestroyDog:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.Message_Destroy, log_info.LogParam, 4);
                break;
            case EnumGameLogContext.EGLC_InheritDog:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.InheritDog,
                    log_info.LogParam, false, false, true);
                break;
            case EnumGameLogContext.EGLC_ShiftDog:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.ChangeDogMessage,
                    log_info.LogParam, true, false, false);
                break;
            case EnumGameLogContext.EGLC_DogQualityMix:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MixStarDog,
                    log_info.LogParam, false, true, false);
                break;
            case EnumGameLogContext.EGLC_BuyBones:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.ConsumeDiamondBuyEnergyMessage,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_RecoveryGoods:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.SellUnLockRecord,
                    log_info.LogParam, 7);
                break;
            case EnumGameLogContext.EGLC_UnlockDogs:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.ConsumeUnLockRecord,
                    log_info.LogParam, 5);
                break;
            case EnumGameLogContext.EGLC_UnlockGoods:
                message_text.Text = DataAnalysis.GetMessageText_Consume(DogsGameDefines.ConsumeUnLockRecord,
                    log_info.LogParam, 6);
                break;
            case EnumGameLogContext.EGLC_QuickFoster:
                // LogParam is read as "value|prop", where prop is an EnumDogProp number that gets
                // swapped for its display word; the first field is kept as is. Example: "3|" plus
                // the Agile number becomes "3|" plus AgileWord. A prop number outside the three
                // cases is kept raw. A param with no '|' keeps its only field, later fields are
                // dropped, and a non-numeric second field makes int.Parse throw.
                string[] fosterParts = log_info.LogParam.Split('|');
                string propInfo = string.Empty;
                if (fosterParts != null)
                {
                    if (fosterParts.Length > 0)
                    {
                        propInfo = fosterParts[0];
                    }
                    if (fosterParts.Length > 1)
                    {
                        switch ((EnumDogProp)(int.Parse(fosterParts[1])))
                        {
                            case EnumDogProp.EDP_Charm:
                                propInfo += ("|" + DogsGameDefines.CharmWord);
                                break;
                            case EnumDogProp.EDP_Agile:
                                propInfo += ("|" + DogsGameDefines.AgileWord);
                                break;
                            case EnumDogProp.EDP_Stamina:
                                propInfo += ("|" + DogsGameDefines.StaminWord);
                                break;
                            default:
                                propInfo += ("|" + fosterParts[1]);
                                break;
                        }                     
                    }
                }
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_QuickFoster, propInfo,
                    false, false, false);
                break;

            case EnumGameLogContext.EGLC_RechargeMonthCard:
                // Month-card recharge shows fixed text and does not use LogParam.
                message_text.Text = DogsGameDefines.MESSAGE_Recharge_Member;
                break;

            case EnumGameLogContext.EGLC_GoldBagLvlUp:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.GoldBagLvlUpLogInfo,
                    log_info.LogParam, false, false, false);
                break;

            case EnumGameLogContext.EGLC_CashBuyGold:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.CashBuyGoldLogInfo,
                    log_info.LogParam, false, false, false);
                break;
        }
        return item;
    }

    /// <summary>
    /// Live counterpart of CreateConsumeFunction for one new entry. It builds the row, names and
    /// keys it by the consume store's current start_id, and puts it at the top only while the
    /// consume tab is showing. Unlike the paged path, it adds to ConsumeList without a ContainsKey
    /// check.
    /// </summary>
    public void AddConsumeItem(PtCntUserGameLogInfo log_info)
    {
        if (MessageFlag[(int)MESSAGE_TYPE.CONSUME])
        {
            UIListItemContainer item = CreateConsumeItem(log_info);
            item.name = ClientMessageManager.instance.Consume_Message.start_id.ToString();
            if (message_state == MESSAGE_STATE.Consume)
            {
                MessageScrollList.InsertItem(item, 0);
            }
            // Stripes the row by id parity, the same rule the paged rows use.
            SetMoverBGColorHelper(item.gameObject, "AddFriendMoverBG", ClientMessageManager.instance.Consume_Message.start_id);
            ConsumeList.Add(ClientMessageManager.instance.Consume_Message.start_id, item);
        }
    }

    /// <summary>
    /// Opens the consume tab at page one. The stack is reset to hold only this page's start, which
    /// is why the first chunk gets no previous button.
    /// </summary>
    private void MessageCreateConsume()
    {
        consume_index = ClientMessageManager.instance.Consume_Message.start_id;
        addconsume_page_count = 0;
        addconsume_page.Clear();
        addconsume_page.Push(consume_index);
        CreateConsumeFunction(10);
    }

    /// <summary>
    /// Same reset as MessageCreateConsume, applied to the relationship store's index, counter and
    /// stack.
    /// </summary>
    private void MessageCreateMate()
    {
        mate_index = ClientMessageManager.instance.Mate_Message.start_id;
        addmate_page_count = 0;
        addmate_page.Clear();
        addmate_page.Push(mate_index);
        CreateMateFunction(10);
    }


    /// <summary>
    /// Mate twin of AddConsumePrevNextPage with the same stack rules. -1 pops the current page and
    /// reopens the one below it; any other value pushes mate_index as the next page's start.
    /// </summary>
    public void AddMatePrevNextPage(UIButton btn)
    {
        MessageScrollList.ClearList(true);
        addmate_page_count = 0;
        addevent_color = true;
        if ((int)btn.Data == -1)
        {
            addmate_page.Pop();
            mate_index = addmate_page.Peek();
        }
        else
        {
            addmate_page.Push(mate_index);
        }
        CreateMateFunction(10);
    }
    /// <summary>
    /// Same chunking as CreateConsumeFunction over the relationship store: up to num rows from
    /// mate_index upward, skipping missing ids. A previous button goes on the first chunk of every
    /// page but the first, and a next button follows the third chunk. addevent_color is shared with
    /// the consume path, and both PrevNextPage handlers reset it to true.
    /// </summary>
    private void CreateMateFunction(int num)
    {
        if (addmate_page_count == 0 && addmate_page.Count > 1)
        {
            UIListItemContainer pageitem = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
            HelperTool.FindChildTransform(pageitem.gameObject, "ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.PRE_PAGE_TEXT;
            UIButton btn = HelperTool.FindChildTransform(pageitem.gameObject, "ChartMoverBG").GetComponent<UIButton>();
            btn.scriptWithMethodToInvoke = this;
            btn.methodToInvoke = "AddMatePrevNextPage";
            btn.Data = -1;
            MessageScrollList.AddItem(pageitem);
            addevent_color = !addevent_color;
        }
        addmate_page_count++;
        for (int i = 0; i < num && mate_index <= ClientMessageManager.instance.Mate_Message.max_id; ++mate_index)
        {
            if (ClientMessageManager.instance.Mate_IsExistDictInfo(mate_index))
            {
                PtCntUserGameLogInfo log_info = ClientMessageManager.instance.Mate_Message.message_list[mate_index];
                UIListItemContainer item = CreateMateItem(log_info);
                item.name = mate_index.ToString();
                SetMoverBGColorHelper(item.gameObject, "AddFriendMoverBG", mate_index);
                MessageScrollList.AddItem(item);
                // Ids rendered again after paging back are cached only once.
                if (!MateList.ContainsKey(mate_index))
                {
                    MateList.Add(mate_index, item);
                }
                addevent_color = !addevent_color;
                ++i;
            }
        }

        // Same next-button test as the consume path: the third chunk has been built and the scan
        // stopped at or below max_id + 1.
        if (addmate_page_count >= 3 && mate_index <= ClientMessageManager.instance.Mate_Message.max_id + 1)
        {
            UIListItemContainer pageitem;
            if (addevent_color)
            {
                pageitem = HelperTool.NewGameObject("New Prefab/Goods/HouseValue PrevPage").GetComponent<UIListItemContainer>();
                HelperTool.FindChildTransform(pageitem.gameObject, "ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
            }
            else
            {
                pageitem = HelperTool.NewGameObject("New Prefab/Goods/HouseValue NextPage").GetComponent<UIListItemContainer>();
                HelperTool.FindChildTransform(pageitem.gameObject, "ChartText_1").GetComponent<SpriteText>().Text = DogsGameDefines.NEXT_PAGE_TEXT;
            }
            UIButton btn = HelperTool.FindChildTransform(pageitem.gameObject, "ChartMoverBG").GetComponent<UIButton>();
            btn.scriptWithMethodToInvoke = this;
            btn.methodToInvoke = "AddMatePrevNextPage";
            btn.Data = -2;
            MessageScrollList.AddItem(pageitem);
            addevent_color = !addevent_color;
        }
    }
    /// <summary>
    /// An unanswered proposal (MakeProposal with FriendAudited 0) gets the proposal prefab with
    /// agree and refuse buttons; every other entry uses the plain row. The rest of the method looks
    /// up the same child names on either prefab, so the proposal prefab must contain them.
    /// </summary>
    private UIListItemContainer CreateMateItem(PtCntUserGameLogInfo log_info)
    {
        if (log_info.LogContext == EnumGameLogContext.EGLC_MakeProposal && log_info.FriendAudited == 0)
        {
            go = HelperTool.NewGameObject("New Prefab/Goods/Message_Proposal");
            HelperTool.FindChildGameObject(go, "MsgProposalYesBtnTxt").GetComponent<SpriteText>().text = DogsGameDefines.Agree_Btn_Show_Text;
            HelperTool.FindChildGameObject(go, "MsgProposalNoBtnTxt").GetComponent<SpriteText>().text = DogsGameDefines.RefuseBtn_Show_Text;
            //拒绝
            UIButton no_btn = HelperTool.FindChildGameObject(go, "MsgProposalNoBtn").GetComponent<UIButton>();
            no_btn.scriptWithMethodToInvoke = this;
            no_btn.methodToInvoke = "RefuseProposalRequest";
            // Both buttons carry the same "CommentMsg|RelatedUserID" string. The handlers split it
            // on '|' and read three fields, so CommentMsg must itself contain at least one '|'.
            string proposalData = log_info.CommentMsg + "|" + log_info.RelatedUserID;
            no_btn.data = proposalData;

            //同意
            UIButton yes_btn = HelperTool.FindChildGameObject(go, "MsgProposalYesBtn").GetComponent<UIButton>();
            yes_btn.scriptWithMethodToInvoke = this;
            yes_btn.methodToInvoke = "AgreeProposalRequest";
            yes_btn.data = proposalData;
        }
        else
        {
            go = (GameObject)GameObject.Instantiate(Message_BG_L1);
        }
        UIListItemContainer item = go.GetComponent<UIListItemContainer>();
        SimpleSprite avatar = HelperTool.FindChildGameObject(go, "Message_PlayerImage").GetComponent<SimpleSprite>();
        avatar.SetTexture(log_info.RelatedGender == 1 ? Default_Boy_Image : Default_Girl_Iamge);
        avatar.Setup(92f, 92f,
            new Vector2(Default_Girl_Iamge.width, Default_Girl_Iamge.height), new Vector2(Default_Girl_Iamge.width, Default_Girl_Iamge.height));
        SpriteText time = HelperTool.FindChildGameObject(go, "Message_Time").GetComponent<SpriteText>();
        time.Text = DataAnalysis.GetMessageTime(log_info.LogTime);
        SpriteText level = HelperTool.FindChildGameObject(go, "Message_BG_L1_Text").GetComponent<SpriteText>();
        level.Text = log_info.RelatedLevel.ToString();
        SpriteText message_text = HelperTool.FindChildGameObject(go, "Message_Text").GetComponent<SpriteText>();



        UIButton level_btn = HelperTool.FindChildGameObject(go, "Message_BG_L1_Level").GetComponent<UIButton>();
        level_btn.scriptWithMethodToInvoke = this;
        level_btn.methodToInvoke = "ViewRoleInfoClick";
        level_btn.Data = log_info.RelatedUserID;
        level_btn.name = MessageDetailWindow.panelName;
        // RGB colour built from three hex bytes; its string form is appended after each inserted
        // dog description, with Color.white's string form placed before it.
        Color tempColor = new Color(0x5b / 255.0f, 0x23 / 255.0f, 0x19 / 255.0f);
        switch (log_info.LogContext)
        {
            case EnumGameLogContext.EGLC_MakeProposal:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Proposal,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_PassProposal:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_PassProposal,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_RejectProposal:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_RejectProposal,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_BeBreakMarriaged:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_BeBreakMarriaged,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_BreakMarriage:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_BreakMarriage,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_Copulation:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Copulation,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_BeCopulated:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_BeCopulated,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_TakeCared:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_TakeCared,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_Abortion:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_Abortion,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_MateAbortion:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_MateAbortion,
                    log_info.LogParam, false, false, false);
                break;
            case EnumGameLogContext.EGLC_BirthChild:
                // With exactly six '|' fields, the richer template is used and its {0} is filled
                // with the description of the dog whose config id is field 3. Any other field
                // count falls back to the plain template. Example: "a|b|c|12|d|e" looks up dog 12.
                string[] birthParts = log_info.LogParam.Split('|');
                if (birthParts.Length == 6)
                {
                    message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.BirthChildLogInfo,
                    log_info.LogParam, false, false, false);
                    // string.Format throws if the template output contains placeholders beyond {0}
                    // or stray braces, and int.Parse throws if field 3 is not an integer.
                    message_text.Text = string.Format(message_text.Text, Color.white + DogsInfoConfig.instance.GetDogInfo(int.Parse(birthParts[3])).Describe + tempColor);
                }
                else
                {
                    message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_BirthChild,
                    log_info.LogParam, false, false, false);
                }                
                break;
            case EnumGameLogContext.EGLC_MateBirthChild:
                string[] mateBirthParts = log_info.LogParam.Split('|');
                // Same as the birth case, but the richer form needs seven fields and takes the dog
                // id from field 4.
                if (mateBirthParts.Length == 7)
                {
                    message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MateBirthChildInfo,
                    log_info.LogParam, false, false, false);
                    message_text.Text = string.Format(message_text.Text, Color.white + DogsInfoConfig.instance.GetDogInfo(int.Parse(mateBirthParts[4])).Describe + tempColor);
                }
                else
                {
                    message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.MESSAGE_MateBirthChild,
                    log_info.LogParam, false, false, false);
                }    
                break;
            case EnumGameLogContext.EGLC_TakeInBabyDog:
                // There is no field-count check here: LogParam must have at least three
                // '|'-separated fields, since field 2 is parsed as the dog id.
                string[] takeInParts = log_info.LogParam.Split('|');
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_TakeDog,
                    log_info.LogParam, false, false, false);
                message_text.Text = string.Format(message_text.Text, Color.white + DogsInfoConfig.instance.GetDogInfo(int.Parse(takeInParts[2])).Describe + tempColor);
                break;
            case EnumGameLogContext.EGLC_ExchangeBabyDog:
                // The template is given the related player's name, while the dog id still comes
                // from field 2 of LogParam.
                string[] exchangeParts = log_info.LogParam.Split('|');
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_ExchangeDog,
                    log_info.RelatedRoleName, false, false, false);
                message_text.Text = string.Format(message_text.Text, Color.white + DogsInfoConfig.instance.GetDogInfo(int.Parse(exchangeParts[2])).Describe + tempColor);
                break;
            case EnumGameLogContext.EGLC_ExchangeDogSoul:
                message_text.Text = DataAnalysis.GetMessageText(DogsGameDefines.Message_ExchangeDogSoul,
                    log_info.RelatedRoleName, false, false, false);
                break;
            case EnumGameLogContext.EGLC_TakeInDogSoul:
                // No template call is made; the fixed text is prefixed with tempColor's string
                // form.
                message_text.Text = tempColor + DogsGameDefines.Event_Mate_TakeInDogSoul;
                break;

        }
        return item;
    }

    /// <summary>
    /// 享受当同意申请时所调用的函数
    /// </summary>
    /// <param name="button"></param>
    public void AgreeProposalRequest(UIButton button)
    {
        // The dialog is closed before parsing, so it closes even if parsing or the send throws.
        // Fields are passed in the order 0, 2, 1; when CommentMsg holds exactly one '|', field 2
        // is RelatedUserID. Example: data "7|9|42" sends 7, 42, 9 with the agree flag.
        UIL2TypeWindow.instance.L2WindowClose();
        string[] parts = button.data.ToString().Split('|');
        NetControl.instance.netbase.AuditMakeProposal(int.Parse(parts[0]), int.Parse(parts[2]), int.Parse(parts[1]), (int)EnumMarriageAuditFlag.EMAF_Agree);
    }

    /// <summary>
    /// 当不同意申请时的函数
    /// </summary>
    /// <param name="button"></param>
    public void RefuseProposalRequest(UIButton button)
    {
        // Same as AgreeProposalRequest except that it sends the refuse flag.
        UIL2TypeWindow.instance.L2WindowClose();
        string[] parts = button.data.ToString().Split('|');
        NetControl.instance.netbase.AuditMakeProposal(int.Parse(parts[0]), int.Parse(parts[2]), int.Parse(parts[1]), (int)EnumMarriageAuditFlag.EMAF_NoAgree);
    }

    /// <summary>
    /// Scroll-driven loader. It does nothing until the list holds MESSAGE_LOAD_COUNT rows. After
    /// that, once the scroll test passes, it appends another local chunk for the active tab and
    /// asks the server for more of the matching log type.
    /// </summary>
    void DynamicLoadMessageItem()
    {
        if (MessageScrollList.Count < DogsGameDefines.MESSAGE_LOAD_COUNT)
            return;
        // The test passes when Count × (1 − ScrollPosition) is under 6. Example: 30 rows at 0.85
        // gives 4.5 and loads; 30 rows at 0.7 gives 9 and returns.
        bool nearBottom = MessageScrollList.Count * (1 - MessageScrollList.ScrollPosition) < 6 ? true : false;

        if (!nearBottom)
           return;
        switch (message_state)
        {
            case MESSAGE_STATE.Message:
                CreateMessageFunction();
                if (nearBottom)
                    ClientMessageManager.instance.MessageApplyToServer(EnumGameLogType.EGLT_CommentMe);
                break;
            case MESSAGE_STATE.Event:
                // Paged tabs stop appending after three chunks; later entries are reached through
                // the next button, but the server request still goes out.
                if (addevent_page_count < 3 && event_index <= ClientMessageManager.instance.Event_Message.max_id)
                {
                    CreateEventFunction(10);
                }
                if (nearBottom)
                    ClientMessageManager.instance.MessageApplyToServer(EnumGameLogType.EGLT_Event);
                break;
            case MESSAGE_STATE.Record:
                CreateRecordFunction();
                if (nearBottom)
                    ClientMessageManager.instance.MessageApplyToServer(EnumGameLogType.EGLT_SelfRec);
                break;
            case MESSAGE_STATE.Consume:
                if (addconsume_page_count < 3 && consume_index <= ClientMessageManager.instance.Consume_Message.max_id)
                    CreateConsumeFunction(10);
                if (nearBottom)
                    ClientMessageManager.instance.MessageApplyToServer(EnumGameLogType.EGLT_Expense);
                break;
            case MESSAGE_STATE.Mate:
                if (addmate_page_count < 3 && mate_index <= ClientMessageManager.instance.Mate_Message.max_id)
                    CreateMateFunction(10);
                if (nearBottom)
                    ClientMessageManager.instance.MessageApplyToServer(EnumGameLogType.EGLT_RelationShip);
                break;
            case MESSAGE_STATE.Steal:
                if (addsteal_page_count < 3 && stole_index <= ClientMessageManager.instance.Steal_Message.max_id)
                    CreateStealFunction(10);
                if (nearBottom)
                    ClientMessageManager.instance.MessageApplyToServer(EnumGameLogType.EGLT_Event);
                break;
        }
    }


    /// <summary>
    /// Stripes a row by id parity. An even id switches a toggle still in state 0 to its other
    /// state, while an odd id leaves it as built. The toggle is then disabled as a control.
    /// Example: id 4 flips to state 1 and id 5 stays at 0; an even id already in state 1 is left
    /// alone.
    /// </summary>
    void SetMoverBGColorHelper(GameObject parent, string name, int index)
    {
        UIStateToggleBtn toggle_button = HelperTool.FindChildGameObject(parent, name).GetComponent<UIStateToggleBtn>();
        if (index % 2 == 0 && toggle_button.StateNum == 0)
        {
            toggle_button.ToggleState();
        }
        toggle_button.controlIsEnabled = false;
    }
    /// <summary>
    /// Flag-driven variant: false toggles once regardless of the current state, and true leaves it
    /// unchanged. Either way the control is disabled.
    /// </summary>
    void SetMoverBGColorHelper(GameObject parent, string name, bool color)
    {
        UIStateToggleBtn toggle_button = HelperTool.FindChildGameObject(parent, name).GetComponent<UIStateToggleBtn>();
        if (!color)
        {
            toggle_button.ToggleState();
        }
        toggle_button.controlIsEnabled = false;
    }


    /// <summary>
    /// The confirm callback takes no arguments, so the three ids are stored in fields first. A
    /// second call before the user confirms overwrites them, and confirming then uses the latest
    /// ids. Only a confirm handler is attached, so cancelling sends nothing.
    /// </summary>
    public void GetCostDiamondDogIteractPara(int myuserdogid, int visiteduserid, int visiteduserdogid, string note)
    {
        note_dogid = myuserdogid;
        note_visiteusrid = visiteduserid;
        note_visitedogid = visiteduserdogid;

        UINoteWindow noteWindow = new UINoteWindow();
        noteWindow.note1 = note;
        noteWindow.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
        noteWindow.UINoteWindowComFirmDele += CostDiamondToEnergyAction_DogInteract;

        UINoteWindow.instance.AddOneShowToNoteList(noteWindow);
    }

    /// <summary>
    /// Sends the dog interaction with the cost-diamond type, using the ids stored by
    /// GetCostDiamondDogIteractPara.
    /// </summary>
    void CostDiamondToEnergyAction_DogInteract()
    {
        NetControl.instance.netbase.DogInteractive(note_dogid, note_visiteusrid, note_visitedogid,
            (int)EnumFreeDogInteractType.EFDIT_CostDiamond);
    }

    /// <summary>
    /// Shows the diamond-cost explore prompt.
    /// </summary>
    public void GetCostDiamondLbsAddrExplorePara(int lbsAddrID, int userdogid, string note)
    {
        CheckEnergyFailShow_LbsAddrExplore(note);
    }



    /// <summary>
    /// The "xx" in the first note is replaced with the required diamond count; a count of 10 turns
    /// "…xx…" into "…10…". Confirm checks the bag before exploring, and cancel only sets
    /// mIsIntheDiscover to true.
    /// </summary>
    void CheckEnergyFailShow_LbsAddrExplore(string note)
    {
        UINoteWindow have_useup_energy = new UINoteWindow();
        have_useup_energy.note1 = DogsGameDefines.DISCOVER_TAKE_MONEY_1.Replace("xx", DogsGameDefines.Discorver_Need_Diamond_Num.ToString());
        have_useup_energy.note2 = DogsGameDefines.DISCOVER_TAKE_MONEY_2;
        have_useup_energy.UINoteWindowComFirmDele += CostDiamondToEnergyAction_LbsAddrExplore;
        have_useup_energy.UINoteWindowCancelDele += CancelCostDiamondToEnergyAction_LbsAddrExplore;
        have_useup_energy.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
        UINoteWindow.instance.AddOneShowToNoteList(have_useup_energy);
    }

    /// <summary>
    /// Reads the bag entry whose GoodsID is 99007. If none matches the count stays 0, and if
    /// several match the last one's Num is used. Too few shows the not-enough-jewel error and sets
    /// mIsIntheDiscover to true, as cancelling does. Enough sets useMoneyDiscover before calling
    /// DiscoverWinBonus, so the flag is already set while that runs.
    /// </summary>
    void CostDiamondToEnergyAction_LbsAddrExplore()
    {
        int hadnum = 0;
        foreach (PtCntUserGoodsInfo info in GameData.instance.RoleInfo.GoodsBag)
        {
            switch (info.GoodsID)
            {
                case 99007:
                    hadnum = info.Num;
                    break;
            }
        }
        if (hadnum < DogsGameDefines.Discorver_Need_Diamond_Num)
        {
            ExceptionWindowShow(DogsGameDefines.HAVENOT_ENOUGH_JEWEL, true);
            mIsIntheDiscover = true;
        }
        else
        {
            useMoneyDiscover = true;
            UIHouse.instance.DiscoverWinBonus();
        }
    }

    void CancelCostDiamondToEnergyAction_LbsAddrExplore()
    {
        mIsIntheDiscover = true;
    }

    /// <summary>
    /// Queues a two-button note; only the confirm button has a handler.
    /// </summary>
    public void TrumpetNumEmpty()
    {
        UINoteWindow Trunpet_Run_Out = new UINoteWindow();
        Trunpet_Run_Out.note1 = DogsGameDefines.Trunpet_Run_Out_Note;
        Trunpet_Run_Out.UINoteWindowComFirmDele += CostDiamondToEnergyAction_TrumpetNumEmpty;
        Trunpet_Run_Out.uinote_style = UINoteWindow.UINoteStyle.Two_Button;
        UINoteWindow.instance.AddOneShowToNoteList(Trunpet_Run_Out);
    }

    /// <summary>
    /// Confirm handler: closes the L2 window, returns the map toggle to state 0 if it is in state
    /// 1, and runs Map_Care_Function. It then sets shopother_rb to false and back to true, so the
    /// final assignment is a change to true even when the value was already true.
    /// </summary>
    void CostDiamondToEnergyAction_TrumpetNumEmpty()
    {
        UIL2TypeWindow.instance.L2WindowClose();
        if (map_btn.StateNum == 1)
        {
            map_btn.ToggleState();
        }

        Map_Care_Function();
        shopother_rb.Value = false;
        shopother_rb.Value = true;
    }

    /// <summary>
    /// Confirm handler that restarts the game through newGameMain's log-out path.
    /// </summary>
    void CostDiamondToEnergyAction_LogOutFunctionComfirm()
    {
        newGameMain.instance.GameReStartForLOG_OUT();
    }
}
