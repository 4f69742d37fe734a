// Stand-in for MiscUtil.IO.EndianBinaryWriter: MiscUtil can't be had here. It holds only the
// members this project calls and writes its integers big-endian.
using System.Buffers.Binary;
using System.IO;

namespace MiscUtil.IO
{
    /// <summary>
    /// Writes big-endian integers and raw bytes to a stream.
    /// </summary>
    public class EndianBinaryWriter : BinaryWriter
    {
        public EndianBinaryWriter(Stream stream)
            : base(stream)
        {
        }

        public override void Write(ushort value)
        {
            base.Write(BinaryPrimitives.ReverseEndianness(value));
        }

        public override void Write(uint value)
        {
            base.Write(BinaryPrimitives.ReverseEndianness(value));
        }
    }
}
