/*
 * Mediator that opens the recall window on "ShowRecallWindow", builds fresh recall data for it,
 * and sends the recall request when the player presses buy or use. Showing pushes the panel once
 * and wires the window's buy, use and PreClose events. PreClose unwires them and clears View, so
 * the next show pushes a new panel. The data object is rebuilt on every show, so item count and
 * price reflect the state at that moment.
 */
using System.Collections.Generic;
using SoltaTo.Entity;

namespace SoltaTo.Map.UI
{
    public class MarchRecallBuyMediator : BaseMediator<MarchRecallBuyMediator, MarchRecallBuyWindow>
    {
        /// <summary>
        /// Built in HandleShowRecallWindow and read by RecallMarch. It stays null until the window
        /// has been shown once, and RecallMarch does nothing while it is null.
        /// </summary>
        private MarchRecallBuyData data;
        public override IList<string> ListNotificationInterests()
        {
            List<string> noties = new List<string>();
            noties.Add("ShowRecallWindow");
            noties.Add("HideRecallWindow");
            return noties;
        }
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowRecallWindow":
                    notification.Receive(HandleShowRecallWindow);
                    break;
                case "HideRecallWindow":
                    notification.Receive(HandleHideRecallWindow);
                    break;
            }
        }
        private void AddEvent()
        {
            if (View)
            {
                View.AddListener("PreClose", OnPreClose);
                View.AddListener(MarchRecallBuyWindow.SpriteButtonBuy, OnClickSpriteButtonBuy);
                View.AddListener(MarchRecallBuyWindow.SpriteButtonUse, OnClickSpriteButtonUse);
            }
        }
        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener("PreClose", OnPreClose);
                View.RemoveListener(MarchRecallBuyWindow.SpriteButtonBuy, OnClickSpriteButtonBuy);
                View.RemoveListener(MarchRecallBuyWindow.SpriteButtonUse, OnClickSpriteButtonUse);
            }
        }
        private void OnPreClose()
        {
            RemoveEvent();
            // Clearing View makes the next show push and wire a new panel instead of reusing this
            // one.
            View = null;
        }
        private void OnClickSpriteButtonBuy()
        {
            RecallMarch();
        }
        /// <summary>
        /// Both buttons share RecallMarch. The branch taken depends on data.IsNeedBuy and the gold
        /// balance, not on which button was pressed.
        /// </summary>
        private void OnClickSpriteButtonUse()
        {
            RecallMarch();
        }
        private void RecallMarch()
        {
            var CurrentMarchRoot = Singleton<MapMarchMgr>.Instance.CurrentMarchRoot;
            if (CurrentMarchRoot)
            {
                int goldCount = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
                if (data != null)
                {
                    // Player has no item but more gold than the price. For example, with price
                    // 100, gold 250 and count 0, a confirm box appears and the request goes out
                    // only on OK.
                    if (data.ItemBuyGold < goldCount && data.IsNeedBuy)
                    {
                        Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText11"), MsgBoxType.MB_OkCancel).OnConfirm(() =>
                        {
                            // CurrentMarchRoot is read again when the player confirms, not taken
                            // from the value captured before the box opened.
                            BaseProxy<MarchProxy>.Instance.SendRecallReq(Singleton<MapMarchMgr>.Instance.CurrentMarchRoot.EntityVO.ServerID, data.ItemId);
                            HandleHideRecallWindow();
                        });
                    }
                    else if (data.IsNeedBuy && data.ItemBuyGold > goldCount)
                    {
                        // Not enough gold: only a notice box appears and no request is sent.
                        Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MsgBoxType.MB_OkCancel);
                    }
                    else
                    {
                        // When the player already holds the item, the request goes out at once
                        // with no prompt and the window closes.
                        BaseProxy<MarchProxy>.Instance.SendRecallReq(CurrentMarchRoot.EntityVO.ServerID, data.ItemId);
                        HandleHideRecallWindow();
                    }
                }
            }
        }
        private void HandleShowRecallWindow()
        {
            // Push and wire events only once. A repeated show while the panel is open just
            // refreshes its contents with new data.
            if (View == null)
            {
                View = Singleton<UIMgr>.Instance.PushUI<MarchRecallBuyWindow>("Prefabs/UI/Panel/WorldMap/MarchRecallBuy Panel", UIMgr.Layer.UI);
                AddEvent();
            }
            if (View)
            {
                data = new MarchRecallBuyData();
                View.UpdateRecallItemInfo(data);
            }
        }
        private void HandleHideRecallWindow()
        {
            if (View)
            {
                Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
            }
        }
    }
}
