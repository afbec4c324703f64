/*
 * Writes a two-sheet file with ExcelWriter, then reads it back with ExcelReader and dumps every
 * record as a line in a text file beside it. Each line shows the offset in hex, the record id and
 * length, and then either a decoded row, column and value or the raw bytes in hex. The loop stops
 * when a record header can't be read, and it ends with an "end of file" line.
 */
using NUnit.Framework;
using System;
using System.IO;

namespace TestDeep
{
    [TestFixture]
    public static class TestExcelFile
    {
        [Test]
        public static void TestWriteAndRead()
        {
            string filePath = "demo.xls";
            var dump = Path.ChangeExtension(filePath, "txt");
            using (var write = new Deep.ExcelWriter(filePath))
            {
                write.BeginBook();

                // Both sheet entries must come before EndBook and the sheet bodies, because the
                // BeginSheet calls fill them in this same order.
                write.WriteSheet("First");
                write.WriteSheet("Second");

                write.EndBook();

                // This BeginSheet fills in the offset for the "First" entry; the BeginSheet below
                // fills in "Second".
                write.BeginSheet(4, 2);
                write.WriteCell(0, 0, "Sheet one");
                write.WriteCell(1, 0, "Integer");
                write.WriteCell(1, 1, 10);
                write.WriteCell(2, 0, "Double");
                write.WriteCell(2, 1, 1.5);
                write.WriteCell(3, 0, "Empty");
                write.EndSheet();

                write.BeginSheet(4, 2);
                write.WriteCell(0, 0, "Sheet two");
                write.WriteCell(1, 0, "Integer");
                write.WriteCell(1, 1, 20);
                write.WriteCell(2, 0, "Double");
                write.WriteCell(2, 1, 3.45);
                write.WriteCell(3, 0, "Empty");
                write.EndSheet();

                write.Close();
            }
            using (var read = new Deep.ExcelReader(filePath))
            {
                using (var dumpFile = new StreamWriter(dump, false))
                {
                    bool eof = false;
                    do
                    {
                        // The offset is written before the read, so the final line still shows
                        // where the stream ended.
                        dumpFile.Write("{0:x8} |", read.BaseStream.Position);
                        try
                        {
                            // At the end of the stream ReadUInt16 throws EndOfStreamException,
                            // which is an IOException and is caught below.
                            var id = read.ReadRecordType();
                            dumpFile.Write(" {0:x4} ({1:d2})", id.Item1, id.Item2);
                            switch (id.Item1)
                            {
                                // Each of these cases reads two words as row and column, skips
                                // three bytes and then reads the value.
                                case 0x02:
                                {
                                    var v16 = read.ReadRecordInt16();
                                    dumpFile.Write(" r={0,-4} c={1,-4} i={2}", v16.Item1, v16.Item2, v16.Item3);
                                    break;
                                }
                                case 0x03:
                                {
                                    var vd = read.ReadRecordDouble();
                                    dumpFile.Write(" r={0,-4} c={1,-4} d={2}", vd.Item1, vd.Item2, vd.Item3);
                                    break;
                                }
                                case 0x04:
                                {
                                    var vs = read.ReadRecordString();
                                    dumpFile.Write(" r={0,-4} c={1,-4} s={2}", vs.Item1, vs.Item2, vs.Item3);
                                    break;
                                }
                                case 0x0A:
                                {
                                    // An end record from the writer has length 0, so this seek
                                    // moves nothing, but the next read still starts at a header.
                                    read.SkipRecord(id.Item2);
                                    break;
                                }
                                default:
                                {
                                    // Any other id has its whole body printed byte by byte in hex,
                                    // so the next read lands on a header.
                                    foreach (var b in read.ReadRecordBytes(id.Item2))
                                    {
                                        dumpFile.Write(" {0:x2}", b);
                                    }
                                    break;
                                }
                            }
                        }
                        catch (IOException)
                        {
                            dumpFile.Write(" end of file");
                            eof = true;
                        }
                        dumpFile.WriteLine();
                    } while (!eof);
                    dumpFile.Close();
                }
                read.Close();
            }
        }
    }
}
