using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Security;

namespace Deep {
	/// <summary>
	/// This provides methods for generating XML Spreadsheet 2003 files.
	/// </summary>
	public sealed
	class XmlWriter : StreamWriter {
		/// <summary>
		/// FileMode.Create overwrites an existing file at the path.
		/// </summary>
		public
		XmlWriter(string path)
		: base(new FileStream(path, FileMode.Create)) {
		} // XmlWriter

		public
		void BeginBook() {
			WriteLine("<?xml version=\"1.0\"?>");
			WriteLine("<?mso-application progid=\"Excel.Sheet\"?>");
			WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"");
			WriteLine(" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"");
			WriteLine(" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
		} // BeginBook

		public
		void EndBook() {
			WriteLine("</Workbook>");
		} // EndBook

		public
		void BeginSheet(string name, int rows, int cols) {
			WriteLine(" <Worksheet ss:Name=\"" + name + "\">");
			// Counts use the invariant culture so digit grouping cannot break the attribute
			// values.
			WriteLine("  <Table ss:ExpandedColumnCount=\"" + cols.ToString(CultureInfo.InvariantCulture) + "\" ss:ExpandedRowCount=\"" + rows.ToString(CultureInfo.InvariantCulture) + "\" x:FullColumns=\"1\" x:FullRows=\"1\">");
		} // BeginSheet

		public
		void EndSheet() {
			WriteLine("  </Table>");
			WriteLine(" </Worksheet>");
		} // EndSheet

		public
		void BeginRow() {
			WriteLine("   <Row>");
		} // BeginRow

		public
		void EndRow() {
			WriteLine("   </Row>");
		} // EndRow		

		// N.B. The col indices should be in strictly ascending order.

		public
		void WriteCell(int col, string value) {
			// Escapes XML special characters so text such as "a<b" stays well formed.
			WriteLine("    <Cell ss:Index=\"" + col + "\"><Data ss:Type=\"String\">" + SecurityElement.Escape(value) + "</Data></Cell>");
		} // WriteCell

		public
		void WriteCell(int col, int value) {
			WriteLine("    <Cell ss:Index=\"" + col + "\"><Data ss:Type=\"Number\">" + value.ToString(CultureInfo.InvariantCulture) + "</Data></Cell>");
		} // WriteCell

		public
		void WriteCell(int col, double value) {
			// Invariant culture writes 1.5 as "1.5", not "1,5", whatever the current locale.
			WriteLine("    <Cell ss:Index=\"" + col + "\"><Data ss:Type=\"Number\">" + value.ToString(CultureInfo.InvariantCulture) + "</Data></Cell>");
		} // WriteCell

		public static
		void WriteFile(string fileName, string[][][] table) {
			using(var file = new XmlWriter(fileName)) {
				file.BeginBook();

				var sheetNumber = 1;

				foreach(var sheet in table) {
					// The column count is the longest row, 0 for a sheet with no rows.
					file.BeginSheet("Sheet" + sheetNumber++, sheet.Length, sheet.Select(row => row.Length).DefaultIfEmpty().Max());

					foreach(var row in sheet) {
						file.BeginRow();

						// Cells carry explicit 1-based indices, so skipped blank cells leave gaps
						// without shifting later cells.
						var columnNumber = 0;

						foreach(var cell in row) {
							double number;
							// Parses with the current culture, so a cell holding "1,5" may be read
							// differently by locale.
							if(double.TryParse(cell, out number))
								file.WriteCell(1 + columnNumber++, number);
							else if(!string.IsNullOrWhiteSpace(cell))
								file.WriteCell(1 + columnNumber++, cell);
							else
								columnNumber++;
						} // for each cell in row

						file.EndRow();
					} // for each row in sheet

					file.EndSheet();
				} // for each sheet in table

				file.EndBook();
				file.Close();
			} // using
		} // WriteFile
	} // class XmlWriter
} // namespace Deep
