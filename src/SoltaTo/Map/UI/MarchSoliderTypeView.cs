/*
 * Shows one soldier-type section of the march window: a localized type header and a grid of
 * soldier rows. Each row comes from the pooled ItemSoldier prefab. InitSoldierType creates one row
 * per non-null record, wires it to the window's scroll view and registers it in the window's item
 * list and events. ReleaseToPool does the reverse for every child of the grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// 行军界面士兵种类视图 相当于士兵种类部分
    /// </summary>
    public class MarchSoliderTypeView : UIBase, IPoolRelease
    {
        private const string LabelType = "LabelType";
        private const string SoldierTypeGrid = "Container/SoldierTypeGrid";

        private MarchWindow window;
        public MarchSoliderTypeView() : base() { }

        protected override void OnInit()
        {
            Trans.Init(LabelType, SoldierTypeGrid);
        }

        /// <summary>
        /// The window has to be stored before the rows are generated, because generation uses it
        /// for the scroll view and event wiring.
        /// </summary>
        public void InitSoldierType(MarchSoldierTypeInfo info, MarchWindow win)
        {
            window = win;
            Trans[LabelType].text = GetSoldierTypeName(info.MarchSoldierType);
            GenerateSoldierItemViews(info.SoliderInfos);
        }

        private void GenerateSoldierItemViews(List<MarchSoliderInfoVO> vo)
        {
            foreach (MarchSoliderInfoVO item in vo)
            {
                if (item == null)
                {
                    Debuger.LogError("士兵数据为null");
                    continue;
                }

                //从对象池中得到 ItemSoldier
                GameObject itemSoldierGo = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/ItemSoldier", ResourceMgr.PoolType.ui, LoadType.Resources);

                // The row is parented under this section's grid, not directly under the window's
                // grid.
                ComUtil.AttachIdentity(Trans[SoldierTypeGrid].transform, itemSoldierGo.transform);

                // A pooled ItemSoldier instance may carry a MedicalTentItemView. Any that is found
                // is destroyed before the march row component is fetched.
                MedicalTentItemView medicalItemView = itemSoldierGo.GetComponent<MedicalTentItemView>();

                if (medicalItemView != null)
                {
                    GameObject.Destroy(medicalItemView);                    
                }

                UIDragScrollView dragScrollView = ComUtil.GetSafeComponent<UIDragScrollView>(itemSoldierGo);
                // Only a missing scroll view is filled in, and only when a window is known. This
                // lets dragging on a row scroll the whole window.
                if(dragScrollView && !dragScrollView.scrollView && window)
                {
                    dragScrollView.scrollView = window.ScrollView;
                }

                MarchSoliderInfoItemView marchSoldierItemView = ComUtil.GetSafeComponent<MarchSoliderInfoItemView>(itemSoldierGo);

                // SoliderID comes from ConfigID and must be set before
                // UpdateSoliderInvariableInfo, which reads the shared record by this ID.
                marchSoldierItemView.SoliderID = item.ConfigID;
                marchSoldierItemView.UpdateSoliderInvariableInfo(item);

                if (window)
                {
                    window.ItemViews.Add(marchSoldierItemView);
                    window.InitItemViewEvent(marchSoldierItemView);
                }
            }

            // The grid is repositioned once, after every row has been added.
            Trans[SoldierTypeGrid].grid.Reposition();
        }

        /// <summary>
        /// Maps the four known types to localization keys. Any other value gives an empty header.
        /// </summary>
        public string GetSoldierTypeName(SoldierType type)
        {
            if (type == SoldierType.Infantry)
            {
                return UIUtil.XLAT("TheInfantry");
            }
            else if (type == SoldierType.Cavalry)
            {
                return UIUtil.XLAT("TheCavalry");
            }
            else if (type == SoldierType.Range)
            {
                return UIUtil.XLAT("TheArcher");
            }
            else if (type == SoldierType.Chariot)
            {
                return UIUtil.XLAT("TheChariots");
            }

            return string.Empty;
        }

        /// <summary>
        /// For each child of the grid, the row is unsubscribed from the window's events. Its
        /// MarchSoliderInfoItemView component is destroyed, and the object goes back to the UI
        /// pool. Children without that component are not released.
        /// </summary>
        public void ReleaseToPool()
        {
            Transform grid = Trans[SoldierTypeGrid].transform;

            for (int i = 0; i < grid.childCount; i++)
            {
                GameObject soldier = grid.GetChild(i).gameObject;
                MarchSoliderInfoItemView marchSoldierItem = soldier.GetComponent<MarchSoliderInfoItemView>();

                if(window)
                {
                    window.RemoveItemViewEvent(marchSoldierItem);
                }

                if(marchSoldierItem)
                {
                    GameObject.Destroy(marchSoldierItem);                    
                    Singleton<ResourceMgr>.Instance.ReleaseObj(soldier, ResourceMgr.PoolType.ui);
                }                       
            }
        }
    }
}
