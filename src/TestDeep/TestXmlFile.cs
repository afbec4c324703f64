/*
 * Writes demo.xml in the working directory through XmlWriter: two sheets, each declared as 3 rows
 * by 2 columns to match the three rows written, with cell indices in ascending order. The test has
 * no assertions, so it passes whenever writing completes without an exception.
 */
using System;

using NUnit.Framework;

using Deep;

namespace TestDeep {
	[TestFixture]
	public static
	class TestXmlFile {
		[Test]
		public static
		void TestWrite() {
			using(var file = new XmlWriter("demo.xml")) {
				file.BeginBook();

				file.BeginSheet("First", 3, 2);

				file.BeginRow();
				file.WriteCell(1, "Sheet one");
				file.EndRow();

				file.BeginRow();
				file.WriteCell(1, "Integer");
				file.WriteCell(2, 10);
				file.EndRow();

				file.BeginRow();
				file.WriteCell(1, "Double");
				file.WriteCell(2, 1.5);
				file.EndRow();

				file.EndSheet();

				file.BeginSheet("Second", 3, 2);

				file.BeginRow();
				file.WriteCell(1, "Sheet two");
				file.EndRow();

				file.BeginRow();
				file.WriteCell(1, "Integer");
				file.WriteCell(2, 20);
				file.EndRow();

				file.BeginRow();
				file.WriteCell(1, "Double");
				file.WriteCell(2, 3.45);
				file.EndRow();

				file.EndSheet();

				file.EndBook();
				file.Close();
			}
		} // TestWrite
	} // TestXmlFile
} // namespace TestDeep
