/*
 * Plain data holder: five public numeric fields and a byte array, no behavior.
 */
namespace NetDataLib
{
    using System;

    public class IcmpPacket {
        public Byte Type;
        public Byte SubCode;
        public UInt16 CheckSum;
        public UInt16 Identifier;
        public UInt16 SequenceNumber;
        public Byte[] Data;

    }
}
