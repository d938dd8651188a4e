/*
 * Wraps the ArgsPB table as one message whose field 1 repeats once per row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"ArgsData")]
    public class ArgsData : IExtensible
	{
		public ArgsData() {}
		
		/// <summary>
		/// Created once and never replaced; deserialization appends each decoded row to it.
		/// </summary>
		private readonly List<ArgsPB> _argsPB = new List<ArgsPB>();
		[ProtoMember(1, Name = @"argsPB", DataFormat = DataFormat.Default)]
		public List<ArgsPB> argsPB
		{
			get { return _argsPB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
