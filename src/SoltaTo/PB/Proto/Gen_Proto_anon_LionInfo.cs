/*
 * Defines protobuf-net messages for a lion record and its skills. LionInfo holds scalar stats, a
 * name and a list of LionSkillInfo entries, and each entry has an id, a level and a state from the
 * nested LionSkillState enum. Skills are nested messages inside LionInfo, so one serialization
 * writes the lion and all its skills. Most LionInfo tags are required; goodness, where and power
 * are optional and left off the wire when 0.
 */
using System.Collections.Generic;
using System;
namespace SoltaTo.PB.Proto
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionSkillInfo")]
    public class LionSkillInfo : global::ProtoBuf.IExtensible
    {
        public LionSkillInfo()
        { 
            
            
        }

		private int _skill_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// The enum is written with ZigZag like the integers, so a non-negative value is doubled on
		/// the wire: Lock 0 stays 0, Unlock 1 becomes 2 and Full 2 becomes 4.
		/// </summary>
		private SoltaTo.PB.Proto.LionSkillInfo.LionSkillState _state;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public SoltaTo.PB.Proto.LionSkillInfo.LionSkillState state
		{
			get { return _state; }
			set { _state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Lock is 0, the default value of the enum, so a new LionSkillInfo whose state is never
		/// set holds Lock; because the field is required, that value is still written.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"LionSkillState")]
		public enum LionSkillState
		{

			[global::ProtoBuf.ProtoEnum(Name = @"LionSkillState_Lock", Value = 0)]
			LionSkillState_Lock = 0,
			[global::ProtoBuf.ProtoEnum(Name = @"LionSkillState_Unlock", Value = 1)]
			LionSkillState_Unlock = 1,
			[global::ProtoBuf.ProtoEnum(Name = @"LionSkillState_Full", Value = 2)]
			LionSkillState_Full = 2
		}
  
	}
	

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LionInfo")]
    public class LionInfo : global::ProtoBuf.IExtensible
    {
        public LionInfo()
        { 
            

        }
		
		private int _lion_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lion_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int lion_id
		{
			get { return _lion_id; }
			set { _lion_id = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// goodness is optional with a default of 0 and is dropped from the wire at 0, while
		/// badness below is required and always written, so the two behave differently at zero.
		/// </summary>
		private int _goodness = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodness", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodness
		{
			get { return _goodness; }
			set { _goodness = value; }
		}
		private int _badness;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"badness", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int badness
		{
			get { return _badness; }
			set { _badness = value; }
		}
		/// <summary>
		/// A required string, written as a length-prefixed UTF-8 field under tag 6.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Readonly list: decoding adds LionSkillInfo entries to it, and an empty list writes
		/// nothing under tag 7.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SoltaTo.PB.Proto.LionSkillInfo> _skill_list = new global::System.Collections.Generic.List<SoltaTo.PB.Proto.LionSkillInfo>();
		[global::ProtoBuf.ProtoMember(7, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SoltaTo.PB.Proto.LionSkillInfo> skill_list
		{
			get { return _skill_list; }
		}
  			
		private int _free_times;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"free_times", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int free_times
		{
			get { return _free_times; }
			set { _free_times = value; }
		}
		/// <summary>
		/// Optional, like power below: 0 is both the default and what a reader sees when the field
		/// is absent.
		/// </summary>
		private int _where = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"where", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int where
		{
			get { return _where; }
			set { _where = value; }
		}
		private int _power = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		/// <summary>
		/// Tag 11 is the highest here, and every tag from 1 to 15 fits in a one-byte field key.
		/// </summary>
		private int _character_id;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"character_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int character_id
		{
			get { return _character_id; }
			set { _character_id = value; }
		}
		/// <summary>
		/// Holds unknown tags read during decoding so they are written back out; it is created only
		/// when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
