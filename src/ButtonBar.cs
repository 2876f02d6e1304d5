/*
 * A pop-up bar of four buttons. Callers wire each button with SetButtonMethod_1 to _4, set the
 * parent, then set pos, which places the bar and shows it. A coroutine hides the bar after four
 * seconds, and setting Dis_Enalbe to true hides it at once. Hiding either destroys the bar or
 * parks it, inactive, under Hide_Parent.
 */
using UnityEngine;
using System.Collections;

public class ButtonBar : MonoBehaviour
    {
        public GameObject Hide_Parent;

        bool IsShow = false;
        Vector3 offset = new Vector3(0f , 260f , -50f);

        public bool Dis_Enalbe
        {
            // Setting false does nothing, and there is no getter.
            set { if (value) {HideButtonBar(); } }
        }

        public Transform loacl_parent_transfrom
        {
            set { gameObject.transform.parent = value; }
        }

        public Vector3 pos
        {
            set
            {
                // This is a local position relative to the current parent, so
                // loacl_parent_transfrom should be set first; pos (100,0,0) lands at
                // (100,260,-50).
                gameObject.transform.localPosition = value + offset;
                ShowButtonBar();
            }
        }

        public UIButton _1_Button;
        public UIButton _2_Button;
        public UIButton _3_Button;
        public UIButton _4_Button;

        public object Date;
        public bool IsHideMoodDestroy;

        public void SetButtonMethod_1(MonoBehaviour script, string method, string show)
        {
            _1_Button.Text = show;
            _1_Button.scriptWithMethodToInvoke = script;
            _1_Button.methodToInvoke = method;
        }
        public void SetButtonMethod_2(MonoBehaviour script, string method, string show)
        {
            _2_Button.Text = show;
            _2_Button.scriptWithMethodToInvoke = script;
            _2_Button.methodToInvoke = method;
        }
        public void SetButtonMethod_3(MonoBehaviour script, string method, string show)
        {
            _3_Button.Text = show;
            _3_Button.scriptWithMethodToInvoke = script;
            _3_Button.methodToInvoke = method;
        }
        public void SetButtonMethod_4(MonoBehaviour script, string method, string show)
        {
            _4_Button.Text = show;
            _4_Button.scriptWithMethodToInvoke = script;
            _4_Button.methodToInvoke = method;
        }

        public void SetButtonMethod_5(MonoBehaviour script, string method, string show)
        {

        }

        /// <summary>
        /// Puts all four buttons back to enabled, white and visible, whatever state an earlier show
        /// left them in.
        /// </summary>
        public void ResetButton()
        {
            _1_Button.controlIsEnabled = true;
            _1_Button.Color = Color.white;
            _1_Button.Hide(false);
            _2_Button.controlIsEnabled = true;
            _2_Button.Color = Color.white;
            _2_Button.Hide(false);
            _3_Button.controlIsEnabled = true;
            _3_Button.Color = Color.white;
            _3_Button.Hide(false);
            _4_Button.controlIsEnabled = true;
            _4_Button.Color = Color.white;
            _4_Button.Hide(false);
        }

        void HideButtonBar()
        {
            // Unity's overloaded equality reports a destroyed component as null, so a late call
            // after Destroy returns here.
            if(this == null)
                return;

            if (IsHideMoodDestroy)
            {
                IsShow = false;
                Destroy(this.gameObject);


            }
            else
            {
                IsShow = false;
                gameObject.transform.parent = Hide_Parent.transform;
                // The bar is moved far off-screen and deactivated instead of destroyed, so the
                // same bar can be shown again.
                gameObject.transform.localPosition = new Vector3(0, 1000, 0);
                gameObject.SetActive(false);
            }
        }

        void ShowButtonBar()
        {
            // A bar that is already showing has its pending timer stopped first, so each show
            // restarts the full four-second countdown.
            if (IsShow)
            {
                CanceLastShow();
            }
            IsShow = true;
            gameObject.SetActive(true);

            if (gameObject.activeSelf)
            {
                StartCoroutine("AutoHideBar");
            }
        }

        void CanceLastShow()
        {
            StopCoroutine("AutoHideBar");
        }
        IEnumerator AutoHideBar()
        {
            yield return new WaitForSeconds(4f);
            HideButtonBar();
        }

        void Start()
        {
            // Falls back to a scene object named "UI Container" when none was assigned.
            if(Hide_Parent == null)
                Hide_Parent = GameObject.Find("UI Container");
        }
}
