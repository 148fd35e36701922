/*
 * Stand-in for Microsoft Excel, which this program drives through COM (Microsoft.Office.Interop.Excel).
 * Excel is a host program that can't be had here, so this keeps only the types and members that
 * DataLogger.saveExcel calls. Cells keep what the code writes; SaveAs writes the workbook to the named
 * file as plain text: each sheet's name, then its cells row by row, tab-separated, then its pictures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignLeft = -4131 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public Workbooks Workbooks = new Workbooks();
        public bool Visible;
        public bool DisplayAlerts;
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Add(object template) { return new Workbook(); }
    }

    public class Workbook
    {
        public Worksheets Worksheets = new Worksheets();
        public object ActiveSheet { get { return Worksheets[1]; } }

        public void SaveAs(object fileName, object format, object password, object writePassword, object readOnly, object backup,
            XlSaveAsAccessMode mode, object conflict, object addToMru, object codePage, object visualLayout, object local)
        {
            StringBuilder text = new StringBuilder();
            foreach (Worksheet sheet in Worksheets.Sheets)
                sheet.Write(text);
            File.WriteAllText((string)fileName, text.ToString());
        }

        public void Close(object saveChanges, object fileName, object routeWorkbook) { }
    }

    public class Worksheets
    {
        internal List<Worksheet> Sheets = new List<Worksheet> { new Worksheet("Sheet1"), new Worksheet("Sheet2"), new Worksheet("Sheet3") };
        public Worksheet this[int index] { get { return Sheets[index - 1]; } }
    }

    public class Worksheet
    {
        public string Name;
        internal SortedDictionary<int, SortedDictionary<int, object>> Cells = new SortedDictionary<int, SortedDictionary<int, object>>();
        internal Pictures pictures = new Pictures();

        public Worksheet(string name) { Name = name; }

        public Pictures Pictures(object index) { return pictures; }
        /// <summary>The whole sheet; indexing it by "B1" or by a column number gives a part of it.</summary>
        public Range Range { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }
        public Range Columns { get { return Range; } }
        public Range get_Range(object cell1, object cell2) { return Range[cell1]; }

        internal void Write(StringBuilder text)
        {
            text.AppendLine("[" + Name + "]");
            foreach (var row in Cells)
            {
                int column = 1;
                foreach (var cell in row.Value)
                {
                    for (; column < cell.Key; column++)
                        text.Append('\t');
                    text.Append(cell.Value);
                }
                text.AppendLine();
            }
            foreach (string picture in pictures.Files)
                text.AppendLine("picture: " + picture);
        }
    }

    public class Pictures
    {
        internal List<string> Files = new List<string>();
        public void Insert(string fileName, object converter) { Files.Add(fileName); }
    }

    public class Range
    {
        private Worksheet sheet;
        private int row, column, rows, columns;
        public object HorizontalAlignment, ColumnWidth, NumberFormat, NumberFormatLocal;

        internal Range(Worksheet sheet, int row, int column, int rows, int columns)
        {
            this.sheet = sheet; this.row = row; this.column = column; this.rows = rows; this.columns = columns;
        }

        /// <summary>A cell such as "B12", or a column number of a column range.</summary>
        public Range this[object index]
        {
            get
            {
                string name = index as string;
                if (name == null)
                    return new Range(sheet, row, column + Convert.ToInt32(index) - 1, rows, 1);
                int letters = 0, col = 0;
                for (; char.IsLetter(name[letters]); letters++)
                    col = col * 26 + char.ToUpper(name[letters]) - 'A' + 1;
                return new Range(sheet, int.Parse(name.Substring(letters)), col, 1, 1);
            }
        }

        public Range get_Resize(object rowSize, object columnSize)
        {
            return new Range(sheet, row, column, Convert.ToInt32(rowSize), Convert.ToInt32(columnSize));
        }

        /// <summary>One value, or a two-dimensional array laid out from this range's first cell.</summary>
        public void set_Value(object rangeValueDataType, object value)
        {
            object[,] values = value as object[,];
            if (values == null)
            {
                Set(row, column, value);
                return;
            }
            for (int r = 0; r < Math.Min(rows, values.GetLength(0)); r++)
                for (int c = 0; c < Math.Min(columns, values.GetLength(1)); c++)
                    Set(row + r, column + c, values[r, c]);
        }

        private void Set(int r, int c, object value)
        {
            if (!sheet.Cells.ContainsKey(r))
                sheet.Cells[r] = new SortedDictionary<int, object>();
            sheet.Cells[r][c] = value;
        }
    }
}
