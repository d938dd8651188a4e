/*
 * One buff row with an ID, the strings Name, BuffEffect and Atrribute, and the integers Time,
 * SuperPosNum, Type, Subtypes and ObjectTypes. All nine are required protobuf fields, so each is
 * written even when zero. Every int uses TwosComplement varints, which stay short for small
 * non-negative values.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"BuffPB")]
    public class BuffPB : IExtensible
	{
		public BuffPB() {}
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Name;
		[ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

        private string _BuffEffect;
        [ProtoMember(3, IsRequired = true, Name = @"BuffEffect", DataFormat = DataFormat.Default)]
        public string BuffEffect
        {
            get { return _BuffEffect; }
            set { _BuffEffect = value; }
        }

		/// <summary>
		/// The wire format uses only tag 4, so renaming the C# property leaves stored data
		/// readable; the ProtoMember Name is what a schema generated from this contract shows.
		/// </summary>
		private string _Atrribute;
		[ProtoMember(4, IsRequired = true, Name = @"Atrribute", DataFormat = DataFormat.Default)]
		public string Atrribute
		{
			get { return _Atrribute; }
			set { _Atrribute = value; }
		}

		/// <summary>
		/// Time and the following int fields are plain varints, and a negative value such as -1
		/// costs ten bytes; changing DataFormat to ZigZag would make existing data decode to
		/// different numbers.
		/// </summary>
		private int _Time;
		[ProtoMember(5, IsRequired = true, Name = @"Time", DataFormat = DataFormat.TwosComplement)]
		public int Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		private int _SuperPosNum;
		[ProtoMember(6, IsRequired = true, Name = @"SuperPosNum", DataFormat = DataFormat.TwosComplement)]
		public int SuperPosNum
		{
			get { return _SuperPosNum; }
			set { _SuperPosNum = value; }
		}

		private int _Type;
		[ProtoMember(7, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private int _Subtypes;
		[ProtoMember(8, IsRequired = true, Name = @"Subtypes", DataFormat = DataFormat.TwosComplement)]
		public int Subtypes
		{
			get { return _Subtypes; }
			set { _Subtypes = value; }
		}

		private int _ObjectTypes;
		[ProtoMember(9, IsRequired = true, Name = @"ObjectTypes", DataFormat = DataFormat.TwosComplement)]
		public int ObjectTypes
		{
			get { return _ObjectTypes; }
			set { _ObjectTypes = value; }
		}

		/// <summary>
		/// Holds unknown fields so they are written back unchanged; none is created unless asked
		/// for with createIfMissing.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
