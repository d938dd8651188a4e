/*
 * Turns a union building entity into a tile-space square of territory around it, stored as a
 * four-point polygon. The constructor derives the corners from the building's tile position and
 * Seep. It clamps them to the map and marks the manor as self or enemy alliance by comparing union
 * ids. It then calls BuildRectPolygon, which also moves RightBottomPos onto the far edge.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Map
{
	public class UnionBuildingManorVO
	{
		private List<Vector2> polygonList = new List<Vector2>();
		public int ServerID
		{
			get;
			set;
		}
		public int UnionID
		{
			get;
			set;
		}
		public ManorType ManorTypeData
		{
			get;
			private set;
		}
		public UnionBuildingType BuildingType
		{
			get;
			private set;
		}
		public int Seep
		{
			get;
			private set;
		}
		public Vector2 CenterPos
		{
			get;
			private set;
		}
		public Vector2 LeftTopPos
		{
			get;
			private set;
		}
		public Vector2 RightBottomPos
		{
			get;
			private set;
		}
		public List<Vector2> PolygonList
		{
			get
			{
				return this.polygonList;
			}
		}
		public UnionBuildingManorVO(UnionBuildingEntityVO vo)
		{
			this.ServerID = vo.ServerID;
			this.UnionID = vo.PlayerInfo.union_id;
			this.Seep = vo.worldBuildProp.Seep;
			this.BuildingType = (UnionBuildingType)vo.WorldProp.Child;
			this.CenterPos = vo.TilePosition;
			// This is the integer half of Seep. Example: Seep 5 at tile (100,100) gives num 2 and
			// num2 1, so LeftTopPos is (99,99) and RightBottomPos is (102,102). Seep 1 puts both
			// at the center.
			int num = this.Seep / 2;
            this.LeftTopPos = this.CenterPos - new Vector2(num, num);
            this.RightBottomPos = this.CenterPos + new Vector2(num, num);
            if (this.BuildingType == UnionBuildingType.UnionCastle)
            {
                //中心点要改动
                this.CenterPos = vo.TilePosition + Vector2.one;
                int num2 = num - 1 < 0 ? 0 : num - 1;
                this.LeftTopPos = this.CenterPos - new Vector2(num2, num2);
                this.RightBottomPos = this.CenterPos + new Vector2(num, num);
            }
            else
            {
                int num2 = num - 1 < 0 ? 0 : num - 1;
                this.LeftTopPos = this.CenterPos - new Vector2(num2, num2);
                this.RightBottomPos = this.CenterPos + new Vector2(num, num);
            }
            this.LeftTopPos = Singleton<TileGridDataMgr>.Instance.ClampVector2InMapRange(this.LeftTopPos);
			this.RightBottomPos = Singleton<TileGridDataMgr>.Instance.ClampVector2InMapRange(this.RightBottomPos);
			this.ManorTypeData = ((vo.PlayerInfo.union_id == Singleton<UserDataMgr>.Instance.UnionID) ? ManorType.SelfAlliance : ManorType.EnemyAlliance);
			this.BuildRectPolygon();
		}
		private void BuildRectPolygon()
		{
			// Builds the two remaining corners and adds 1 to each far coordinate so that whole
			// tiles are covered. In the example the polygon becomes (99,99), (103,99), (103,103),
			// (99,103), four tiles a side. RightBottomPos is overwritten here, so after
			// construction it holds the outer corner.
			Vector2 vector = new Vector2(this.LeftTopPos.x, this.RightBottomPos.y);
			Vector2 vector2 = new Vector2(this.RightBottomPos.x, this.LeftTopPos.y);
			vector = Singleton<TileGridDataMgr>.Instance.ClampVector2InMapRange(vector);
			vector2 = Singleton<TileGridDataMgr>.Instance.ClampVector2InMapRange(vector2);
			vector = new Vector2(vector.x, vector.y + 1f);
			this.RightBottomPos = new Vector2(this.RightBottomPos.x + 1f, this.RightBottomPos.y + 1f);
			vector2 = new Vector2(vector2.x + 1f, vector2.y);
			this.polygonList.Add(this.LeftTopPos);
			this.polygonList.Add(vector2);
			this.polygonList.Add(this.RightBottomPos);
			this.polygonList.Add(vector);
		}
		/// <summary>
		/// Replaces the list reference, so the caller's list becomes the stored one.
		/// </summary>
		public void UpdatePolygonList(List<Vector2> newPolygonList)
		{
			this.polygonList = newPolygonList;
		}

    }
}
