/*
 * Finds its text and button children by path the first time it starts and fills in their fixed
 * texts. When the button is clicked, the handler sends the typed code straight to the network
 * layer. It does not queue the call through MyRequestChecker and does not read a reply.
 */
using UnityEngine;
using protocol;
/// <summary>
/// Redeem-code entry screen; the button calls ExchangeBriritixCardAward by name.
/// </summary>
public class UIExchangeDogDetailContent : BaseUIContent
{
    SpriteText _ExChangeCodeNoteTxt = null;


    SpriteText _ExChangeTxtContex = null;
    UIButton _ExchangeDogConfigBtn = null;//兑换按钮
    UITextField _ExchangeCodeTextField = null;//输入的兑换码

    protected override void Start()
    {
        // Init runs only while IsStart is false, so the lookups and button wiring happen once.
        if (!IsStart)
        {
            Init();
            base.Start();
        }
    }
    private void Init()
    {
        _ExChangeCodeNoteTxt = HelperTool.GetOrAddComponent<SpriteText>(this.transform.Find("ExChangeCodeNoteTxt").gameObject);
        // The paths are relative to this object. If a child is missing, Find returns null and
        // reading .gameObject throws.
        _ExChangeTxtContex = HelperTool.GetOrAddComponent<SpriteText>(this.transform.Find("SeachIdText/ExchangeCodeTextField/ExChangeTxtContex").gameObject);
        _ExchangeDogConfigBtn = HelperTool.GetOrAddComponent<UIButton>(this.transform.Find("SeachIdText/ExchangeDogConfigBtn").gameObject);
        _ExchangeCodeTextField = HelperTool.GetOrAddComponent<UITextField>(this.transform.Find("SeachIdText/ExchangeCodeTextField").gameObject);

        _ExChangeCodeNoteTxt.Text = DogsGameDefines.Activity_Member_ExchangeDogDetail_Note;

         _ExChangeTxtContex.Text = DogsGameDefines.EXCHANGEDOGCODE;
        _ExchangeDogConfigBtn.Text =  DogsGameDefines.EXCHANGEDOG;
        _ExchangeDogConfigBtn.scriptWithMethodToInvoke = this;
        _ExchangeDogConfigBtn.methodToInvoke = "ExchangeBriritixCardAward";




    }

    public override void Show(object mood)
    {
        base.Show(mood);
    }


    public void ExchangeBriritixCardAward(UIButton btn)
    {
        // The text field is read at click time and sent as typed, with no length check.
        string exchangeCode = _ExchangeCodeTextField.Text;
        NetControl.instance.netbase.ExchangeBriritixCardAward(exchangeCode);

    }
}
