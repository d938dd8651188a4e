/*
 * Holds the player image rows from PlayerImagePB.data and finds a row by its Icon string.
 */
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class PlayerImageTable : TableBase<PlayerImagePB, PlayerImageData>, ITable
	{

		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "PlayerImagePB.data"; ;
			}
			set
			{

			}
		}

		public override void LoadTable(PlayerImageData data)
		{
			Init(data.playerImagePB);
		}

		public PlayerImagePB GetDataByImageName(string name)
		{
			// Returns the first row whose Icon equals name exactly. With no match Find yields
			// null, which is reported through Error and then returned.
			PlayerImagePB data = DataList.Find((PlayerImagePB lstdata) =>
			{
				return name == lstdata.Icon;
			});
			if (data == null)
			{
				Error("IconName", name);
			}
			return data;
		}
	}
}
