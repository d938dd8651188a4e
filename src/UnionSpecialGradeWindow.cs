/*
 * Shows the screen for appointing or dismissing one alliance special grade, whose id comes from
 * UnionPermisssionDataCenter.SpecialGradeId. UpdateViewTitle picks the title for that grade. It
 * then sets the affirm button and the revocation flag by whether specialGradeDic already holds the
 * grade, and refreshes the member list. The affirm button does no work itself; it broadcasts
 * modification_special_grade for a listener to handle.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using SoltaTo.PB;
using System;
using SoltaTo.PB.Table;

public class UnionSpecialGradeWindow : UIFullScreen
    {
        private LoopTool SpecialGradeTool;
        const string affirmLbl = "bgTex/affirmBtn/affirmLbl";
        const string closeBtn = "bgTex/Top/CloseButton";
        const string NameLabel = "bgTex/Top/NameLabel";
        const string BackButton = "bgTex/Top/BackButton";
        const string affirmBtn ="bgTex/affirmBtn";
        const string specialGradeScrollView = "bgTex/outlineBorderSpr/scrollViewBg/scrollView";

        public const string modification_special_grade = "modification_special_grade";
        #region Mono

        protected override void OnInit()
        {
            Trans.Init(new string[]{affirmLbl,closeBtn,affirmBtn, BackButton,NameLabel});

            // The loop tool is found by its own path under the window transform rather than
            // through Trans.
            SpecialGradeTool = base.transform.Find("bgTex/scrollView/loopTool").GetComponent<LoopTool>();

            Trans[closeBtn].onClick = OnCloseBtnClick;
            Trans[BackButton].onClick = OnBackBtnClick;
            Trans[affirmBtn].onClick = OnBtnAffirm;
        }


        void Start()
        {
            UpdateViewTitle();
        }
        protected void OnBtnAffirm()
        {
            this.Broadcast(UnionSpecialGradeWindow.modification_special_grade);
        }
        public override void OnPreClose()
        {
            this.Broadcast(UIStringDefine.PreClose);
        }
        #endregion
        public void UpdateAffirmBtnName(string name)
        {
            Trans[affirmLbl].text = UIUtil.XLAT(name);
        }
        public void Refresh(int count)
        {
            // num is SpecialGradeDicCount() minus the dictionary's entry count; for example, 4 and
            // 4 give 0.
            int num = Singleton<UnionMemberDataCenter>.Instance.SpecialGradeDicCount() - Singleton<UnionMemberDataCenter>.Instance.specialGradeDic.Count;
            // When the counts match and the dictionary lacks the edited grade, the list is not
            // reinitialised and keeps its previous rows. Otherwise it is rebuilt with count rows.
            if (num == 0)
            {
                bool flog = Singleton<UnionMemberDataCenter>.Instance.specialGradeDic.ContainsKey(Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId);
                if (!flog)
                {
                    return;
                }
            }
            SpecialGradeTool.Init(count,null);

        }
        public void UpdateViewTitle() {
            // A grade id matching none of the four cases leaves the title unchanged.
            if (Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId == (int)ECustomerMember.mars)
            {
                SetTitleName(NameLabel, "AppointmentWarGod");
            }
            else if (Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId == (int)ECustomerMember.diplomatis)
            {
                SetTitleName(NameLabel, "AppointmentDiplomat");
            }
            else if (Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId == (int)ECustomerMember.tutor)
            {
                SetTitleName(NameLabel, "AppointmentTutor");
            }
            else if (Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId == (int)ECustomerMember.recruit)
            {
                SetTitleName(NameLabel, "AppointmentRecruitmentOfficer");
            }

            // IsRevocation is set here before Refresh rebuilds the list; UnionSpecialGradeItem
            // reads that flag when a row is initialised.
            UpdateBtn(Singleton<UnionMemberDataCenter>.Instance.specialGradeDic.ContainsKey(Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId));
            Refresh(Singleton<UnionMemberDataCenter>.Instance.SpecialGradeDicCount());

        }
        /// <summary>
        /// true means the grade is already held: flag 1 and a dismiss label. false means flag 2 and
        /// an appointment label.
        /// </summary>
        public void UpdateBtn(bool boo) {
            if (boo)
            {
                Singleton<UnionPermisssionDataCenter>.Instance.IsRevocation = 1;
                GrayOrHighlightBtn(false, UIUtil.XLAT("Dismissed"));
            }
            else
            {
                Singleton<UnionPermisssionDataCenter>.Instance.IsRevocation = 2;
                GrayOrHighlightBtn(true, UIUtil.XLAT("Appointment"));
            }
        }
        public void GrayOrHighlightBtn(bool boo, string str)
        {
            // boo goes to SetButtonGray unchanged; UpdateBtn passes false for dismiss and true for
            // appoint.
            UIUtil.SetButtonGray(Trans[affirmBtn],boo);
            Trans[affirmLbl].text = str;
        }

    }
