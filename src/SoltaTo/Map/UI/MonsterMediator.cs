using PureMVC.Interfaces;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// Connects the monster window to the notification system. "ShowMonsterWindow" pushes the
    /// window once, wires its button events and fills it from a MonsterEntityVO, and
    /// "HideMonsterWindow" pops it. The window only broadcasts button keys, which this mediator
    /// turns into notifications for marching, map marks, position sharing and world search. posData
    /// keeps the tile of the last shown monster for the mark and share notifications. When the
    /// window broadcasts PreClose, the listeners are removed and View is cleared, so the next show
    /// pushes a fresh window.
    /// </summary>
    public class MonsterMediator : BaseMediator<MonsterMediator, MonsterWindow>
    {
        public MonsterMediator() : base(null)
        { }

        /// <summary>
        /// Holds the tile coordinates of the last monster shown. HandleShowMonsterWindow writes it,
        /// and it is sent as the body of the mark and share notifications.
        /// </summary>
        Vector2 posData = Vector2.zero;

        /// <summary>
        /// Subscribes the handlers to the window's broadcast keys. Call it once for each pushed
        /// window and pair it with RemoveEvent in OnPreClose.
        /// </summary>
        private void AddEvent()
        {
            if (View)
            {
                View.AddListener(MonsterWindow.attackBtn, ButtonAttack);
                View.AddListener(MonsterWindow.spyBtn, ButtonDetect);
                View.AddListener(PreClose, OnPreClose);
                View.AddListener(MonsterWindow.markBtn, OnMark);
                View.AddListener(MonsterWindow.shareBtn, OnShare);
                View.AddListener(MonsterWindow.msg_search, OnSearchBtnClick);
            }
        }

        /// <summary>
        /// Runs when the window broadcasts PreClose. Clearing View makes the next show push a new
        /// window instead of reusing the closing one.
        /// </summary>
        private void OnPreClose()
        {
            RemoveEvent();
            View = null;
        }

        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener(MonsterWindow.attackBtn, ButtonAttack);
                View.RemoveListener(MonsterWindow.spyBtn, ButtonDetect);
                View.RemoveListener(PreClose, OnPreClose);
                View.RemoveListener(MonsterWindow.markBtn, OnMark);
                View.RemoveListener(MonsterWindow.shareBtn, OnShare);
                View.RemoveListener(MonsterWindow.msg_search, OnSearchBtnClick);
            }
        }

        public override System.Collections.Generic.IList<string> ListNotificationInterests()
        {
            var arr = new System.Collections.Generic.List<string>();
            arr.Add("ShowMonsterWindow");
            arr.Add("HideMonsterWindow");
            return arr;
        }

        /// <summary>
        /// The show notification carries a MonsterEntityVO, and the hide notification carries no
        /// body.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowMonsterWindow":
                    notification.Receive<MonsterEntityVO>(HandleShowMonsterWindow);
                    break;

                case "HideMonsterWindow":
                    notification.Receive(HandleHideMonsterWindow);
                    break;
                default:
                    break;
            }
        }

        private void HandleShowMonsterWindow(MonsterEntityVO vo)
        {
            if (vo == null)
            {
                Debuger.LogError("怪物数据丢失");
                return;
            }

            // Pushes and wires the window only when none is open. A repeated show reuses the open
            // window and only refreshes its content.
            if (View == null)
            {
                View = UIMgr.Instance.PushUI<MonsterWindow>("Prefabs/UI/Panel/WorldMap/Monster Panel", UIMgr.Layer.UI);
                AddEvent();
            }

            // A monster type with no drop list stops here after the window has been pushed, so
            // neither posData nor the window content is updated.
            var arr = vo.MonsterType.ViewDrop;
            if (arr == null)
            {
                Debuger.LogError(string.Format("配置表中{0} 的 怪物掉落物品信息配置错误", vo.ConfigID));
                return;
            }

            posData.x = vo.TilePosition.x;
            posData.y = vo.TilePosition.y;

            // The refresh order is monster info first, then the drop grid, then the button state
            // from the level check.
            if (View)
            {
                View.UpdateMonsterInfo(vo);
                View.InitDropItemsShow(arr);
                View.RefreshBtn(vo.ConfigID);
            }
        }

        private void HandleHideMonsterWindow()
        {
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
        }

        /// <summary>
        /// 按下攻击按钮
        /// </summary>
        private void ButtonAttack()
        {
            // The march window is opened with MarchWindowType.None as its only body, and no
            // monster data goes with it.
            if (View)
                AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.None);
        }

        /// <summary>
        /// 按下侦察按钮
        /// </summary>
        private void ButtonDetect()
        {
            if (View)
            {
            }
        }

        /// <summary>
        /// 添加地点标签
        /// </summary>
        private void OnMark()
        {
            // Sends the coordinates stored by the last show, not coordinates read back from the
            // window.
            AppFacade.Instance.SendNotification("OpenMapMarkPopupWindow", posData);
        }

        /// <summary>
        /// 分享位置
        /// </summary>
        private void OnShare()
        {
            AppFacade.Instance.SendNotification("SharePos", posData);
        }

        /// <summary>
        /// 搜索按钮
        /// </summary>
        private void OnSearchBtnClick()
        {
            // The monster window is popped first, and then the search options window is requested.
            if (View)
            {
                UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
            }

            AppFacade.Instance.SendNotification("OpenSearchWorldOptionsWindow");
        }
    }
}
