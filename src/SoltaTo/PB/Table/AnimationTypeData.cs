/*
 * Wraps the AnimationTypePB table as one message whose field 1 repeats once per row, in list
 * order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"AnimationTypeData")]
    public class AnimationTypeData : IExtensible
	{
		public AnimationTypeData() {}
		
		/// <summary>
		/// Never null and read-only; deserializing appends rows here, so reusing a filled instance
		/// adds to its rows.
		/// </summary>
		private readonly List<AnimationTypePB> _animationTypePB = new List<AnimationTypePB>();
		[ProtoMember(1, Name = @"animationTypePB", DataFormat = DataFormat.Default)]
		public List<AnimationTypePB> animationTypePB
		{
			get { return _animationTypePB; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
