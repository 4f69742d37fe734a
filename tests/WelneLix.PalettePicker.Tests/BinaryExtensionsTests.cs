/*
 * Checks the Adobe-style string helpers on the endian binary reader and writer. Each test writes
 * or builds raw bytes in a memory stream, compares them with the expected layout, then rewinds and
 * reads the string back.
 */
using System.IO;
using MiscUtil.IO;
using WelneLix.PalettePicker.Serialisation.Extensions;
using Xunit;

namespace WelneLix.PalettePicker.Tests
{
    public class BinaryExtensionsTests
    {
        [Fact]
        public void AdobeStringWithTwoByteLengthRoundTrips()
        {
            var stream = new MemoryStream();
            new EndianBinaryWriter(stream).WriteAdobeString2ByteLength("Sky");

            // Length 4 counts the three UTF-16 units of Sky plus a zero terminator, and both the
            // length and each unit appear high byte first.
            Assert.Equal(new byte[] { 0, 4, 0, (byte)'S', 0, (byte)'k', 0, (byte)'y', 0, 0 }, stream.ToArray());
            stream.Position = 0;
            var reader = new EndianBinaryReader(stream);
            Assert.Equal("Sky", reader.ReadAdobeString2ByteLength());
            // The position equalling the length shows that the reader also consumed the
            // terminator.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void AdobeStringWithFourByteLengthRoundTrips()
        {
            var stream = new MemoryStream();
            new EndianBinaryWriter(stream).WriteAdobeString4ByteLength("Ink");

            // This is the same layout as above, with a four-byte length prefix.
            Assert.Equal(new byte[] { 0, 0, 0, 4, 0, (byte)'I', 0, (byte)'n', 0, (byte)'k', 0, 0 }, stream.ToArray());
            stream.Position = 0;
            var reader = new EndianBinaryReader(stream);
            Assert.Equal("Ink", reader.ReadAdobeString4ByteLength());
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void DeclaredLengthOfZeroOrBeyondTheDataIsRefused()
        {
            Assert.Throws<InvalidDataException>(() =>
                new EndianBinaryReader(new MemoryStream(new byte[] { 0, 0, 0, 0 })).ReadAdobeString2ByteLength());
            // This declares four units, but only two follow.
            Assert.Throws<InvalidDataException>(() =>
                new EndianBinaryReader(new MemoryStream(new byte[] { 0, 4, 0, (byte)'S', 0, 0 })).ReadAdobeString2ByteLength());
        }
    }
}
