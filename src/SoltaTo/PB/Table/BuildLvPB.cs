/*
 * One building level row. Required ints and strings cover model, icon, type, level, values, timing
 * and worker counts, and tag 7 holds a repeated list of integers. Three nested messages and three
 * strings are optional. The optional members have initializers that match their DefaultValue, so
 * nulls and empty strings are left off the wire and an absent field keeps that same default on
 * read. Tags run from 1 to 22, and tags from 16 up take two-byte keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Table
{
	[System.Serializable]
	[ProtoContract(Name = @"BuildLvPB")]
    public class BuildLvPB : IExtensible
	{
		public BuildLvPB() {}
		private int _ID;
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _BuildModel;
		[ProtoMember(2, IsRequired = true, Name = @"BuildModel", DataFormat = DataFormat.Default)]
		public string BuildModel
		{
			get { return _BuildModel; }
			set { _BuildModel = value; }
		}

		private string _BuildIcon;
		[ProtoMember(3, IsRequired = true, Name = @"BuildIcon", DataFormat = DataFormat.Default)]
		public string BuildIcon
		{
			get { return _BuildIcon; }
			set { _BuildIcon = value; }
		}

		private int _BuildType;
		[ProtoMember(4, IsRequired = true, Name = @"BuildType", DataFormat = DataFormat.TwosComplement)]
		public int BuildType
		{
			get { return _BuildType; }
			set { _BuildType = value; }
		}

        private int _lv;
		[ProtoMember(5, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

        /// <summary>
        /// A nested message that is not written while null; if field 6 is missing on read it stays
        /// null, so callers must check it before use.
        /// </summary>
        private ItemList _ConItem = null;
		[DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name = @"ConItem", DataFormat = DataFormat.Default)]
        public ItemList ConItem
		{
			get { return _ConItem; }
			set { _ConItem = value; }
		}
        /// <summary>
        /// Field 7 has no IsPacked, so each element gets its own key and varint: the list {3, 5}
        /// becomes 38 03 38 05, and an empty list writes nothing. The list is never null and read
        /// items are appended.
        /// </summary>
        private readonly List<int> _NeedBuild = new List<int>();
        [ProtoMember(7, Name = @"NeedBuild", DataFormat = DataFormat.TwosComplement)]
        public List<int> NeedBuild
        {
            get { return _NeedBuild; }
        }

        /// <summary>
        /// Starts at 0, but IsRequired means it is still written at 0, unlike the optional strings
        /// below.
        /// </summary>
        private int _BuildValue = 0;
		[ProtoMember(8, IsRequired = true, Name = @"BuildValue", DataFormat = DataFormat.TwosComplement)]
        public int BuildValue
		{
			get { return _BuildValue; }
			set { _BuildValue = value; }
		}
        private int _ReTime = 0;
		[ProtoMember(9, IsRequired = true, Name = @"ReTime", DataFormat = DataFormat.TwosComplement)]
        public int ReTime
		{
			get { return _ReTime; }
			set { _ReTime = value; }
		}
        private int _NextID;
		[ProtoMember(10, IsRequired = true, Name = @"NextID", DataFormat = DataFormat.TwosComplement)]
        public int NextID
		{
			get { return _NextID; }
			set { _NextID = value; }
		}

		/// <summary>
		/// Optional nested message like ConItem: absent on the wire means null here.
		/// </summary>
		private AddAttributeList _AddAttribute = null;
		[DefaultValue(null)]
		[ProtoMember(11, IsRequired = false, Name = @"AddAttribute", DataFormat = DataFormat.Default)]
        public AddAttributeList AddAttribute
		{
			get { return _AddAttribute; }
			set { _AddAttribute = value; }
		}

		/// <summary>
		/// Skipped while equal to ""; a null value is also not written, so after a round trip it
		/// reads back as "".
		/// </summary>
		private string _BaseBuildInfor = "";
		[DefaultValue("")]
		[ProtoMember(12, IsRequired = false, Name = @"BaseBuildInfor", DataFormat = DataFormat.Default)]
        public string BaseBuildInfor
		{
			get { return _BaseBuildInfor; }
			set { _BaseBuildInfor = value; }
		}

		private string _BaseInforDesc = "";
		[DefaultValue("")]
		[ProtoMember(13, IsRequired = false, Name = @"BaseInforDesc", DataFormat = DataFormat.Default)]
        public string BaseInforDesc
		{
			get { return _BaseInforDesc; }
			set { _BaseInforDesc = value; }
		}

		private string _MoreBuildInfor = "";
		[DefaultValue("")]
		[ProtoMember(14, IsRequired = false, Name = @"MoreBuildInfor", DataFormat = DataFormat.Default)]
        public string MoreBuildInfor
		{
			get { return _MoreBuildInfor; }
			set { _MoreBuildInfor = value; }
		}

		/// <summary>
		/// The third optional nested message; it is null unless field 15 was present.
		/// </summary>
		private MoreInforDescList _MoreInforDesc = null;
		[DefaultValue(null)]
		[ProtoMember(15, IsRequired = false, Name = @"MoreInforDesc", DataFormat = DataFormat.Default)]
        public MoreInforDescList MoreInforDesc
		{
			get { return _MoreInforDesc; }
			set { _MoreInforDesc = value; }
		}

		/// <summary>
		/// First tag needing a two-byte key: (16 &lt;&lt; 3) | 0 = 128, which encodes as 80 01.
		/// </summary>
		private int _CanBuildNum;
		[ProtoMember(16, IsRequired = true, Name = @"CanBuildNum", DataFormat = DataFormat.TwosComplement)]
		public int CanBuildNum
		{
			get { return _CanBuildNum; }
			set { _CanBuildNum = value; }
		}

		/// <summary>
		/// Required text with no initializer, so a new instance holds null here until it is set,
		/// unlike the optional strings that start as "".
		/// </summary>
		private string _ClearSodTxt;
		[ProtoMember(17, IsRequired = true, Name = @"ClearSodTxt", DataFormat = DataFormat.Default)]
		public string ClearSodTxt
		{
			get { return _ClearSodTxt; }
			set { _ClearSodTxt = value; }
		}

		private int _ShowAttribute;
		[ProtoMember(18, IsRequired = true, Name = @"ShowAttribute", DataFormat = DataFormat.TwosComplement)]
		public int ShowAttribute
		{
			get { return _ShowAttribute; }
			set { _ShowAttribute = value; }
		}

		/// <summary>
		/// The property and ProtoMember Name share this spelling; the wire uses only tag 19.
		/// </summary>
		private int _Workder;
		[ProtoMember(19, IsRequired = true, Name = @"Workder", DataFormat = DataFormat.TwosComplement)]
		public int Workder
		{
			get { return _Workder; }
			set { _Workder = value; }
		}

		private int _ProduceWorkerVol;
		[ProtoMember(20, IsRequired = true, Name = @"ProduceWorkerVol", DataFormat = DataFormat.TwosComplement)]
		public int ProduceWorkerVol
		{
			get { return _ProduceWorkerVol; }
			set { _ProduceWorkerVol = value; }
		}

		/// <summary>
		/// Required text with no default, so it starts as null like ClearSodTxt.
		/// </summary>
		private string _CompleteReward;
		[ProtoMember(21, IsRequired = true, Name = @"CompleteReward", DataFormat = DataFormat.Default)]
        public string CompleteReward
		{
			get { return _CompleteReward; }
			set { _CompleteReward = value; }
		}
        /// <summary>
        /// Tag 22 is the highest here, so a new field needs tag 23 or a higher unused number;
        /// reusing a tag would misread stored data.
        /// </summary>
        private int _BuildValueAssist;
		[ProtoMember(22, IsRequired = true, Name = @"BuildValueAssist", DataFormat = DataFormat.TwosComplement)]
        public int BuildValueAssist
		{
			get { return _BuildValueAssist; }
			set { _BuildValueAssist = value; }
		}
        /// <summary>
        /// Stores fields with unknown tags so they are written back on the next serialize instead
        /// of being dropped.
        /// </summary>
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
