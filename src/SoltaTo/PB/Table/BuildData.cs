/*
 * Wraps the BuildPB table as one message whose field 1 repeats once per row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"BuildData")]
    public class BuildData : IExtensible
	{
		public BuildData() {}
		
		/// <summary>
		/// Never null; rows read from a stream are appended to this list.
		/// </summary>
		private readonly List<BuildPB> _buildPB = new List<BuildPB>();
		[ProtoMember(1, Name = @"buildPB", DataFormat = DataFormat.Default)]
		public List<BuildPB> buildPB
		{
			get { return _buildPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
