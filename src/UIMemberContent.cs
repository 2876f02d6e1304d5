/*
 * Member card panel with three list rows: a note, a take-in and give-to row with a countdown, and
 * an exchange row. Show asks the server for the card award info under a waiting overlay;
 * GetBriritixCardAwardInfoOK stores the taken flag and exchange code, then sets both button states
 * and the countdown. The countdown ticks once a second toward the next midnight of game time and
 * then asks for the info again. The stored code is read through GethgdtCardExchangeCode by the
 * give-dog detail panel via the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMemberContent : BaseUIContent
{
    private UIScrollList _UIMemberList;
    private UIListItemContainer _MemberNoteItem;
    private UIListItemContainer _UIMemberTakeAndGiveItem;
    private UIListItemContainer _UIMemberExchangeItem;

    private SpriteText _NoteText;
    private SpriteText _CountDownNote;
    private SpriteText _UITakeAndGiveNote;
    private SpriteText _UIExchangeNote;
    private UIButton _TakeInButton;
    private UIButton _GiveToButton;
    private UIButton _ExchangeButton;

    private UIStateToggleBtn _TakeInButtonState;
    private UIStateToggleBtn _GiveToButtonState;

    private BriritixCardAwardData CurrentBriritixCardInfo;

    private System.DateTime _now;
    private System.DateTime _tomorrow;

    private struct BriritixCardAwardData
    {
        /// <summary>
        /// 1 means taken; SwitchTakeInButtonState treats 0 and other values differently for the
        /// countdown. Before the first reply the flag is 0 and the code null.
        /// </summary>
        public byte briritixCardHasTaked;
        public string briritixCardExchangeCode;
    }

    /// <summary>
    /// Set in Awake, so it refers to the last panel awakened and is null before any has awoken.
    /// </summary>
    public static UIMemberContent instance;

    protected override void Awake()
    {
        base.Awake();

        instance = this;
    }

    protected override void Start()
    {
        if (!this.IsStart)
        {
            Init();
            base.Start();
        }
    }

    private void OnDisable()
    {
        // Stops the one-second countdown while the panel is disabled; only a later info reply can
        // start it again.
        CancelInvoke("ShowTimeLeft");
    }
    
    private void Init()
    {
        _UIMemberList = HelperTool.GetOrAddComponent<UIScrollList>(transform.Find("UIMember List").gameObject);
        _MemberNoteItem = HelperTool.GetOrAddComponent<UIListItemContainer>(transform.Find("MemberNoteItem").gameObject);
        _UIMemberTakeAndGiveItem = HelperTool.GetOrAddComponent<UIListItemContainer>(transform.Find("UIMemberTakeAndGiveItem").gameObject);
        _UIMemberExchangeItem = HelperTool.GetOrAddComponent<UIListItemContainer>(transform.Find("UIMemberExchangeItem").gameObject);
        _NoteText = HelperTool.GetOrAddComponent<SpriteText>(transform.Find("MemberNoteItem/NoteText").gameObject);
        _CountDownNote = HelperTool.GetOrAddComponent<SpriteText>(transform.Find("UIMemberTakeAndGiveItem/CountDownNote").gameObject);
        _UITakeAndGiveNote = HelperTool.GetOrAddComponent<SpriteText>(transform.Find("UIMemberTakeAndGiveItem/UITakeAndGiveNote").gameObject);
        _UIExchangeNote = HelperTool.GetOrAddComponent<SpriteText>(transform.Find("UIMemberExchangeItem/UIExchangeNote").gameObject);
        _TakeInButton = HelperTool.GetOrAddComponent<UIButton>(transform.Find("UIMemberTakeAndGiveItem/TakeInButton").gameObject);
        _GiveToButton = HelperTool.GetOrAddComponent<UIButton>(transform.Find("UIMemberTakeAndGiveItem/GiveToButton").gameObject);
        _ExchangeButton = HelperTool.GetOrAddComponent<UIButton>(transform.Find("UIMemberExchangeItem/ExchangeButton").gameObject);
        _TakeInButtonState = HelperTool.GetOrAddComponent<UIStateToggleBtn>(transform.Find("UIMemberTakeAndGiveItem/TakeInButton/TakeInButtonState").gameObject);
        _GiveToButtonState = HelperTool.GetOrAddComponent<UIStateToggleBtn>(transform.Find("UIMemberTakeAndGiveItem/GiveToButton/GiveToButtonState").gameObject);
        // The three rows are added once, from Init, which the IsStart guard keeps from running
        // twice.
        _UIMemberList.AddItem(_MemberNoteItem);
        _UIMemberList.AddItem(_UIMemberTakeAndGiveItem);
        _UIMemberList.AddItem(_UIMemberExchangeItem);

        _NoteText.Text = DogsGameDefines.Activity_Member_NoteText;
        _UITakeAndGiveNote.Text = DogsGameDefines.Activity_Member_TakeInNote;
        _UIExchangeNote.Text = DogsGameDefines.Activity_Member_ExchangeNote;

        _TakeInButton.Text = DogsGameDefines.Activity_Member_TakeInBtn;
        _GiveToButton.Text = DogsGameDefines.Activity_Member_GiveToBtn;
        _ExchangeButton.Text = DogsGameDefines.Activity_Member_ExchangeBtn;

        // Buttons call these handlers by method name, so renaming TakeInBriritixCard,
        // GiveToBriritixCard or ExchangeBriritixCard breaks them.
        _TakeInButton.scriptWithMethodToInvoke = this;
        _TakeInButton.methodToInvoke = "TakeInBriritixCard";

        _GiveToButton.scriptWithMethodToInvoke = this;
        _GiveToButton.methodToInvoke = "GiveToBriritixCard";

        _ExchangeButton.scriptWithMethodToInvoke = this;
        _ExchangeButton.methodToInvoke = "ExchangeBriritixCard";
    }

    public override void Show(object mood)
    {
        base.Show(mood);

        GetBriritixCardAwardInfo();
    }

    public void TakeInBriritixCard(UIButton btn)
    {
        // Local state is not changed here; the stored info is only set in
        // GetBriritixCardAwardInfoOK.
        NetControl.instance.netbase.TakeBriritixCardAward();
        UIHouse.instance.OPCloseConectingWaiting(true, true);
    }

    public void GiveToBriritixCard(UIButton btn)
    {
        // Only flag 1 opens the give-dog detail window, whose Show reads the exchange code stored
        // here.
        if (CurrentBriritixCardInfo.briritixCardHasTaked == 1)
        {
            BaseUIContent.SelectOne(@"GiveDogDetail Window");
            UIL2TypeWindow.instance.ShowHideBackBtn(true);
        }
        else
        {
            MyExceptionManager.instance.ShowOneMessageToScreen(DogsGameDefines.CanNotSendToNote);
            return;
        }
    }

    public void ExchangeBriritixCard(UIButton btn)
    {
        BaseUIContent.SelectOne(@"ExchangeDogDetail Window");
        UIL2TypeWindow.instance.ShowHideBackBtn(true);
    }

    public void GetBriritixCardAwardInfoOK(byte briritixCardHasTaked, string briritixCardExchangeCode)
    {
        CurrentBriritixCardInfo.briritixCardExchangeCode = briritixCardExchangeCode;
        CurrentBriritixCardInfo.briritixCardHasTaked = briritixCardHasTaked;

        SwitchTakeInButtonState();
    }

    private void GetBriritixCardAwardInfo()
    {
        NetControl.instance.netbase.GetBriritixCardAwardInfo();
        UIHouse.instance.OPCloseConectingWaiting(true, true);
    }

    private void SwitchTakeInButtonState()
    {
        _now = DataAnalysis.GetGameTime();
        // Next midnight after the current game time, e.g. 15:30 gives 00:00 of the next day with
        // 8h30m left.
        _tomorrow = _now.AddDays(1).Date;
        // The label starts at a zero span and only changes if the countdown is started below.
        _CountDownNote.Text = DogsGameDefines.Activity_Member_CountDownNote + DataAnalysis.GetCountDownShowText(System.TimeSpan.Zero);

        if (CurrentBriritixCardInfo.briritixCardHasTaked != 1)
        {
            _TakeInButtonState.SetState(1);
            SwitchGiveToButtonState(1);
            // The countdown starts only when the flag is neither 1 nor 0; with 0 the label stays
            // at zero. A delay of 0 runs ShowTimeLeft at once and then every second.
            if (CurrentBriritixCardInfo.briritixCardHasTaked != 0)
            {
                InvokeRepeating("ShowTimeLeft", 0, 1);
            }
        }
        else
        {
            _TakeInButtonState.SetState(0);
            SwitchGiveToButtonState(0); 
        }
    }

    private void SwitchGiveToButtonState(int state)
    {
        // Out-of-range states are clamped, e.g. 2 becomes 1 and -1 becomes 0.
        state = Mathf.Clamp(state, 0, 1);
        _GiveToButtonState.SetState(state);
    }

    public string GethgdtCardExchangeCode
    {
        get
        {
            return CurrentBriritixCardInfo.briritixCardExchangeCode;
        }
    }

    private void ShowTimeLeft()
    {
        _now = DataAnalysis.GetGameTime();
        System.TimeSpan timeleft = _tomorrow - _now;

        _CountDownNote.Text = DogsGameDefines.Activity_Member_CountDownNote + DataAnalysis.GetCountDownShowText(timeleft);

        // Once past midnight the info is requested again, the negative span written above is
        // replaced by zero, and the repeat is stopped; the next reply decides whether it restarts.
        if (timeleft < System.TimeSpan.Zero)
        {
            GetBriritixCardAwardInfo();
            _CountDownNote.Text = DogsGameDefines.Activity_Member_CountDownNote + DataAnalysis.GetCountDownShowText(System.TimeSpan.Zero);
            CancelInvoke("ShowTimeLeft");
        }
    }
}
