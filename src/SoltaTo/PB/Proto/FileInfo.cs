/*
 * Describes one file entry: url, md5 and local_path strings, a 32-bit size, and two flags, is_new
 * and is_zip. All six fields are required and numbered 1 to 6. The class declares no DEF enum, so
 * it has no ID constant of its own. Unknown fields survive a read and rewrite through the
 * extension object.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="FileInfo")]
    [Serializable]
    public class FileInfo : IExtensible
    {
        private string _url;
        private string _md5;
        private int _size;
        private bool _is_new;
        private string _local_path;
        private bool _is_zip;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="url", DataFormat=DataFormat.Default)]
        public string url
        {
            get
            {
                return this._url;
            }
            set
            {
                this._url = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="md5", DataFormat=DataFormat.Default)]
        public string md5
        {
            get
            {
                return this._md5;
            }
            set
            {
                this._md5 = value;
            }
        }

        /// <summary>
        /// size is a signed 32-bit varint, so it cannot exceed int.MaxValue (2147483647). A value
        /// of 300 encodes as 18 AC 02.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="size", DataFormat=DataFormat.TwosComplement)]
        public int size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }

        /// <summary>
        /// Required booleans are always written, even when false. is_new false becomes 20 00, and
        /// is_zip true becomes 30 01, because the keys for fields 4 and 6 are 0x20 and 0x30.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="is_new", DataFormat=DataFormat.Default)]
        public bool is_new
        {
            get
            {
                return this._is_new;
            }
            set
            {
                this._is_new = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="local_path", DataFormat=DataFormat.Default)]
        public string local_path
        {
            get
            {
                return this._local_path;
            }
            set
            {
                this._local_path = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="is_zip", DataFormat=DataFormat.Default)]
        public bool is_zip
        {
            get
            {
                return this._is_zip;
            }
            set
            {
                this._is_zip = value;
            }
        }

        /// <summary>
        /// When createIfMissing is false, this returns the current extensionObject, which stays
        /// null if no unknown fields were ever stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
