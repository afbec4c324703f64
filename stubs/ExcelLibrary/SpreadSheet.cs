// Stand-in for ExcelLibrary.SpreadSheet (not served by any registry): only the members that
// ExcelWriter.WriteFile calls. The .xls file itself is written by NPOI's HSSFWorkbook.
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    /// <summary>A number or a text held by one cell.</summary>
    public class Cell
    {
        public object Value { get; private set; }

        public Cell(double value) { Value = value; }

        public Cell(string value) { Value = value; }
    }

    /// <summary>The cells of a sheet, addressed by row and column from 0.</summary>
    public class CellCollection
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, Cell>> Rows = new SortedDictionary<int, SortedDictionary<int, Cell>>();

        public Cell this[int row, int column]
        {
            set
            {
                SortedDictionary<int, Cell> cells;
                if (!Rows.TryGetValue(row, out cells)) Rows[row] = cells = new SortedDictionary<int, Cell>();
                cells[column] = value;
            }
        }
    }

    public class Worksheet
    {
        public string Name { get; private set; }
        public CellCollection Cells { get; private set; }

        public Worksheet(string name)
        {
            Name = name;
            Cells = new CellCollection();
        }
    }

    public class Workbook
    {
        public List<Worksheet> Worksheets { get; private set; }

        public Workbook()
        {
            Worksheets = new List<Worksheet>();
        }

        /// <summary>Writes the sheets to an Excel 97-2003 (.xls) file.</summary>
        public void Save(string path)
        {
            var book = new HSSFWorkbook();
            foreach (var worksheet in Worksheets)
            {
                var sheet = book.CreateSheet(worksheet.Name);
                foreach (var row in worksheet.Cells.Rows)
                {
                    var sheetRow = sheet.CreateRow(row.Key);
                    foreach (var cell in row.Value)
                    {
                        if (cell.Value == null) continue;
                        var sheetCell = sheetRow.CreateCell(cell.Key);
                        if (cell.Value.Value is double) sheetCell.SetCellValue((double)cell.Value.Value);
                        else sheetCell.SetCellValue((string)cell.Value.Value);
                    }
                }
            }
            using (var stream = new FileStream(path, FileMode.Create)) book.Write(stream);
        }
    }
}
