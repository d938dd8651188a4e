/*
 * A packet header laid out sequentially with one-byte packing, so its six fields marshal to
 * exactly 15 bytes: 2+2+1+4+2+4.
 */
using System;
namespace SoltaTo.Net
{
    using System.Runtime.InteropServices;

    [System.Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ProtoHead
    {
        public Int16 PackageLen;//包的长度
        public Int16 ProtoID;//协议ID
        public byte Transaction;//客户端告知服务器发送的是第几次消息
        public int UserID;//玩家唯一ID
        public Int16 ErrorCode;
        public int ServerTime;
    }
}
