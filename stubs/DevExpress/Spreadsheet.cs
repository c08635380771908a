// Stand-in for DevExpress (spreadsheet). It reads and writes no file format: a loaded workbook is one empty sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xlsx, Xls }

    public class Workbook : IDisposable
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public void CreateNewDocument()
        {
            Worksheets.Clear();
            Worksheets.Add();
        }

        public void LoadDocument(string fileName) => LoadDocument(fileName, DocumentFormat.Undefined);

        /// <summary>
        /// The file's contents are never read. Any existing file becomes one empty sheet named
        /// Sheet1, whereas DevExpress loads the workbook from it.
        /// </summary>
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException(null, fileName);
            CreateNewDocument();
        }

        public void SaveDocument(string fileName) => SaveDocument(fileName, DocumentFormat.Undefined);

        /// <summary>
        /// Writes no file, unlike DevExpress, which saves the workbook to fileName.
        /// </summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
        }

        public void Dispose()
        {
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public Worksheet this[int index] => sheets[index];

        public int Count => sheets.Count;

        public Worksheet Add()
        {
            var sheet = new Worksheet { Name = "Sheet" + (sheets.Count + 1) };
            sheets.Add(sheet);
            return sheet;
        }

        public void RemoveAt(int index) => sheets.RemoveAt(index);

        internal void Clear() => sheets.Clear();

        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => sheets.GetEnumerator();
    }

    public class Worksheet
    {
        public string Name { get; set; }

        public RangeProvider Range { get; } = new RangeProvider();

        /// <summary>
        /// Always A1, whatever the sheet holds.
        /// </summary>
        public Range GetUsedRange() => new Range("A1");

        public void MergeCells(Range range)
        {
        }

        public void CopyFrom(Worksheet source)
        {
        }
    }

    public class RangeProvider
    {
        public Range this[string reference] => new Range(reference);
    }

    public class Range
    {
        internal Range(string reference) => Reference = reference;

        public string Reference { get; }
        public int BottomRowIndex => 0;
        public int RightColumnIndex => 0;
        public object Value { get; set; }
        public Alignment Alignment { get; } = new Alignment();
        public double RowHeight { get; set; }
    }

    public class Alignment
    {
        public bool WrapText { get; set; }
    }
}
