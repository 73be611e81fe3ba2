// Stand-in for the Excel host (Microsoft.Office.Interop.Excel), which needs Excel and COM and so
// cannot run here. Only the types and members that F_main.ReadExcel calls exist. It reads the
// sheets of an .xls or .xlsx workbook with ExcelDataReader; sheets, rows and columns count from 1.
namespace Microsoft.Office.Interop.Excel
{
    using System.Collections.Generic;
    using System.IO;
    using ExcelDataReader;

    public enum XlCellType { xlCellTypeLastCell = 11 }

    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(Filename);
        }
    }

    public class Workbook
    {
        internal Workbook(string file)
        {
            // The file is read whole and released at once, as Close would release it.
            using (Stream stream = File.OpenRead(file))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<string[]>();
                    while (reader.Read())
                    {
                        var row = new string[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString();
                        rows.Add(row);
                    }
                    Sheets.List.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
        }

        public Sheets Sheets { get; } = new Sheets();

        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();

        /// <summary>Sheets[1] is the first sheet.</summary>
        public object this[object Index]
        {
            get { return List[(int)Index - 1]; }
        }
    }

    public class Worksheet
    {
        internal Worksheet(List<string[]> rows) { Cells = new Range(rows, 0, 0); }

        public Range Cells { get; }
    }

    /// <summary>A single cell, or the whole sheet when it is Worksheet.Cells.</summary>
    public class Range
    {
        private readonly List<string[]> rows;

        internal Range(List<string[]> rows, int row, int column)
        {
            this.rows = rows;
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }

        public object Text
        {
            get { return Row <= rows.Count && Column <= rows[Row - 1].Length ? rows[Row - 1][Column - 1] : ""; }
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(rows, (int)RowIndex, (int)ColumnIndex); }
        }

        /// <summary>The last cell is on the last row that holds any value.</summary>
        public Range SpecialCells(XlCellType Type, object Value)
        {
            int last = rows.Count;
            while (last > 0 && System.Array.TrueForAll(rows[last - 1], c => c == ""))
                last--;
            return new Range(rows, last, last == 0 ? 0 : rows[last - 1].Length);
        }
    }
}
