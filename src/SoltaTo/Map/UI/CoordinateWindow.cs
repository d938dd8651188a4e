/*
 * Small map overlay showing the current kingdom and tile coordinates; a click on its background is
 * broadcast as CoordinateBtn for the mediator.
 */
using System.Text;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class CoordinateWindow : UIBase
    {
        public const string CoordinateLabel = "CoordinateBg/CoordinateLabel";
        public const string CoordinateBg = "CoordinateBg";
        public const string CoordinateBtn = "CoordinateBg/CoordinateBtn";

        protected override void OnInit()
        {
            Trans.Init(new string[] { CoordinateLabel, CoordinateBg, CoordinateBtn });
            InitClickButtonEvent();
        }

        private void InitClickButtonEvent()
        {
            // The click is attached to the background rather than the CoordinateBtn child, while
            // the broadcast still uses the CoordinateBtn name.
            Trans[CoordinateBg].onClick = OnClickButtonCoordinate;
        }

        private void OnClickButtonCoordinate()
        {
            Broadcast(CoordinateBtn);
        }

        public void UpdateCoordinateLabel(int x,int y , int kingdom)
        {
            // Builds the localized kingdom word and the server name, then "X: " and "Y: " values,
            // each part separated by three spaces.
            StringBuilder val = new StringBuilder();
            val.Append(UIUtil.XLAT("KingDom"));
            val.Append(": ");
            // The kingdom text comes from the current server's name held by SetDataMgr.
            val.Append(Singleton<SetDataMgr>.Instance.Servers.name);
            val.Append("   ");
            val.Append("X: ");
            val.Append(x);
            val.Append("   ");
            val.Append("Y: ");
            val.Append(y);
            Trans[CoordinateLabel].text = val.ToString();
        }

        public void CloseWindow()
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }

        public override void OnPreClose()
        {
        }
    }
}
