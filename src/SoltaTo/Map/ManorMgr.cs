/*
 * Keeps one manor record per union id, built up from that union's buildings, and answers
 * point-in-territory queries for the player's own union. Adding a building creates the union's
 * record on first use and raises OnUnionBuildingManorAdded with the new count. Removing a union's
 * last building disposes its record and drops the key. The queries read the player's union id from
 * UserDataMgr on every call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Map
{
	public class ManorMgr : Singleton<ManorMgr>
	{
		private Dictionary<int, UnionManorVO> unionManorDic = new Dictionary<int, UnionManorVO>();
		public Dictionary<int, UnionManorVO> UnionManorDic
		{
			get
			{
				return this.unionManorDic;
			}
		}
		/// <summary>
		/// Raised after each added building with the union id and that union's BuildingNum; the
		/// removal methods raise nothing.
		/// </summary>
		public event Action<int, int> OnUnionBuildingManorAdded;
		public void AddManorBuildingPolygon(int unionId, UnionBuildingManorVO unionBuildingManor)
		{
            if (unionManorDic.ContainsKey(unionId))
            {
                // A key can be present with a null value. The record is then created from the
                // building's own UnionID and ManorTypeData, not from the unionId argument.
                if (unionManorDic[unionId] == null)
                {

                    unionManorDic[unionId] = new UnionManorVO(unionBuildingManor.UnionID, unionBuildingManor.ManorTypeData);
                }
                unionManorDic[unionId].BuildingManorList.Add(unionBuildingManor);
                if(OnUnionBuildingManorAdded != null)
                {
                    OnUnionBuildingManorAdded.Invoke(unionId, unionManorDic[unionId].BuildingNum);
                }
            }
            else
            {
                unionManorDic.Add(unionId, new UnionManorVO(unionBuildingManor.UnionID, unionBuildingManor.ManorTypeData));
                unionManorDic[unionId].BuildingManorList.Add(unionBuildingManor);
                if (OnUnionBuildingManorAdded != null)
                {
                    OnUnionBuildingManorAdded.Invoke(unionId, unionManorDic[unionId].BuildingNum);
                }
            }

        }
		public bool RemoveManorBuildingPolygon(int unionId,UnionBuildingManorVO unionBuildingManor)
		{
			if (this.unionManorDic.ContainsKey(unionId))
			{
				// The predicate matches by ServerID, not by reference. The method returns true
				// whenever the union has a record, even if no building matched.
				this.unionManorDic[unionId].BuildingManorList.Remove((UnionBuildingManorVO x) => x.ServerID == unionBuildingManor.ServerID);
				// Once a union has no buildings left, its record is disposed and removed, so
				// GetManorPolygon then returns null for it.
				if (this.unionManorDic[unionId].BuildingManorList.Count <= 0)
				{
					this.unionManorDic[unionId].Dispose();
					this.unionManorDic.Remove(unionId);
				}
				return true;
			}
			return false;
		}
		public UnionManorVO GetManorPolygon(int unionId)
		{
			UnionManorVO result;
			if (this.unionManorDic.ContainsKey(unionId))
			{
				result = this.unionManorDic[unionId];
			}
			else
			{
				result = null;
			}
			return result;
		}
		public int GetManorBuildingNum(int unionId)
		{
			UnionManorVO manorPolygon = this.GetManorPolygon(unionId);
			return manorPolygon.BuildingNum;
		}
		public bool RemoveManorPolygon(int unionId)
		{
			if (this.unionManorDic.ContainsKey(unionId))
			{
				this.unionManorDic.Remove(unionId);
				return true;
			}
			return false;
		}
		public void RemoveAllManorPolygons()
		{
			// The stored records are copied into a list so each can be disposed before the
			// dictionary is cleared.
			List<UnionManorVO> list = LinqExtensions.ToList<int, UnionManorVO>(this.unionManorDic);
			for (int i = 0; i < list.Count; i++)
			{
				list[i].Dispose();
			}
			this.unionManorDic.Clear();
		}
		public bool IsPointInSelfUnionPolygon(Vector2 worldPoint)
		{
			int unionID = Singleton<UserDataMgr>.Instance.UnionID;
			// With no record for the player's union the point counts as inside (true); a key
			// holding null counts as outside (false).
			if (this.unionManorDic.ContainsKey(unionID))
			{
				UnionManorVO unionManorVO = this.unionManorDic[unionID];
				if (unionManorVO == null)
				{
					return false;
				}
				return MathUtiExtensions.PointInPolygon(worldPoint, unionManorVO.TotalPolygonList);
			}
			return true;

        }
		public bool IsPointInSelfUnionCastlePolygon(Vector2 worldPoint)
		{
			int unionID = Singleton<UserDataMgr>.Instance.UnionID;
			if (this.unionManorDic.ContainsKey(unionID))
			{
				UnionManorVO unionManorVO = this.unionManorDic[unionID];
				if (unionManorVO == null)
				{
					return false;
				}
				// The same rules as the check above apply, but the point is tested against the
				// castle's own polygon. A record without a castle manor counts as outside.
				if (unionManorVO.UnionCastleManor == null)
				{
					return false;
				}
				return MathUtiExtensions.PointInPolygon(worldPoint, unionManorVO.UnionCastleManor.PolygonList);
			}
			return true;
		}
	}
}
