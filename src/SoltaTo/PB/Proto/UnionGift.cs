/*
 * Declares protobuf-net wire contracts for union gifts, personal gifts, a new gift bag, a month
 * card and recharge gold items. They are plain data holders with no logic of their own. Most
 * top-level types form request and response pairs, and a few are pushes. Each one nests a DEF enum
 * whose single ID runs from 3313 to 3335 in declaration order, so a request and its response take
 * adjacent numbers. UnionGiftItem, ReceivedPlayerItem and ReceiveRecordItem carry no DEF id; the
 * latter two appear as list elements of CheckUnionGiftResp and ReceivedRecordResp.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto {
	/// <summary>
	/// Eight required scalar fields under tags 1 to 8. Because every one is IsRequired,
	/// protobuf-net writes each field even when it holds its default, so a zero id or a false flag
	/// still appears on the wire instead of being left out.
	/// </summary>
	[Serializable, ProtoContract(Name = @"UnionGiftItem")]
	public class UnionGiftItem : IExtensible
	{
		/// <summary>
		/// Backing fields start at the CLR defaults (0, false, null) until a setter runs or
		/// deserialization assigns them.
		/// </summary>
		private int _gift_id;
		/// <summary>
		/// The tag number, not the property name, identifies the field on the wire. Renaming the
		/// property keeps old data readable, but changing the number or DataFormat does not.
		/// TwosComplement is a plain varint: 5 takes one byte, while -1 takes ten because negative
		/// int32 values are sign-extended to 64 bits.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"gift_id", DataFormat = DataFormat.TwosComplement)]
		public int gift_id
		{
			get { return _gift_id; }
			set { _gift_id = value; }
		}
		private int _player_id;
		[ProtoMember(2, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
		private string _player_name;
		/// <summary>
		/// DataFormat.Default on a string writes a length prefix followed by the UTF-8 bytes, so
		/// "ab" encodes as tag, 0x02, then two bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		/// <summary>
		/// open_time and end_time are independent int32 values; nothing in this class checks their
		/// order or converts them.
		/// </summary>
		private int _open_time;
		[ProtoMember(4, IsRequired = true, Name = @"open_time", DataFormat = DataFormat.TwosComplement)]
		public int open_time
		{
			get { return _open_time; }
			set { _open_time = value; }
		}
		private int _end_time;
		[ProtoMember(5, IsRequired = true, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		private int _received_player_num;
		[ProtoMember(6, IsRequired = true, Name = @"received_player_num", DataFormat = DataFormat.TwosComplement)]
		public int received_player_num
		{
			get { return _received_player_num; }
			set { _received_player_num = value; }
		}
		private bool _received_state;
		/// <summary>
		/// A bool with the default format is a one-byte varint, 0 or 1. Being required, it is
		/// written even when false.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"received_state", DataFormat = DataFormat.Default)]
		public bool received_state
		{
			get { return _received_state; }
			set { _received_state = value; }
		}
		private int _unique_id;
		[ProtoMember(8, IsRequired = true, Name = @"unique_id", DataFormat = DataFormat.TwosComplement)]
		public int unique_id
		{
			get { return _unique_id; }
			set { _unique_id = value; }
		}
		/// <summary>
		/// Starts null. protobuf-net fills it when it reads a field number this class does not
		/// declare, and writes that data back out on reserialization, so unknown fields survive a
		/// read-then-write round trip.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, reachable only through an IExtensible reference. The
		/// field goes by ref so the helper can store the object it creates when createIfMissing is
		/// true; with false and nothing stored, the result is null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceiveUnionGiftReq")]
	public class ReceiveUnionGiftReq : IExtensible
	{
		/// <summary>
		/// The enum is a constant on the type only. No ProtoMember refers to it, so ID never
		/// appears in this message's serialized bytes. The ProtoEnum attribute repeats the name and
		/// number the member already has.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3313)]
			ID = 3313,
		}

		/// <summary>
		/// A single required int under tag 1. With unique_id 0 the message still encodes to two
		/// bytes: the tag byte 0x08 ((1 &lt;&lt; 3) | varint wire type 0) and the value 0x00.
		/// </summary>
		private int _unique_id;
		[ProtoMember(1, IsRequired = true, Name = @"unique_id", DataFormat = DataFormat.TwosComplement)]
		public int unique_id
		{
			get { return _unique_id; }
			set { _unique_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceiveUnionGiftResp")]
	public class ReceiveUnionGiftResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3314)]
			ID = 3314,
		}

		/// <summary>
		/// The getter-only readonly list means protobuf-net adds decoded elements to the existing
		/// instance rather than replacing it. Deserializing into an object that already holds items
		/// therefore appends to them. It is not required, so an empty list writes nothing.
		/// </summary>
		private readonly List<ItemsField> _item = new List<ItemsField>();
		[ProtoMember(1, Name = @"item", DataFormat = DataFormat.Default)]
		public List<ItemsField> item
		{
			get { return _item; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"CheckUnionGiftReq")]
	public class CheckUnionGiftReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3315)]
			ID = 3315,
		}

		/// <summary>
		/// Same shape and tag as ReceiveUnionGiftReq, so for equal unique_id the two bodies encode
		/// to identical bytes.
		/// </summary>
		private int _unique_id;
		[ProtoMember(1, IsRequired = true, Name = @"unique_id", DataFormat = DataFormat.TwosComplement)]
		public int unique_id
		{
			get { return _unique_id; }
			set { _unique_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"CheckUnionGiftResp")]
	public class CheckUnionGiftResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3316)]
			ID = 3316,
		}

		/// <summary>
		/// Tags 1 to 6 follow declaration order, with the repeated tag 4 between required scalars.
		/// The encoder writes fields in tag order, so reordering these properties in source leaves
		/// the bytes unchanged.
		/// </summary>
		private string _player_name;
		[ProtoMember(1, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private int _gift_id;
		[ProtoMember(2, IsRequired = true, Name = @"gift_id", DataFormat = DataFormat.TwosComplement)]
		public int gift_id
		{
			get { return _gift_id; }
			set { _gift_id = value; }
		}
		/// <summary>
		/// Sent as its own field. Nothing here keeps it equal to item.Count, so a receiver gets
		/// both numbers and they can differ.
		/// </summary>
		private int _received_player_num;
		[ProtoMember(3, IsRequired = true, Name = @"received_player_num", DataFormat = DataFormat.TwosComplement)]
		public int received_player_num
		{
			get { return _received_player_num; }
			set { _received_player_num = value; }
		}
		/// <summary>
		/// Each ReceivedPlayerItem is written as a separate length-delimited entry under tag 4,
		/// appended in list order. Decoding preserves that order.
		/// </summary>
		private readonly List<ReceivedPlayerItem> _item = new List<ReceivedPlayerItem>();
		[ProtoMember(4, Name = @"item", DataFormat = DataFormat.Default)]
		public List<ReceivedPlayerItem> item
		{
			get { return _item; }
		}
		/// <summary>
		/// Tag 5 here, while ReceivePersonalGiftReq carries anonymity_state under tag 2. Tag
		/// numbers are scoped per message, so the two are unrelated on the wire.
		/// </summary>
		private bool _anonymity_state;
		[ProtoMember(5, IsRequired = true, Name = @"anonymity_state", DataFormat = DataFormat.Default)]
		public bool anonymity_state
		{
			get { return _anonymity_state; }
			set { _anonymity_state = value; }
		}
		private int _icon_id;
		[ProtoMember(6, IsRequired = true, Name = @"icon_id", DataFormat = DataFormat.TwosComplement)]
		public int icon_id
		{
			get { return _icon_id; }
			set { _icon_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceivedPlayerItem")]
	public class ReceivedPlayerItem : IExtensible
	{
		/// <summary>
		/// Element type of CheckUnionGiftResp.item. Both fields are required, so every element
		/// encodes a name and a gold_num, even when gold_num is 0.
		/// </summary>
		private string _received_player_name;
		[ProtoMember(1, IsRequired = true, Name = @"received_player_name", DataFormat = DataFormat.Default)]
		public string received_player_name
		{
			get { return _received_player_name; }
			set { _received_player_name = value; }
		}
		private int _gold_num;
		[ProtoMember(2, IsRequired = true, Name = @"gold_num", DataFormat = DataFormat.TwosComplement)]
		public int gold_num
		{
			get { return _gold_num; }
			set { _gold_num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceivedRecordReq")]
	public class ReceivedRecordReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3317)]
			ID = 3317,
		}

		/// <summary>
		/// One required int under tag 1; the class holds no other data.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceivedRecordResp")]
	public class ReceivedRecordResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3318)]
			ID = 3318,
		}

		/// <summary>
		/// Repeated ReceiveRecordItem under tag 1. Like the other getter-only lists, it appends on
		/// decode and writes nothing when empty.
		/// </summary>
		private readonly List<ReceiveRecordItem> _item = new List<ReceiveRecordItem>();
		[ProtoMember(1, Name = @"item", DataFormat = DataFormat.Default)]
		public List<ReceiveRecordItem> item
		{
			get { return _item; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceiveRecordItem")]
	public class ReceiveRecordItem : IExtensible
	{
		/// <summary>
		/// Three required fields per record, tags 1 to 3, each written even when empty or zero.
		/// </summary>
		private string _player_name;
		[ProtoMember(1, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private int _gift_id;
		[ProtoMember(2, IsRequired = true, Name = @"gift_id", DataFormat = DataFormat.TwosComplement)]
		public int gift_id
		{
			get { return _gift_id; }
			set { _gift_id = value; }
		}
		private int _gold_num;
		[ProtoMember(3, IsRequired = true, Name = @"gold_num", DataFormat = DataFormat.TwosComplement)]
		public int gold_num
		{
			get { return _gold_num; }
			set { _gold_num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PersonalGiftListReq")]
	public class PersonalGiftListReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3319)]
			ID = 3319,
		}

		/// <summary>
		/// The only field, required, under tag 1.
		/// </summary>
		private int _player_id;
		[ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PersonalGiftListResp")]
	public class PersonalGiftListResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3320)]
			ID = 3320,
		}

		/// <summary>
		/// No IsPacked is set, so each id is written as its own tag-and-varint pair. For example,
		/// [7, 8, 9] encodes as 0x08 0x07 0x08 0x08 0x08 0x09, six bytes, rather than one packed
		/// block.
		/// </summary>
		private readonly List<int> _gift_id = new List<int>();
		[ProtoMember(1, Name = @"gift_id", DataFormat = DataFormat.TwosComplement)]
		public List<int> gift_id
		{
			get { return _gift_id; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"UnionGiftPush")]
	public class UnionGiftPush : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3321)]
			ID = 3321,
		}

		/// <summary>
		/// A single required count under tag 1. A zero is still sent, so the message is never empty
		/// on the wire.
		/// </summary>
		private int _gift_num;
		[ProtoMember(1, IsRequired = true, Name = @"gift_num", DataFormat = DataFormat.TwosComplement)]
		public int gift_num
		{
			get { return _gift_num; }
			set { _gift_num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"UpdateRechargeGiftPush")]
	public class UpdateRechargeGiftPush : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3322)]
			ID = 3322,
		}

		/// <summary>
		/// Repeated GiftItem under tag 1, not required. A push with no items serializes to zero
		/// bytes apart from any kept extension data.
		/// </summary>
		private readonly List<GiftItem> _gift_items = new List<GiftItem>();
		[ProtoMember(1, Name = @"gift_items", DataFormat = DataFormat.Default)]
		public List<GiftItem> gift_items
		{
			get { return _gift_items; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceivePersonalGiftReq")]
	public class ReceivePersonalGiftReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3323)]
			ID = 3323,
		}

		/// <summary>
		/// Two required fields: the id under tag 1 and the flag under tag 2. A false flag is still
		/// written.
		/// </summary>
		private int _gift_id;
		[ProtoMember(1, IsRequired = true, Name = @"gift_id", DataFormat = DataFormat.TwosComplement)]
		public int gift_id
		{
			get { return _gift_id; }
			set { _gift_id = value; }
		}
		private bool _anonymity_state;
		[ProtoMember(2, IsRequired = true, Name = @"anonymity_state", DataFormat = DataFormat.Default)]
		public bool anonymity_state
		{
			get { return _anonymity_state; }
			set { _anonymity_state = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ReceivePersonalGiftResp")]
	public class ReceivePersonalGiftResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3324)]
			ID = 3324,
		}

		/// <summary>
		/// Same layout as ReceiveUnionGiftResp and BuyRechargeGoldItemResp, a repeated ItemsField
		/// under tag 1. For the same items the three bodies are byte-for-byte identical.
		/// </summary>
		private readonly List<ItemsField> _item = new List<ItemsField>();
		[ProtoMember(1, Name = @"item", DataFormat = DataFormat.Default)]
		public List<ItemsField> item
		{
			get { return _item; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"NewGiftBagPush")]
	public class NewGiftBagPush : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3325)]
			ID = 3325,
		}

		/// <summary>
		/// All three are int32 rather than bool, so any integer passes through unchanged. Nothing
		/// in this class limits isDraw or isShow to 0 or 1.
		/// </summary>
		private int _drawNum;
		[ProtoMember(1, IsRequired = true, Name = @"drawNum", DataFormat = DataFormat.TwosComplement)]
		public int drawNum
		{
			get { return _drawNum; }
			set { _drawNum = value; }
		}
		private int _isDraw;
		[ProtoMember(2, IsRequired = true, Name = @"isDraw", DataFormat = DataFormat.TwosComplement)]
		public int isDraw
		{
			get { return _isDraw; }
			set { _isDraw = value; }
		}
		private int _isShow;
		[ProtoMember(3, IsRequired = true, Name = @"isShow", DataFormat = DataFormat.TwosComplement)]
		public int isShow
		{
			get { return _isShow; }
			set { _isShow = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"NewGiftBagDrawReq")]
	public class NewGiftBagDrawReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3326)]
			ID = 3326,
		}

		/// <summary>
		/// No declared fields, so an instance serializes to zero bytes unless it carries extension
		/// data captured from an earlier read.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"NewGiftBagDrawResp")]
	public class NewGiftBagDrawResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3327)]
			ID = 3327,
		}

		/// <summary>
		/// One required count under tag 1.
		/// </summary>
		private int _drawNum;
		[ProtoMember(1, IsRequired = true, Name = @"drawNum", DataFormat = DataFormat.TwosComplement)]
		public int drawNum
		{
			get { return _drawNum; }
			set { _drawNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"MonthCardPush")]
	public class MonthCardPush : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3328)]
			ID = 3328,
		}

		/// <summary>
		/// Flags are int32 under tags 1 and 2, followed by remainingDays at tag 3 and nextTime at
		/// tag 4. Each is written even when zero.
		/// </summary>
		private int _isBuy;
		[ProtoMember(1, IsRequired = true, Name = @"isBuy", DataFormat = DataFormat.TwosComplement)]
		public int isBuy
		{
			get { return _isBuy; }
			set { _isBuy = value; }
		}
		private int _isDraw;
		[ProtoMember(2, IsRequired = true, Name = @"isDraw", DataFormat = DataFormat.TwosComplement)]
		public int isDraw
		{
			get { return _isDraw; }
			set { _isDraw = value; }
		}
		private int _remainingDays;
		[ProtoMember(3, IsRequired = true, Name = @"remainingDays", DataFormat = DataFormat.TwosComplement)]
		public int remainingDays
		{
			get { return _remainingDays; }
			set { _remainingDays = value; }
		}
		/// <summary>
		/// nextTime sits at tag 4 here but at tag 2 in DrawMonthCardResp. Decoding this push as
		/// that response would read isDraw into nextTime.
		/// </summary>
		private int _nextTime;
		[ProtoMember(4, IsRequired = true, Name = @"nextTime", DataFormat = DataFormat.TwosComplement)]
		public int nextTime
		{
			get { return _nextTime; }
			set { _nextTime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"BuyMonthCardReq")]
	public class BuyMonthCardReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3329)]
			ID = 3329,
		}

		/// <summary>
		/// Empty body, like the other field-less types here. Only its type distinguishes it, since
		/// its bytes match any other empty message.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"BuyMonthCardResp")]
	public class BuyMonthCardResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3330)]
			ID = 3330,
		}

		/// <summary>
		/// Also field-less, so the encoded response carries no data of its own.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"DrawMonthCardReq")]
	public class DrawMonthCardReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3331)]
			ID = 3331,
		}

		/// <summary>
		/// Field-less request; it encodes the same as BuyMonthCardReq.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"DrawMonthCardResp")]
	public class DrawMonthCardResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3332)]
			ID = 3332,
		}

		/// <summary>
		/// Shares isBuy at tag 1 with MonthCardPush, but places nextTime at tag 2 instead of 4, so
		/// the two layouts are not interchangeable.
		/// </summary>
		private int _isBuy;
		[ProtoMember(1, IsRequired = true, Name = @"isBuy", DataFormat = DataFormat.TwosComplement)]
		public int isBuy
		{
			get { return _isBuy; }
			set { _isBuy = value; }
		}
		private int _nextTime;
		[ProtoMember(2, IsRequired = true, Name = @"nextTime", DataFormat = DataFormat.TwosComplement)]
		public int nextTime
		{
			get { return _nextTime; }
			set { _nextTime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"BuyRechargeGoldItemReq")]
	public class BuyRechargeGoldItemReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3333)]
			ID = 3333,
		}

		/// <summary>
		/// One required int under tag 1, the same shape as ReceivedRecordReq, so equal ids give
		/// identical bytes.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"BuyRechargeGoldItemResp")]
	public class BuyRechargeGoldItemResp : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3334)]
			ID = 3334,
		}

		/// <summary>
		/// This list is named items rather than item, but it is still tag 1. The name is not on the
		/// wire, so the encoding matches the other ItemsField responses.
		/// </summary>
		private readonly List<ItemsField> _items = new List<ItemsField>();
		[ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
		public List<ItemsField> items
		{
			get { return _items; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"RechargeGoldItemListReq")]
	public class RechargeGoldItemListReq : IExtensible
	{
		[global::ProtoBuf.ProtoContract(Name = @"DEF")]
		[global::System.Serializable]
		public enum DEF
		{
			[global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3335)]
			ID = 3335,
		}

		/// <summary>
		/// Field-less request carrying the highest DEF id in this file, 3335.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
