// Stand-in for the Excel interop types (Microsoft.Office.Interop.Excel) that MjDataGrid's export calls.
// There is no Excel here: starting the application fails as it does on a PC without Excel installed.
// Members typed dynamic are those whose real types (Font, PageSetup, Shapes) MjWpfControls holds itself.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }

    public enum XlVAlign { xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignBottom = -4107 }

    public enum XlCellType { xlCellTypeLastCell = 11 }

    public class Application
    {
        /// <summary>Fails with "class not registered", as creating Excel does where it is not installed.</summary>
        public Application() => throw new COMException("Excel is not installed.", unchecked((int)0x80040154));

        public Workbooks Workbooks { get; }
        public bool Interactive { get; set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, params object[] options) => null;
    }

    public class Workbook
    {
        public Sheets Sheets { get; }
        public Sheets Worksheets { get; }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets : IEnumerable
    {
        public object this[object Index] => null;

        public IEnumerator GetEnumerator()
        {
            yield break;
        }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get; }
        public Range Columns { get; }
        public Range UsedRange { get; }
        public dynamic Shapes { get; }
        public dynamic PageSetup { get; }
    }

    public class Range : IEnumerable
    {
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get { return null; }
            set { }
        }

        public int Row { get; }
        public int Column { get; }
        public Range Cells { get; }
        public Range Columns { get; }
        public dynamic Font { get; }
        public dynamic Value { get; set; }
        public dynamic Value2 { get; set; }
        public dynamic NumberFormat { get; set; }
        public dynamic ColumnWidth { get; set; }
        public dynamic RowHeight { get; set; }
        public dynamic HorizontalAlignment { get; set; }
        public dynamic VerticalAlignment { get; set; }
        public dynamic Left { get; }
        public dynamic Top { get; }

        public Range SpecialCells(XlCellType Type, object Value = null) => null;

        public dynamic Insert(object Shift = null, object CopyOrigin = null) => null;

        public IEnumerator GetEnumerator()
        {
            yield break;
        }
    }

    public class Shape
    {
    }
}
