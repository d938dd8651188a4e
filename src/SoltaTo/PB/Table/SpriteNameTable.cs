/*
 * Loads the sprite name rows from SpriteNamePB.data into the base table through Init and adds no
 * lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class SpriteNameTable : TableBase<SpriteNamePB, SpriteNameData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "SpriteNamePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(SpriteNameData data)
		{	
			Init(data.spriteNamePB);
		}
	}
}
