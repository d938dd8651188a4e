/*
 * Plain data message with six int fields and one bool, tags 1 to 7, and no DEF.ID; WallResp embeds
 * it as its wall field. Each field defaults to 0 or false and is left out on write at that
 * default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WallInfo")]
    public class WallInfo : IExtensible
    {
        /// <summary>
        /// Times here are 32-bit ints; the class fixes no unit or epoch and does no conversion.
        /// </summary>
        private int _fire_end_time;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"fire_end_time", DataFormat = DataFormat.TwosComplement)]
        public int fire_end_time
        {
            get { return _fire_end_time; }
            set { _fire_end_time = value; }
        }

        /// <summary>
        /// Not derived from fire_end_time; is_fire and the time fields are set independently, so
        /// they can disagree.
        /// </summary>
        private bool _is_fire;
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"is_fire", DataFormat = DataFormat.Default)]
        public bool is_fire
        {
            get { return _is_fire; }
            set { _is_fire = value; }
        }

        /// <summary>
        /// 0 is the default and is omitted, so a receiver sees 0 both for an unset time and for an
        /// explicit 0.
        /// </summary>
        private int _last_fire_update_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"last_fire_update_time", DataFormat = DataFormat.TwosComplement)]
        public int last_fire_update_time
        {
            get { return _last_fire_update_time; }
            set { _last_fire_update_time = value; }
        }

        private int _last_recovery_update_time;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"last_recovery_update_time", DataFormat = DataFormat.TwosComplement)]
        public int last_recovery_update_time
        {
            get { return _last_recovery_update_time; }
            set { _last_recovery_update_time = value; }
        }

        /// <summary>
        /// Like the other time fields, a plain int with no check against any clock.
        /// </summary>
        private int _next_free_recovery_time;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"next_free_recovery_time", DataFormat = DataFormat.TwosComplement)]
        public int next_free_recovery_time
        {
            get { return _next_free_recovery_time; }
            set { _next_free_recovery_time = value; }
        }

        /// <summary>
        /// Nothing keeps wall_durable_num at or below this maximum; the setters accept any int.
        /// </summary>
        private int _wall_durable_max;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"wall_durable_max", DataFormat = DataFormat.TwosComplement)]
        public int wall_durable_max
        {
            get { return _wall_durable_max; }
            set { _wall_durable_max = value; }
        }

        /// <summary>
        /// Example: a value of 1000 is written as key 0x38 then 0xE8 0x07.
        /// </summary>
        private int _wall_durable_num;
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"wall_durable_num", DataFormat = DataFormat.TwosComplement)]
        public int wall_durable_num
        {
            get { return _wall_durable_num; }
            set { _wall_durable_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
