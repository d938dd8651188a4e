/*
 * Shows one soldier entry in a march detail list: avatar, level badge, name and count, all set
 * from a MarchSoliderInfoVO. A drag-scroll component on the background can be bound to a scroll
 * view or turned off by the caller.
 */
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MarchSoldiersDetailItemView : UIBase
    {
        public const string SpriteSoilderAvatar = "ButtonIcon";

        public const string SpritelLevel = "ButtonIcon/SpriteLvBg/SpriteLv";

        public const string LabelSoilderName = "LabelSoilderName";

        public const string LabelSoilderAmount = "LabelSoilderAmount";

        public const string SpriteBg = "SpriteBg";
        private UIDragScrollView daDragScrollView;

        protected override void OnInit()
        {
            Trans.Init(SpriteSoilderAvatar, SpritelLevel, LabelSoilderName,
                LabelSoilderAmount, SpriteBg);
            daDragScrollView = Trans[SpriteBg].GetComponent<UIDragScrollView>();

            InitEvent();
        }

        private void InitEvent()
        {

        }

        public void SetDragScrollView(UIScrollView scrollview)
        {
            // The Unity object test is false when the background has no UIDragScrollView, so both
            // methods then do nothing.
            if (daDragScrollView)
            {
                daDragScrollView.enabled = true;
                daDragScrollView.scrollView = scrollview;
            }
        }

        public void DisableDragScrollView()
        {
            if (daDragScrollView)
            {
                daDragScrollView.enabled = false;
            }
        }

        public void UpdateSoldiersDetailInfo(MarchSoliderInfoVO vo)
        {
            if (vo == null)
            {
                return;
            }
            Trans[SpriteSoilderAvatar].spriteName = vo.IconName;
            // The level sprite is named by the plain level number, e.g. Lv 3 selects sprite "3".
            Trans[SpritelLevel].spriteName = vo.Lv.ToString();
            Trans[LabelSoilderName].text = vo.Name;
            Trans[LabelSoilderAmount].text = vo.TotolNum.ToString();
        }
    }
}
