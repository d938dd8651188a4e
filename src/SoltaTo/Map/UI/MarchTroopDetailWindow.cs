/*
 * Shows one player's march troops in a popup with a single detail item. Either a MarchRootVO or a
 * TroopsInfo feeds the same steps. First the shared lion attribute type is set, then the name and
 * total are written into the item and the troop dictionary is turned into a SoldierInfo list for
 * it. Last, the table is laid out again and the scroll view is reset, while the title is localized
 * once on init.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MarchTroopDetailWindow : UIPopup
    {
        private const string titleLbl = "bgSpr/titleLbl";

        private const string scrollView = "bgSpr/scrollViewBg/scrollView";

        private const string table = "bgSpr/scrollViewBg/scrollView/table";

        private const string itemPrefab = "bgSpr/scrollViewBg/scrollView/table/item";

        private MarchTroopDetailItem itemCmp;

        protected override void OnInit()
        {
            Trans.Init(titleLbl, scrollView, table, itemPrefab);
            itemCmp = Trans[itemPrefab].GetComponent<MarchTroopDetailItem>();
            // The one item under the table is the only entry used, so it is made visible here.
            Trans[itemPrefab].activeSelf = true;
            Trans[titleLbl].text = UIUtil.XLAT("TroopDetails", true, true);
        }

        public void InitView(MarchRootVO vo)
        {
            // This runs before the item update, so any drawing that update triggers sees the mode
            // set here.
            EnsureLionAttrType(vo.ActionType);
            UpdateUserName(GetName(vo));
            UpdateSoldierAmount(GetTotalAmount(vo));
            UpdateSoldiersDetailInfo(vo.LionPetInfo, vo.TroopsData.TroopDic, vo.PlayerInfo.id);
            
            // Repositioning after the item's data update lets the table use the item's resized
            // wrapper; the scroll view then returns to its start.
            Trans[table].table.Reposition();
            Trans[scrollView].scrollView.ResetPosition();
        }

        private void EnsureLionAttrType(MarchActionType actionType)
        {
            // Collection marches use the Resource mode; every other action type, and every
            // TroopsInfo view, uses Battle.
            if (actionType == MarchActionType.Collection)
            {
                Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Resource;
            }
            else
            {
                Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;
            }
        }

        public void InitView(TroopsInfo info)
        {
            Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;
            UpdateUserName(GetName(info.PlayerInfo));
            UpdateSoldierAmount(GetTotalAmount(info));
            UpdateSoldiersDetailInfo(info.LionPetInfo, info.TroopDic, info.PlayerInfo.id);

            Trans[table].table.Reposition();
            Trans[scrollView].scrollView.ResetPosition();
        }

        private void UpdateSoldiersDetailInfo(PetInfo lionPetInfo, Dictionary<int, MarchSoliderInfoVO> troopDic, int pid)
        {
            List<SoldierInfo> _list = new List<SoldierInfo>();

            // Only ConfigID and TotolNum are copied; dictionary keys are dropped and the list
            // follows enumeration order.
            foreach (var data in troopDic)
            {
                var soldierInfo = new SoldierInfo();
                soldierInfo.cfg_id = data.Value.ConfigID;
                soldierInfo.num = data.Value.TotolNum;
                _list.Add(soldierInfo);
            }

            itemCmp.UpdateSoldiersDetailInfo(lionPetInfo, _list, pid);
        }

        private string GetName(MarchRootVO vo)
        {
            // A null name falls back to the player id, and a set union name is placed in front
            // inside brackets with no separator; e.g. union "U", null name and id 7 give "[U7]".
            string name = vo.PlayerInfo.name ?? vo.PlayerInfo.id.ToString();

            if (string.IsNullOrEmpty(vo.PlayerInfo.union_name))
            {
                return name;
            }
            else
            {
                return string.Format("[{0}{1}]", vo.PlayerInfo.union_name, name);
            }
        }

        private string GetName(BitPlayer playerInfo)
        {
            // A null player logs an error and returns an empty string, so the name label is set to
            // empty.
            if(playerInfo == null)
            {
                Debuger.LogError("玩家数据为空");
                return string.Empty;
            }

            string name = playerInfo.name ?? playerInfo.id.ToString();

            if (string.IsNullOrEmpty(playerInfo.union_name))
            {
                return name;
            }
            else
            {
                return string.Format("[{0}{1}]", playerInfo.union_name, name);
            }
        }

        private string GetTotalAmount(MarchRootVO vo)
        {
            return string.Format("{0}: {1}", UIUtil.XLAT("Total number of soldiers"), vo.TroopsData.TotalMarchSoldiersNum);
        }

        private string GetTotalAmount(TroopsInfo info)
        {
            return string.Format("{0}: {1}", UIUtil.XLAT("Total number of soldiers"), info.TotalMarchSoldiersNum);
        }

        public void UpdateUserName(string userName)
        {
            itemCmp.UpdateUserName(userName);
        }

        public void UpdateSoldierAmount(string soldierAmount)
        {
            itemCmp.UpdateSoldierAmount(soldierAmount);
        }

        public override void OnPreClose()
        {
            Broadcast(PreClose);
        }
    }
}
