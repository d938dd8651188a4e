/*
 * Carries the alliance city plan table as one protobuf message whose repeated tag 1 holds
 * UnionCityPlanPB rows.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionCityPlanPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionCityPlanData")]
	public class UnionCityPlanData : IExtensible
	{
		public UnionCityPlanData() {}

		/// <summary>
		/// Get-only and never null; rows keep stream order, so any ordering by Sort has to be done
		/// by the reader.
		/// </summary>
		private readonly List<UnionCityPlanPB> _unionCityPlanPB = new List<UnionCityPlanPB>();
		[ProtoMember(1, Name = @"unionCityPlanPB", DataFormat = DataFormat.Default)]
		public List<UnionCityPlanPB> unionCityPlanPB
		{
			get { return _unionCityPlanPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
