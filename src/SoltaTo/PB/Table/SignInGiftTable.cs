/*
 * Loads the sign-in gift rows from SignInGiftPB.data. GetDataById forwards straight to the base
 * GetData, and Destroy does nothing beyond the base teardown.
 */
namespace SoltaTo.PB.Table
{
	public class SignInGiftTable : TableBase<SignInGiftPB, SignInGiftData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "SignInGiftPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(SignInGiftData tableData)
		{
			Init(tableData.signInGiftPB);
		}

		public override void Destroy()
		{
			base.Destroy();
		}

		public SignInGiftPB GetDataById(int id)
		{
			return GetData(id);
		}
	}
}
