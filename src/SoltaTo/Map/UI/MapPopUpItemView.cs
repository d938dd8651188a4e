/*
 * Shows one entry of the map pop-up menu. UpdateMapPopUpItem fills the icon and the localized
 * label from a WorldButtonPB and keeps its ID. While the view is enabled, a click sends the
 * notification mapped to that ID and then hides the whole menu on the next frame.
 */
using UnityEngine;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
//地图上弹菜单 按键项
    public class MapPopUpItemView : UIBase
    {
        public const string Content = "Content";

        public const string Label = "Label";

        public int MenuFuncID { get; private set; }

        protected override void OnInit()
        {
            // Registers both child paths so that Trans[Content] and Trans[Label] can resolve them
            // later.
            Trans.Init(Content, Label);
        }

        protected override void OnEnable()
        {
            // The click handler is attached only while the item is enabled, and OnDisable removes
            // it again.
            Trans.Root.onClick = OnPopUpButtonClick;
        }

        protected override void OnDisable()
        {
            Trans.Root.onClick = null;
        }

        public void UpdateMapPopUpItem(WorldButtonPB button)
        {
            Trans[Content].spriteName = button.Icon;
            Trans[Label].text = LocalizationMgr.GetLanguage(button.Name);
            MenuFuncID = button.ID;
        }

        private void OnPopUpButtonClick()
        {
            Debuger.Log("OnPopUpButtonClick");
            if (MapNotifyPublic.FuncDic.ContainsKey(MenuFuncID))
            {
                Debuger.Log("OnPopUpButtonClick MenuFuncID="+ MenuFuncID);
                // IDs 1 and 3 send MarchWindowType.None as the notification body, and other mapped
                // IDs send none. An ID missing from FuncDic sends nothing, but the menu is still
                // hidden below.
                if (MenuFuncID == 1 || MenuFuncID == 3)
                {
                    AppFacade.Instance.SendNotification(MapNotifyPublic.FuncDic[MenuFuncID], MarchWindowType.None);
                }
                else
                {
                    AppFacade.Instance.SendNotification(MapNotifyPublic.FuncDic[MenuFuncID]);
                }

            }

            // Hiding is deferred to the next frame instead of running inside this click callback.
            TimeDataMgr.Instance.ExecuteForNextFrame(delegate ()
            {
                PopUpMenuMgr.Instance.HidePopUpMenu();
            });
        }
    }
}
