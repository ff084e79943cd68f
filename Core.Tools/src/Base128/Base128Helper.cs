using System.Collections.Generic;
using System.IO;

namespace Core.Tools.Base128
{
    /// <summary>
    /// Base-128 varints as protobuf writes them: seven bits per byte, least significant group
    /// first, the high bit set on every byte but the last. 300 is AC 02.
    /// </summary>
    public static class Base128Helper
    {
        private const int MaxVarInt32Bytes = 5;

        public static byte[] GetVariantBytes(int value)
        {
            var bytes = new List<byte>(MaxVarInt32Bytes);
            var remaining = unchecked((uint)value);
            do
            {
                var group = (byte)(remaining & 0x7F);
                remaining >>= 7;
                bytes.Add(remaining != 0 ? (byte)(group | 0x80) : group);
            }
            while (remaining != 0);

            return bytes.ToArray();
        }

        /// <summary>
        /// Reads one varint at the stream's position. False when the stream ends before the last
        /// byte of it, or when it is longer than five bytes.
        /// </summary>
        public static bool TryReadVarInt(Stream stream, out int value)
        {
            value = 0;
            uint result = 0;
            for (int i = 0; i < MaxVarInt32Bytes; i++)
            {
                var next = stream.ReadByte();
                if (next < 0)
                {
                    return false;
                }

                result |= (uint)(next & 0x7F) << (7 * i);
                if ((next & 0x80) == 0)
                {
                    value = unchecked((int)result);
                    return true;
                }
            }

            return false;
        }
    }
}
