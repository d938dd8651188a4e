/*
 * List item for the current lion in the march window, showing its name, level, power and portrait.
 * A toggle on the item decides whether the lion joins the march. The toggle state is written to
 * MapMarchDataCenter.IsSelectLion at init and on every change, which is what CurrentLionId reads.
 * On each change the state is also passed to the OnChecked callback.
 */
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    public class MarchLionInfoItemView : UIBase, IPoolRelease
    {
        private const string MarchCheck = "MarchCheck";
        private const string LabelMarchCheck = "MarchCheck/LabelMarchCheck";
        private const string name_lbl = "nameLbl";
        private const string desc_lbl = "descLbl";
        private const string detail_btn = "detailBtn";
        private const string lion_spr = "frameSpr/lionSpr";
        private bool isSelectedToBattle;
        public System.Action<bool> OnChecked;
        protected override void OnInit()
        {
            Trans.Init(new string[] {name_lbl,desc_lbl,detail_btn,lion_spr,MarchCheck,LabelMarchCheck });
            InitEvent();
            // The initial toggle value is pushed to the data center here, so IsSelectLion matches
            // the item before the player touches the toggle.
            isSelectedToBattle = Trans[MarchCheck].toggle.value;
            Singleton<MapMarchDataCenter>.Instance.IsSelectLion = isSelectedToBattle;
        }

        private void InitEvent()
        {
            Trans[MarchCheck].toggleOnChange = OnToggleChanged;
        }

        private void OnToggleChanged()
        {
            isSelectedToBattle = Trans[MarchCheck].toggle.value;
            Singleton<MapMarchDataCenter>.Instance.IsSelectLion = isSelectedToBattle;
            // OnChecked may be unset; the data center has already been updated either way.
            if (OnChecked != null)
            {
                OnChecked(isSelectedToBattle);
            }
        }

        public void InitLionInfo()
        {
            LionData lionData = LionDataCenter.Instance.GetCurLion();
            UpdateLionInfo(lionData);
        }

        /// <summary>
        /// 更新狮子信息（狮子信息更新时调用）
        /// </summary>
        /// <param name="data"></param>
        public void UpdateLionInfo(LionData data)
        {
            Trans[name_lbl].text = data.name + "(" + UIUtil.XLAT("Grade") + ":" + data.level.ToString() + ")";
            Trans[desc_lbl].text = UIUtil.XLAT("LionPower") + ":" + DataUtil.NumberFormat(data.Power);
            RefreshLionSpr(data);
        }

        /// <summary>
        /// 根据实时计算出来的邪恶值刷新狮子像
        /// </summary>
        /// <param name="data"></param>
        private void RefreshLionSpr(LionData data)
        {
            // The portrait follows the character type calculated from the lion's evil value. If
            // none is found, the error is logged and the previous sprite stays.
            LionCharacterPB lionCharacter = data.GetEvilTypeByCalc();
            if (lionCharacter == null)
            {
                Debuger.LogError("LionItem RefreshLionSpr() No Find Data!");
                return;
            }
            Trans[lion_spr].spriteName = lionCharacter.Icon;
        }

        public void ReleaseToPool()
        {
            // Dropping the callback on release keeps a pooled item from notifying its previous
            // owner when it is reused.
            OnChecked = null;
        }
    }
}
