/*
 * Popup view for recalling a march. It binds its child widgets by path, forwards button clicks to
 * the mediator as broadcast events, and fills itself from a MarchRecallBuyData. When the player
 * owns the item only the use button shows. Otherwise the buy button, a no-item tip and the gold
 * price show. The buy button is disabled and the price turns red unless gold exceeds the price.
 * Tapping the blurred background sends the hide notification rather than closing directly.
 */
using SoltaTo.Entity;
using SoltaTo.PB.Table;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MarchRecallBuyWindow : UIPopup
    {
        const string TextureBlur = "TextureBlur";
        const string SpriteItemIcon = "SpriteItemIcon";
        const string LabelNum = "SpriteItemIcon/LabelNum";
        const string LabelName = "SpriteItemIcon/LabelName";
        const string LabelDescribe = "SpriteItemIcon/LabelDescribe";
        const string LabelTips = "LabelTips";
        //buy
        public const string SpriteButtonBuy = "SpriteButtonBuy";
        const string LabelBuy = "SpriteButtonBuy/LabelBuy";
        const string SpritePropIcon = "SpriteButtonBuy/SpritePropIcon";
        const string LabelPropNum = "SpriteButtonBuy/SpritePropIcon/LabelPropNum";
        //Use
        public const string SpriteButtonUse = "SpriteButtonUse";
        const string LabelUse = "SpriteButtonUse/LabelUse";

        const string LabelPopUpTitle = "PopUpFrame/PopUpTop/LabelPopUpTitle";
        static EventDelegate.Callback aft;
        protected override void OnInit()
        {
            // Binds the child paths this window later reads through Trans.
            Trans.Init(TextureBlur, SpriteItemIcon, LabelNum, LabelName, LabelDescribe, LabelTips, SpriteButtonBuy, SpritePropIcon, LabelPropNum, SpriteButtonUse, LabelUse, LabelPopUpTitle);
            InitEvent();
        }
        private void InitEvent()
        {
            Trans[SpriteButtonBuy].onClick = () => { Broadcast(SpriteButtonBuy); };
            Trans[SpriteButtonUse].onClick = () => { Broadcast(SpriteButtonUse); };
            // Routed through the notification so the mediator's hide handler pops the panel.
            Trans[TextureBlur].onClick = () => { AppFacade.Instance.SendNotification("HideRecallWindow"); };
        }
        public void UpdateRecallItemInfo(MarchRecallBuyData data)
        {
            Trans[LabelPopUpTitle].text = UIUtil.XLAT(data.ItemRow.Name);
            Trans[LabelName].text = UIUtil.XLAT(data.ItemRow.Name);
            Trans[LabelDescribe].text = UIUtil.XLAT(data.ItemRow.Txt);
            // The owned count comes straight from server data. This value alone decides which
            // button is shown.
            int num = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(data.ItemId);
            Trans[LabelNum].text = string.Format(UIUtil.XLAT("Own") + ":{0}", num);
            if (num > 0)
            {
                Trans[SpriteButtonBuy].activeSelf = false;
                Trans[SpriteButtonUse].activeSelf = true;
                Trans[LabelTips].activeSelf = false;
            }
            else
            {
                Trans[SpriteButtonUse].activeSelf = false;
                Trans[SpriteButtonBuy].activeSelf = true;
                Trans[LabelTips].activeSelf = true;
                Trans[LabelTips].text = UIUtil.XLAT("NoRecallItem");
                int buyGold = data.ItemBuyGold;
                int goldCount = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
                // Strict comparison: with price 100 and 100 gold, the button is disabled and the
                // price shows red.
                if (buyGold < goldCount)
                {
                    Trans[LabelPropNum].label.color = Color.white;
                    Trans[SpriteButtonBuy].boxcollider.enabled = true;
                    Trans[SpriteButtonBuy].button.state = UIButtonColor.State.Normal;
                }
                else
                {
                    Trans[LabelPropNum].label.color = Color.red;
                    Trans[SpriteButtonBuy].boxcollider.enabled = false;
                    Trans[SpriteButtonBuy].button.state = UIButtonColor.State.Disabled;
                }
                Trans[LabelPropNum].text = buyGold.ToString();
            }
        }
        public override void OnPreClose()
        {
            // The mediator's PreClose handler unsubscribes and forgets this view.
            Broadcast(PreClose);
        }
    }
}
