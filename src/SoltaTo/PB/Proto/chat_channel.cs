/*
 * Defines the protobuf-net wire contracts for chat: listing channels, listing a channel's users,
 * entering and leaving a channel, sending a message, and a push that delivers ChatPack entries.
 * Each message class has a nested DEF enum whose ID numbers it. Requests use odd values, and each
 * response is numbered one above its request. ChatPack and ChannelInfo have no DEF and appear here
 * only inside GetChatChannelResp and ChatMessagePush. All behavior comes from protobuf-net reading
 * the attributes: the classes hold data and keep an extension slot for unmapped tags.
 */
namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Request with no fields, so a fresh instance encodes to zero bytes and its DEF value 1001 is
    /// its only distinguishing content.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetChatChannelReq")]
    public class GetChatChannelReq : global::ProtoBuf.IExtensible
    {
        public GetChatChannelReq() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1001)]
            ID = 1001,
        }

    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetChatChannelResp")]
    public class GetChatChannelResp : global::ProtoBuf.IExtensible
    {
        public GetChatChannelResp() { }
        
        /// <summary>
        /// Created together with the object and exposed without a setter. Decoding appends
        /// ChannelInfo entries in wire order, and a response without tag 1 leaves the list empty
        /// rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChannelInfo> _my_channel_list = new global::System.Collections.Generic.List<ChannelInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"my_channel_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChannelInfo> my_channel_list
        {
            get { return _my_channel_list; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1002)]
            ID = 1002,
        }

    }
    
    /// <summary>
    /// Asks for the users of one channel id. GetChannelUsersResp repeats an id in its own tag 1
    /// next to the player list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetChannelUsersReq")]
    public class GetChannelUsersReq : global::ProtoBuf.IExtensible
    {
        public GetChannelUsersReq() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1003)]
            ID = 1003,
        }

    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetChannelUsersResp")]
    public class GetChannelUsersResp : global::ProtoBuf.IExtensible
    {
        public GetChannelUsersResp() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Repeated nested messages, one length-delimited tag-2 entry per player. A response with
        /// no players therefore encodes only its id.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BitPlayer> _players = new global::System.Collections.Generic.List<BitPlayer>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BitPlayer> players
        {
            get { return _players; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1004)]
            ID = 1004,
        }

    }
    
    /// <summary>
    /// Enter request keyed by channel id. The matching EnterChannelResp carries no fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EnterChannelReq")]
    public class EnterChannelReq : global::ProtoBuf.IExtensible
    {
        public EnterChannelReq() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1005)]
            ID = 1005,
        }

    }
    
    /// <summary>
    /// Empty response body, like QuitChannelResp and SendChatResp. Its constructor does nothing
    /// beyond what the default would do.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EnterChannelResp")]
    public class EnterChannelResp : global::ProtoBuf.IExtensible
    {
        public EnterChannelResp() {
            
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1006)]
            ID = 1006,
        }

    }
    
    /// <summary>
    /// Leave request keyed by channel id, numbered 1007.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QuitChannelReq")]
    public class QuitChannelReq : global::ProtoBuf.IExtensible
    {
        public QuitChannelReq() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1007)]
            ID = 1007,
        }

    }
    
    /// <summary>
    /// Empty acknowledgement numbered 1008, so it serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QuitChannelResp")]
    public class QuitChannelResp : global::ProtoBuf.IExtensible
    {
        public QuitChannelResp() { }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1008)]
            ID = 1008,
        }

    }
    
    /// <summary>
    /// Push carrying a batch of ChatPack entries. It is numbered 1010 and has no request class in
    /// this file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatMessagePush")]
    public class ChatMessagePush : global::ProtoBuf.IExtensible
    {
        public ChatMessagePush() { }

        /// <summary>
        /// Each ChatPack is written as its own tag-1 nested message in list order, so several chat
        /// lines can travel in one push. Decoding into a reused instance appends to the entries
        /// already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChatPack> _packs = new global::System.Collections.Generic.List<ChatPack>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"packs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChatPack> packs
        {
            get { return _packs; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1010)]
            ID = 1010,
        }

    }
    
    /// <summary>
    /// Sends one message, made of a channel id, an int type and the text. All three are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SendChatReq")]
    public class SendChatReq : global::ProtoBuf.IExtensible
    {
        public SendChatReq() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
        /// type is a raw int, not an enum, so protobuf-net decodes any value into it without
        /// checking it against a list of known kinds.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        /// <summary>
        /// Written as length-prefixed UTF-8 under tag 3. Because the field is required, an empty
        /// string is still written, as tag 3 with length 0.
        /// </summary>
        private string _message;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1011)]
            ID = 1011,
        }

    }
    
    /// <summary>
    /// Empty acknowledgement numbered 1012.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SendChatResp")]
    public class SendChatResp : global::ProtoBuf.IExtensible
    {
        public SendChatResp() { }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1012)]
            ID = 1012,
        }

    }
    
    /// <summary>
    /// One chat entry with six required fields and two optional ones. It has no DEF, because here
    /// it travels only inside ChatMessagePush.packs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatPack")]
    public class ChatPack : global::ProtoBuf.IExtensible
    {
        public ChatPack() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        private int _pid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        
        private string _name;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>
        /// Same raw int type as SendChatReq.type, with no range check when it is decoded.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        private string _message;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        
        private int _time;
  /// <summary>
  /// Signed 32-bit varint. A non-negative value takes at most five bytes, while a negative one
  /// would take ten.
  /// </summary>
  [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        
        private int _icon;
        /// <summary>
        /// Optional with DefaultValue 0, so an icon of 0 is not written. A decode without tag 7
        /// also leaves 0, so readers cannot tell an absent icon from an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        
        /// <summary>
        /// Starts as an empty string, not null. DefaultValue("") keeps an empty value off the wire,
        /// so a decode without tag 8 yields "".
        /// </summary>
        private string _u_s_name = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"u_s_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string u_s_name
        {
            get { return _u_s_name; }
            set { _u_s_name = value; }
        }
        /// <summary>
        /// Extension slot as on the other contracts. Unknown tags on a chat entry are kept here
        /// instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
    
    /// <summary>
    /// Pair of a required channel id and a required name. It is the element type of
    /// GetChatChannelResp.my_channel_list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChannelInfo")]
    public class ChannelInfo : global::ProtoBuf.IExtensible
    {
        public ChannelInfo() { }
        
        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
