/*
 * Wraps the BuildLvPB table as one message whose field 1 repeats once per level row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"BuildLvData")]
    public class BuildLvData : IExtensible
	{
		public BuildLvData() {}
		
		/// <summary>
		/// Created once and never replaced; deserializing into a filled instance adds rows after
		/// the existing ones.
		/// </summary>
		private readonly List<BuildLvPB> _buildLvPB = new List<BuildLvPB>();
		[ProtoMember(1, Name = @"buildLvPB", DataFormat = DataFormat.Default)]
		public List<BuildLvPB> buildLvPB
		{
			get { return _buildLvPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
