/*
 * Holds the world queue rows from WorldQueuePB.data and finds one by an action and a step number.
 */
using System;
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class WorldQueueTable : TableBase<WorldQueuePB, WorldQueueData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldQueuePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldQueueData data)
		{	
			Init(data.worldQueuePB);
		}
		public WorldQueuePB GetDataByActionAndTargetOwner(int action, int step)
		{
			// The second parameter is compared with Step. A row matches only when both Action and
			// Step are equal, and the first match wins. No match returns null after Error.
			WorldQueuePB queue = DataList.Find((WorldQueuePB data) => action == data.Action && step == data.Step);
			if (queue == null)
			{
				Error("Action", action, "Step", step);
			}
			return queue;
		}

	}
}
