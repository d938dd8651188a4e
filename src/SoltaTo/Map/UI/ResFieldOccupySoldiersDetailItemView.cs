/*
 * Row view for one troop type in the resource field occupation list, showing its icon, level, name
 * and count. Init runs only while isInit is false: it builds Trans if none exists, registers the
 * child paths, finds the drag component on the info button and disables that button. Reset clears
 * the flag and re-enables the button, so a row that is reused runs Init again.
 */
using UnityEngine;

namespace SoltaTo.Map.UI
{
    /// <summary>
    ///  矿点占领界面的部队条目信息
    /// </summary>
    public class ResFieldOccupySoldiersDetailItemView : UIBase
    {
        /// <summary>
        /// 等级图标
        /// </summary>
        public const string SpriteLv = "SpriteLv";

        /// <summary>
        /// 兵种图标
        /// </summary>
        public const string SpriteIcon = "SpriteIcon";

        /// <summary>
        /// 兵种数量
        /// </summary>
        public const string LabelNum = "LabelNum";

        /// <summary>
        /// 兵种名称
        /// </summary>
        public const string LabelName = "LabelName";

        /// <summary>
        /// 查看兵种详细信息按钮
        /// </summary>
        public const string BtnInfo = "BtnInfo";

        private UIDragScrollView daDragScrollView;

        private bool isInit = false;

        protected override void OnInit()
        {
            Init();
        }

        public void Init()
        {
            if (isInit == false)
            {
                // Builds a container on this transform when none has been set up yet.
                if (Trans == null)
                {
                    Trans = new UITransContainer(this.transform);
                }

                Trans.Init(
                    SpriteLv,
                    SpriteIcon,
                    LabelNum,
                    LabelName,
                    BtnInfo
                    );

                InitEvent();

                daDragScrollView = Trans[BtnInfo].GetComponent<UIDragScrollView>();

                Trans[BtnInfo].button.enabled = false;

                isInit = true;
            }
        }

        private void InitEvent()
        {
        }
        public void SetDragScrollView(UIScrollView scrollview)
        {
            // Does nothing if the info button has no UIDragScrollView. Otherwise it enables that
            // component and points it at the list's scroll view, so dragging over the row scrolls
            // the list.
            if (daDragScrollView)
            {
                daDragScrollView.enabled = true;
                daDragScrollView.scrollView = scrollview;
            }
        }

        public void UpdateSoldiersDetailInfo(MarchSoliderInfoVO vo)
        {
            if (vo == null)
            {
                return;
            }

            // A missing icon name is logged and the previous sprite is kept; the text fields are
            // still updated.
            if (vo.IconName != null)
            {
                Trans[SpriteIcon].spriteName = vo.IconName;
            }
            else
            {
                Debuger.LogError(" vo.IconName 为空");
            }
            Trans[SpriteLv].text = vo.Lv.ToString();
            Trans[LabelName].text = vo.Name;
            Trans[LabelNum].text = vo.TotolNum.ToString();
        }

        /// <summary>
        ///  此控件最终为重复使用的内容条目
        /// </summary>
        public void Reset()
        {
            Trans[BtnInfo].button.enabled = true;
            isInit = false;
        }
    }
}
