// Stand-in for Syncfusion.XlsIO (not served here): the members the export, the import and the import template call.
// Workbooks live in ClosedXML workbooks, which read and write .xlsx for real; CSV ("Open/SaveAs(stream, separator)")
// is read and written here: every CSV field is read as text, and a sheet is written as its cells' display texts.
// Indices follow XlsIO: Range[row, column], Row and Column are 1-based; the arrays (Rows, Columns, Cells,
// Worksheets) are 0-based. Rows and Columns cover the sheet's used range.
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Excel2016,
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }

        bool UseFastRecordParsing { get; set; }

        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int worksheetsQuantity);

        IWorkbook Create(string[] names);

        IWorkbook Open(Stream stream);

        IWorkbook Open(Stream stream, string separator);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        void SaveAs(Stream stream);

        void SaveAs(Stream stream, string separator);

        void Close();
    }

    public interface IWorksheets
    {
        int Count { get; }

        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        string Name { get; }

        IWorkbook Workbook { get; }

        /// <summary>The whole sheet; index it with [row, column] (1-based).</summary>
        IRange Range { get; }

        IRange UsedRange { get; }

        IRange[] Rows { get; }

        IRange[] Columns { get; }

        int ImportData(IEnumerable arrObject, int firstRow, int firstColumn, bool includeHeader);

        int ImportDataColumn(DataColumn dataColumn, bool isFieldNameShown, int firstRow, int firstColumn);

        int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn);
    }

    public interface IRange
    {
        IWorksheet Worksheet { get; }

        int Row { get; }

        int Column { get; }

        int LastRow { get; }

        int LastColumn { get; }

        IRange this[int row, int column] { get; }

        IRange[] Cells { get; }

        bool IsBlank { get; }

        string Text { get; set; }

        string Value { get; }

        string DisplayText { get; }

        bool HasDateTime { get; }

        DateTime DateTime { get; }

        bool HasNumber { get; }

        double Number { get; }

        string NumberFormat { get; set; }

        ICommentShape AddComment();
    }

    public interface ICommentShape
    {
        bool AutoSize { get; set; }

        string Text { get; set; }
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new ExcelApplication();

        /// <summary>
        /// Dispose releases nothing in this stub, unlike Syncfusion's ExcelEngine, whose Dispose
        /// frees the resources the engine holds. Here a workbook's ClosedXML resources go only when
        /// its Close is called.
        /// </summary>
        public void Dispose()
        {
        }
    }

    sealed class ExcelApplication : IApplication, IWorkbooks
    {
        /// <summary>
        /// DefaultVersion and UseFastRecordParsing are stored but never read in this stub. Every
        /// workbook it creates or opens is a ClosedXML .xlsx workbook, whereas in XlsIO
        /// DefaultVersion chooses the file format of new workbooks.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Excel2016;

        public bool UseFastRecordParsing { get; set; }

        public IWorkbooks Workbooks => this;

        public IWorkbook Create(int worksheetsQuantity) =>
            Create(Enumerable.Range(1, worksheetsQuantity).Select(i => $"Sheet{i}").ToArray());

        public IWorkbook Create(string[] names)
        {
            var book = new XLWorkbook();
            foreach (var name in names)
                book.AddWorksheet(name);
            return new Workbook(book);
        }

        public IWorkbook Open(Stream stream)
        {
            if (!stream.CanSeek)
            {
                var copy = new MemoryStream();
                stream.CopyTo(copy);
                copy.Position = 0;
                stream = copy;
            }
            return new Workbook(new XLWorkbook(stream));
        }

        public IWorkbook Open(Stream stream, string separator)
        {
            var book = new XLWorkbook();
            var sheet = book.AddWorksheet("Sheet1");
            using var reader = new StreamReader(stream, Encoding.UTF8, detectEncodingFromByteOrderMarks: true, leaveOpen: true);
            var row = 1;
            foreach (var fields in Csv.Read(reader, separator))
            {
                for (var column = 0; column < fields.Count; column++)
                {
                    if (fields[column].Length > 0)
                        sheet.Cell(row, column + 1).Value = fields[column];
                }
                row++;
            }
            return new Workbook(book);
        }
    }

    sealed class Workbook : IWorkbook, IWorksheets
    {
        readonly List<Worksheet> worksheets;

        public Workbook(XLWorkbook book)
        {
            Book = book;
            worksheets = book.Worksheets.Select(sheet => new Worksheet(this, sheet)).ToList();
        }

        public XLWorkbook Book { get; }

        public IWorksheets Worksheets => this;

        public int Count => worksheets.Count;

        public IWorksheet this[int index] => worksheets[index];

        public void SaveAs(Stream stream) => Book.SaveAs(stream);

        /// <summary>Writes the first worksheet as CSV (UTF-8 with a byte order mark), one line per used row.</summary>
        public void SaveAs(Stream stream, string separator)
        {
            using var writer = new StreamWriter(stream, new UTF8Encoding(true), leaveOpen: true);
            foreach (var row in worksheets[0].Rows)
                writer.Write(string.Join(separator, row.Cells.Select(cell => Csv.Quote(cell.DisplayText, separator))) + "\r\n");
        }

        public void Close() => Book.Dispose();
    }

    sealed class Worksheet : IWorksheet
    {
        public Worksheet(Workbook workbook, IXLWorksheet sheet)
        {
            WorkbookImpl = workbook;
            Sheet = sheet;
        }

        public Workbook WorkbookImpl { get; }

        public IXLWorksheet Sheet { get; }

        public string Name => Sheet.Name;

        public IWorkbook Workbook => WorkbookImpl;

        public IRange Range => new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);

        public IRange UsedRange
        {
            get
            {
                var used = Sheet.RangeUsed(XLCellsUsedOptions.Contents);
                return used == null
                    ? new Range(this, 1, 1, 0, 0)
                    : new Range(this, used.FirstRow().RowNumber(), used.FirstColumn().ColumnNumber(), used.LastRow().RowNumber(), used.LastColumn().ColumnNumber());
            }
        }

        public IRange[] Rows => ((Range)UsedRange).Rows;

        public IRange[] Columns => ((Range)UsedRange).Columns;

        public int ImportData(IEnumerable arrObject, int firstRow, int firstColumn, bool includeHeader)
        {
            var itemType = arrObject.GetType().GetInterfaces().Concat(new[] { arrObject.GetType() })
                .FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                ?.GetGenericArguments()[0] ?? typeof(object);
            var properties = itemType.GetProperties().Where(property => property.CanRead && property.GetIndexParameters().Length == 0).ToList();

            var row = firstRow;
            if (includeHeader)
            {
                for (var i = 0; i < properties.Count; i++)
                    Cells.Write(Sheet.Cell(row, firstColumn + i), properties[i].Name);
                row++;
            }
            var count = 0;
            foreach (var item in arrObject)
            {
                for (var i = 0; i < properties.Count; i++)
                    Cells.Write(Sheet.Cell(row, firstColumn + i), item == null ? null : properties[i].GetValue(item));
                row++;
                count++;
            }
            return count;
        }

        public int ImportDataColumn(DataColumn dataColumn, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            var row = firstRow;
            if (isFieldNameShown)
                Cells.Write(Sheet.Cell(row++, firstColumn), dataColumn.ColumnName);
            foreach (DataRow dataRow in dataColumn.Table.Rows)
                Cells.Write(Sheet.Cell(row++, firstColumn), dataRow[dataColumn]);
            return dataColumn.Table.Rows.Count;
        }

        public int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            var row = firstRow;
            if (isFieldNameShown)
            {
                for (var i = 0; i < dataTable.Columns.Count; i++)
                    Cells.Write(Sheet.Cell(row, firstColumn + i), dataTable.Columns[i].ColumnName);
                row++;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                for (var i = 0; i < dataTable.Columns.Count; i++)
                    Cells.Write(Sheet.Cell(row, firstColumn + i), dataRow[i]);
                row++;
            }
            return dataTable.Rows.Count;
        }
    }

    sealed class Range : IRange
    {
        readonly Worksheet worksheet;

        public Range(Worksheet worksheet, int row, int column, int lastRow, int lastColumn)
        {
            this.worksheet = worksheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public IWorksheet Worksheet => worksheet;

        public int Row { get; }

        public int Column { get; }

        public int LastRow { get; }

        public int LastColumn { get; }

        /// <summary>The top-left cell, which single-value members read and write.</summary>
        IXLCell Cell => worksheet.Sheet.Cell(Row, Column);

        IEnumerable<IXLCell> XLCells =>
            from row in Enumerable.Range(Row, Math.Max(0, LastRow - Row + 1))
            from column in Enumerable.Range(Column, Math.Max(0, LastColumn - Column + 1))
            select worksheet.Sheet.Cell(row, column);

        public IRange this[int row, int column] => new Range(worksheet, row, column, row, column);

        public IRange[] Cells =>
            (from row in Enumerable.Range(Row, Math.Max(0, LastRow - Row + 1))
             from column in Enumerable.Range(Column, Math.Max(0, LastColumn - Column + 1))
             select (IRange)new Range(worksheet, row, column, row, column)).ToArray();

        internal IRange[] Rows =>
            Enumerable.Range(Row, Math.Max(0, LastRow - Row + 1)).Select(row => (IRange)new Range(worksheet, row, Column, row, LastColumn)).ToArray();

        internal IRange[] Columns =>
            Enumerable.Range(Column, Math.Max(0, LastColumn - Column + 1)).Select(column => (IRange)new Range(worksheet, Row, column, LastRow, column)).ToArray();

        public bool IsBlank => XLCells.All(cell => cell.Value.IsBlank || (cell.Value.IsText && cell.Value.GetText().Length == 0));

        /// <summary>The text a text cell holds; for other cells, what they display.</summary>
        public string Text
        {
            get => Cell.Value.IsText ? Cell.Value.GetText() : DisplayText;
            set
            {
                foreach (var cell in XLCells)
                    cell.Value = value;
            }
        }

        /// <summary>The text a text cell holds; for other cells, what they display (empty when blank).</summary>
        public string Value => Cell.Value.IsText ? Cell.Value.GetText() : DisplayText;

        /// <summary>The cell's value as its number format shows it (dates in the current culture when the format is a built-in one).</summary>
        public string DisplayText => Cells.Length == 0 ? string.Empty : XlsIO.Cells.Display(Cell);

        public bool HasDateTime => Cell.Value.IsDateTime;

        /// <summary>The cell's date: a date cell's value, a number read as an OLE date, or text parsed in the current culture; DateTime.MinValue otherwise.</summary>
        public DateTime DateTime
        {
            get
            {
                var value = Cell.Value;
                if (value.IsDateTime)
                    return value.GetDateTime();
                if (value.IsNumber)
                    return DateTime.FromOADate(value.GetNumber());
                if (value.IsText && DateTime.TryParse(value.GetText(), CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                    return date;
                return DateTime.MinValue;
            }
        }

        public bool HasNumber => Cell.Value.IsNumber;

        /// <summary>The cell's number, or NaN when it holds none.</summary>
        public double Number => Cell.Value.IsUnifiedNumber ? Cell.Value.GetUnifiedNumber() : double.NaN;

        public string NumberFormat
        {
            get => Cell.Style.NumberFormat.Format;
            set
            {
                foreach (var cell in XLCells)
                    cell.Style.NumberFormat.Format = value;
            }
        }

        public ICommentShape AddComment() => new CommentShape(Cell.CreateComment());
    }

    sealed class CommentShape : ICommentShape
    {
        readonly IXLComment comment;

        public CommentShape(IXLComment comment) => this.comment = comment;

        public bool AutoSize
        {
            get => comment.Style.Alignment.AutomaticSize;
            set => comment.Style.Alignment.AutomaticSize = value;
        }

        public string Text
        {
            get => comment.Text;
            set
            {
                comment.ClearText();
                comment.AddText(value);
            }
        }
    }

    /// <summary>Writing .NET values into cells and reading them back as text.</summary>
    static class Cells
    {
        public static void Write(IXLCell cell, object value)
        {
            switch (value)
            {
                case null or DBNull:
                    cell.Value = Blank.Value;
                    break;
                case string text:
                    cell.Value = text;
                    break;
                case bool boolean:
                    cell.Value = boolean;
                    break;
                case DateTime date:
                    cell.Value = date;
                    if (cell.Style.NumberFormat.NumberFormatId <= 0 && string.IsNullOrEmpty(cell.Style.NumberFormat.Format) || IsBuiltInDateFormat(cell))
                        cell.Style.NumberFormat.Format = date.TimeOfDay == TimeSpan.Zero
                            ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern
                            : CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                    break;
                case Enum:
                    cell.Value = value.ToString();
                    break;
                case IConvertible convertible when value is byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal:
                    cell.Value = convertible.ToDouble(CultureInfo.InvariantCulture);
                    break;
                default:
                    cell.Value = Convert.ToString(value, CultureInfo.CurrentCulture);
                    break;
            }
        }

        static bool IsBuiltInDateFormat(IXLCell cell) => cell.Style.NumberFormat.NumberFormatId is >= 14 and <= 22;

        public static string Display(IXLCell cell)
        {
            var value = cell.Value;
            if (value.IsBlank)
                return string.Empty;
            if (value.IsText)
                return value.GetText();
            if (value.IsDateTime && IsBuiltInDateFormat(cell))
            {
                var date = value.GetDateTime();
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d", CultureInfo.CurrentCulture) : date.ToString("g", CultureInfo.CurrentCulture);
            }
            return cell.GetFormattedString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>CSV as Excel writes it: fields split by the separator, quoted with " when they hold it, quotes or line breaks.</summary>
    static class Csv
    {
        public static IEnumerable<List<string>> Read(TextReader reader, string separator)
        {
            var text = reader.ReadToEnd();
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i += 2;
                        continue;
                    }
                    if (c == '"')
                        quoted = false;
                    else
                        field.Append(c);
                    i++;
                }
                else if (c == '"' && field.Length == 0)
                {
                    quoted = true;
                    i++;
                }
                else if (string.CompareOrdinal(text, i, separator, 0, separator.Length) == 0)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    i += separator.Length;
                }
                else if (c == '\r' || c == '\n')
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    yield return fields;
                    fields = new List<string>();
                    i += c == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                }
                else
                {
                    field.Append(c);
                    i++;
                }
            }
            if (field.Length > 0 || fields.Count > 0)
            {
                fields.Add(field.ToString());
                yield return fields;
            }
        }

        public static string Quote(string field, string separator) =>
            field.Contains(separator) || field.Contains('"') || field.Contains('\n') || field.Contains('\r')
                ? "\"" + field.Replace("\"", "\"\"") + "\""
                : field;
    }
}
