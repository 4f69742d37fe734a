// Stand-in for MiscUtil.IO.EndianBinaryReader: MiscUtil can't be had here. It holds only the
// members this project calls and reads its integers big-endian.
using System.Buffers.Binary;
using System.IO;

namespace MiscUtil.IO
{
    /// <summary>
    /// Reads big-endian integers and raw bytes from a stream.
    /// </summary>
    public class EndianBinaryReader : BinaryReader
    {
        public EndianBinaryReader(Stream stream)
            : base(stream)
        {
        }

        public override ushort ReadUInt16()
        {
            return BinaryPrimitives.ReverseEndianness(base.ReadUInt16());
        }

        public override uint ReadUInt32()
        {
            return BinaryPrimitives.ReverseEndianness(base.ReadUInt32());
        }

        /// <summary>
        /// Moves the position within the underlying stream.
        /// </summary>
        public void Seek(int offset, SeekOrigin origin)
        {
            BaseStream.Seek(offset, origin);
        }
    }
}
