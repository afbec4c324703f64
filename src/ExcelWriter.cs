/*
 * Writes a spreadsheet as a flat series of binary records: each record is an id, a byte length,
 * some 16-bit words and then raw data bytes. Callers must write BeginBook, one WriteSheet entry
 * per sheet, EndBook, and then each sheet's body between BeginSheet and EndSheet, in the same
 * order as the entries. This order matters because each BeginSheet patches the oldest entry's
 * first four body bytes with the current offset. WriteFile is separate and builds a whole workbook
 * through ExcelLibrary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ExcelLibrary.SpreadSheet;

namespace Deep
{
    /// <summary>
    /// An experimental and naive implementation of writing to an Excel file.
    /// </summary>
    public sealed class ExcelWriter : BinaryWriter
    {
        /// <summary>
        /// Body positions of sheet entries still awaiting their offset, oldest first.
        /// </summary>
        Queue<long> sheets = new Queue<long>();

        /// <summary>
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public ExcelWriter(string path) : base(new FileStream(path, FileMode.Create)) { }

        /// <summary>
        /// The length counts the words plus the dataSize bytes the caller writes next, so four
        /// words and 7 data bytes give 15.
        /// </summary>
        private void WriteRecord(UInt16 id, UInt16[] value, int dataSize)
        {
            Write(id);
            Write((UInt16)(value.Length * 2 + dataSize));
            for (var i = 0; i < value.Length; i++)
                Write(value[i]);
        }

        private void WriteBeginBookOrSheet(bool isSheet)
        {
            WriteRecord(0x0809, new[] { (UInt16)0x500, isSheet ? (UInt16)0x10 : (UInt16)0x05, (UInt16)2412, (UInt16)1993 }, 0);
        }

        private void WriteEndBookOrSheet()
        {
            WriteRecord(0x0A, new UInt16[] { }, 0);
        }

        public void BeginBook()
        {
            WriteBeginBookOrSheet(false);
        }

        public void EndBook()
        {
            WriteEndBookOrSheet();
        }

        public void WriteSheet(string name)
        {
            // Adding 4 skips the id and length still to be written, so the saved spot is this
            // record's first body word.
            sheets.Enqueue(BaseStream.Position + 4);
            WriteRecord(0x85, new UInt16[] { 0, 0, 0 }, name.Length + 1);
            Write((byte)name.Length);
            Write(Encoding.ASCII.GetBytes(name));
        }

        private void WriteDimension(int rows, int cols)
        {
            WriteRecord(0x200, new UInt16[] { 0, (UInt16)rows, 0, (UInt16)cols, 0 }, 0);
        }

        public void BeginSheet(Int32 rows, Int32 cols)
        {
            if (sheets.Count > 0)
            {
                var pos = BaseStream.Position;
                BaseStream.Position = sheets.Dequeue();
                // Overwrites the two zero words with the current position as four bytes, then
                // returns to the end to carry on writing.
                Write((Int32)pos);
                BaseStream.Position = pos;
            }
            WriteBeginBookOrSheet(true);
            WriteDimension(rows, cols);
        }

        public void EndSheet()
        {
            WriteEndBookOrSheet();
        }

        public void WriteCell(int row, int col, string value)
        {
            // For "Integer" this writes the words row, col, 0, 7 and a length of 15, followed by 7
            // ASCII bytes.
            WriteRecord(0x204, new UInt16[] { (UInt16)row, (UInt16)col, 0, (UInt16)value.Length }, value.Length);
            Write(Encoding.ASCII.GetBytes(value));
        }

        public void WriteCell(int row, int col, int value)
        {
            WriteRecord(0x027E, new UInt16[] { (UInt16)row, (UInt16)col, 0 }, 4);
            // Shifts the value left two bits and sets the low bits to 2, so 10 is written as 42 in
            // four bytes.
            Write((value << 2) | 2);
        }

        public void WriteCell(int row, int col, double value)
        {
            WriteRecord(0x0203, new UInt16[] { (UInt16)row, (UInt16)col, 0 }, 8);
            Write(value);
        }

        public void WriteEmpty(int row, int col)
        {
            WriteRecord(0x201, new UInt16[] { (UInt16)row, (UInt16)col, 0 }, 0);
        }

        /// <summary>
        /// Write a fully populated row and col string table to file
        /// </summary>
        /// <param name="fileName">Output file</param>
        /// <param name="table">Array of [sheet][row][col] to write</param>
        public static void WriteFile(string fileName, string[][][] table)
        {
            var book = new Workbook();
            for (var sheetIndex = 0; sheetIndex < table.Length; sheetIndex++)
            {
                var sheet = new Worksheet("Sheet" + (sheetIndex + 1));
                for (var rowIndex = 0; rowIndex < table[sheetIndex].Length; rowIndex++)
                {
                    for (var colIndex = 0; colIndex < table[sheetIndex][rowIndex].Length; colIndex++)
                    {
                        var value = table[sheetIndex][rowIndex][colIndex];
                        // Null or blank cells stay unset.
                        if (string.IsNullOrWhiteSpace(value)) continue;
                        double dvalue;
                        // Text that double.TryParse accepts in the current culture becomes a
                        // numeric cell; anything else becomes a text cell.
                        sheet.Cells[rowIndex, colIndex] = double.TryParse(value, out dvalue) ? new Cell(dvalue) : new Cell(value);
                    }
                }
                book.Worksheets.Add(sheet);
            }
            book.Save(fileName);
        }
    }
}
