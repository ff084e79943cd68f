/*
 * Checks the base-128 varint used as a frame length prefix. Several values written back to back
 * into one stream must read back in order, and a varint cut short must be reported as not read.
 */
using System.IO;
using Core.Tools.Base128;
using Xunit;

namespace Mobile.Tests.Tools
{
    public class Base128HelperTests
    {
        [Fact]
        public void FrameLengthPrefix_RoundTripsThroughTheStream()
        {
            // 300 is 100101100 in binary. Its low seven bits are 0x2C, and adding the continuation
            // bit gives 0xAC; the rest, 300 >> 7 = 2, gives 0x02.
            Assert.Equal(new byte[] { 0xAC, 0x02 }, Base128Helper.GetVariantBytes(300));

            var stream = new MemoryStream();
            // 127 and 128 sit either side of the one-byte limit, and int.MaxValue needs five
            // bytes.
            foreach (var value in new[] { 0, 127, 128, 300, int.MaxValue })
            {
                var bytes = Base128Helper.GetVariantBytes(value);
                stream.Write(bytes, 0, bytes.Length);
            }

            stream.Position = 0;
            foreach (var expected in new[] { 0, 127, 128, 300, int.MaxValue })
            {
                Assert.True(Base128Helper.TryReadVarInt(stream, out var actual));
                Assert.Equal(expected, actual);
            }
        }

        [Fact]
        public void TryReadVarInt_IsFalseWhileTheVarIntIsIncomplete()
        {
            // 0xAC has its continuation bit set, so a second byte is needed that the stream lacks.
            var stream = new MemoryStream(new byte[] { 0xAC });

            Assert.False(Base128Helper.TryReadVarInt(stream, out _));
        }
    }
}
