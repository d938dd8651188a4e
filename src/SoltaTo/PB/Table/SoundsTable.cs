/*
 * Holds the sound rows from SoundsPB.data and finds a row by its resource name.
 */
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class SoundsTable : TableBase<SoundsPB, SoundsData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "SoundsPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(SoundsData data)
		{
			Init(data.soundsPB);
		}

		public SoundsPB GetDataByResName(string resName)
		{
			// String equality on ResName is case-sensitive. The first matching row is returned, or
			// null after Error.
			SoundsPB data = DataList.Find((SoundsPB lstdata) =>
			{
				 return resName == lstdata.ResName;
			});
			if (data == null)
			{
				Error("ResName", resName);
			}
			return data;
		}
	}
}
