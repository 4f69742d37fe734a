using System.IO;
using System.Text;
using MiscUtil.IO;

namespace WelneLix.PalettePicker.Serialisation.Extensions
{
    /// <summary>
    /// http://www.codeproject.com/Articles/26239/Binary-Reader-and-Writer-for-Endianness-Genericity
    /// </summary>
    public static class BinaryExtensions
    {
        /// <summary>
        /// First reads two bytes as an int indicating the length of the string to read
        /// </summary>
        public static string ReadAdobeString2ByteLength(this EndianBinaryReader reader)
        {
            // The length prefix counts UTF-16 characters including the terminator, so it is turned
            // into a byte count first.
            int byteCount = GetStringByteCount(reader, reader.ReadUInt16());
            // Text is big-endian UTF-16 without a byte order mark.
            string result = new UnicodeEncoding(true, false).GetString(reader.ReadBytes(byteCount));

            // Seek past the final terminating character
            reader.Seek(2, SeekOrigin.Current);

            return result;
        }

        /// <summary>
        /// First reads four bytes as an int indicating the length of the string to read
        /// </summary>
        public static string ReadAdobeString4ByteLength(this EndianBinaryReader reader)
        {
            int byteCount = GetStringByteCount(reader, reader.ReadUInt32());
            string result = new UnicodeEncoding(true, false).GetString(reader.ReadBytes(byteCount));

            // Seek past the final terminating character
            reader.Seek(2, SeekOrigin.Current);

            return result;
        }

        /// <summary>
        /// A declared length of 3 means two characters plus terminator, giving (3 - 1) * 2 = 4
        /// bytes to read.
        /// </summary>
        private static int GetStringByteCount(EndianBinaryReader reader, long declaredLength)
        {
            if (declaredLength < 1)
                throw new InvalidDataException("String length must include the terminating character.");

            long byteCount = (declaredLength - 1) * 2;
            Stream stream = reader.BaseStream;
            // Rejects lengths beyond the stream before allocating, and keeps the later int cast
            // from overflowing.
            if (byteCount > int.MaxValue || byteCount > stream.Length - stream.Position)
                throw new InvalidDataException("String length exceeds the remaining data.");

            return (int)byteCount;
        }

        /// <summary>
        /// Serialises a string with a two byte length indicator
        /// </summary>
        public static void WriteAdobeString2ByteLength(this EndianBinaryWriter writer, string value)
        {
            var data = new UnicodeEncoding(true, false).GetBytes(value);
            // Length counts UTF-16 code units, matching the reader's two bytes per character.
            // The cast wraps silently for strings of 65535 or more characters.
            writer.Write((ushort)(value.Length + 1));
            writer.Write(data);

            // Terminate with two null bytes
            writer.Write(new byte[2]);
        }

        /// <summary>
        /// Serialises a string with a four byte length indicator
        /// </summary>
        public static void WriteAdobeString4ByteLength(this EndianBinaryWriter writer, string value)
        {
            var data = new UnicodeEncoding(true, false).GetBytes(value);
            writer.Write((uint)(value.Length + 1));
            writer.Write(data);

            // Terminate with two null bytes
            writer.Write(new byte[2]);
        }
    }
}
