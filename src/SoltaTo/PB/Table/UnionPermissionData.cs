/*
 * A protobuf-net message listing UnionPermissionPB rows as repeated tag 1, in stream order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	/// <summary>
	/// Container for UnionPermissionPB rows in stream order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = @"UnionPermissionData")]
	public class UnionPermissionData : IExtensible
	{
		public UnionPermissionData() {}

		/// <summary>
		/// Filled in place by protobuf-net since it has no setter. Callers add rows through the
		/// getter, and the reference stays the same for the object's life.
		/// </summary>
		private readonly List<UnionPermissionPB> _unionPermissionPB = new List<UnionPermissionPB>();
		[ProtoMember(1, Name = @"unionPermissionPB", DataFormat = DataFormat.Default)]
		public List<UnionPermissionPB> unionPermissionPB
		{
			get { return _unionPermissionPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
