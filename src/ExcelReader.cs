using System;
using System.IO;
using System.Linq;

namespace Deep
{ 
    /// <summary>
    /// An experimental and naive implementation of reading from an Excel file.
    /// </summary>
    public sealed class ExcelReader : BinaryReader
    {
        /// <summary>
        /// FileMode.Open requires the file to exist already; it is opened for reading only.
        /// </summary>
        public ExcelReader(string path) : base(new FileStream(path,FileMode.Open,FileAccess.Read)) { }

        /// <summary>
        /// Read the type of the next record
        /// </summary>
        /// <returns>Returns the id and length of the current record</returns>
        public Tuple<UInt16, UInt16> ReadRecordType()
        {
            // The record id comes first, then the length, both little-endian 16-bit, as
            // ExcelWriter writes them.
            var id = ReadUInt16();
            return Tuple.Create(id, ReadUInt16());
        }

        /// <summary>
        /// Read the remainder of the current record as a byte array
        /// </summary>
        /// <param name="length">Remaining bytes in the record</param>
        /// <returns>All available bytes in the record as a array</returns>
        public byte[] ReadRecordBytes(UInt16 length)
        {
            return ReadBytes(length);
        }

        /// <summary>
        /// Skip the remainder of the current record
        /// </summary>
        /// <param name="length">Remainder length in the record</param>
        public void SkipRecord(UInt16 length)
        {
            // This seeks relative to the current position, so no payload bytes may have been read
            // yet.
            BaseStream.Seek(length, SeekOrigin.Current);
        }

        /// <summary>
        /// Read the current record as an integer value
        /// </summary>
        /// <returns>Integer contents of the current record</returns>
        public Tuple<UInt16,UInt16,Int16> ReadRecordInt16()
        {
            var row = ReadUInt16();
            var col = ReadUInt16();
            // Three bytes after the row and column are skipped before the value is read.
            BaseStream.Seek(3, SeekOrigin.Current);
            return Tuple.Create(row, col, ReadInt16());
        }

        /// <summary>
        /// Read the current record as a double (floating point) value
        /// </summary>
        /// <returns>Double (floating point) contents of the current record</returns>
        public Tuple<UInt16, UInt16, Double> ReadRecordDouble()
        {
            var row = ReadUInt16();
            var col = ReadUInt16();
            BaseStream.Seek(3, SeekOrigin.Current);
            return Tuple.Create(row, col, ReadDouble());
        }

        /// <summary>
        /// Read the current record as a string
        /// </summary>
        /// <returns>String contents of the current record</returns>
        public Tuple<UInt16, UInt16, string> ReadRecordString()
        {
            var row = ReadUInt16();
            var col = ReadUInt16();
            BaseStream.Seek(3, SeekOrigin.Current);
            // ReadString expects a BinaryReader length prefix ahead of the characters.
            return Tuple.Create(row, col, ReadString());
        }
    }
}
