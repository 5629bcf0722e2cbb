// Stand-in for DevExpress.Spreadsheet, DevExpress.XtraSpreadsheet and its UI namespace (no
// registry serves DevExpress): the workbook is held in memory, the first sheet is shown in an
// editable grid, and xlsx files are read and written with ClosedXML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Spreadsheet;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;

namespace DevExpress.Spreadsheet
{
    /// <summary>
    /// Cell values live in each Worksheet's dictionary, keyed by zero-based row and column, with
    /// empty cells left out. SpreadsheetControl shows the first sheet through a virtual-mode grid
    /// that reads and writes that dictionary, and the sheet's Changed event repaints or grows the
    /// grid. Workbook keeps the ClosedXML book it loaded, so Save writes the values back into it.
    /// </summary>
    public enum DocumentFormat { Undefined, Xlsx }
    public enum SearchBy { Rows, Columns }
    public enum SearchIn { Values, Formulas }

    public class SearchOptions
    {
        public SearchBy SearchBy { get; set; }
        public SearchIn SearchIn { get; set; }
        public bool MatchEntireCellContents { get; set; }
    }

    /// <summary>A cell's content: empty, text or a number.</summary>
    public class CellValue
    {
        /// <summary>
        /// Only empty, text and number exist here. Dates, booleans and errors read from a file
        /// become their formatted text, where DevExpress keeps their type.
        /// </summary>
        readonly object value;
        CellValue(object value) { this.value = value; }
        public static readonly CellValue Empty = new CellValue(null);
        internal static CellValue FromNumber(double d) { return new CellValue(d); }
        public static implicit operator CellValue(string text) { return string.IsNullOrEmpty(text) ? Empty : new CellValue(text); }
        public bool IsEmpty { get { return value == null; } }
        public string TextValue { get { return value as string; } }
        internal bool IsNumeric { get { return value is double; } }
        internal double NumericValue { get { return value is double ? (double)value : 0; } }
        public override string ToString()
        {
            return value is double ? ((double)value).ToString(CultureInfo.InvariantCulture) : (string)value ?? "";
        }
    }

    public class Cell
    {
        readonly Worksheet sheet;
        internal Cell(Worksheet sheet, int row, int column) { this.sheet = sheet; RowIndex = row; ColumnIndex = column; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public CellValue Value { get { return sheet.GetValue(RowIndex, ColumnIndex); } set { sheet.SetValue(RowIndex, ColumnIndex, value); } }

        /// <summary>The A1 reference, e.g. row 11, column 2 gives "C12".</summary>
        public string GetReferenceA1() { return Worksheet.ColumnName(ColumnIndex) + (RowIndex + 1).ToString(CultureInfo.InvariantCulture); }
    }

    public class CellCollection
    {
        readonly Worksheet sheet;
        internal CellCollection(Worksheet sheet) { this.sheet = sheet; }
        public Cell this[int row, int column] { get { return new Cell(sheet, row, column); } }
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, CellValue> Values = new Dictionary<Tuple<int, int>, CellValue>();
        internal event Action<int, int> Changed;

        internal Worksheet(string name) { Name = name; Cells = new CellCollection(this); SelectedCell = Cells[0, 0]; }
        public string Name { get; }
        public CellCollection Cells { get; }
        public Cell SelectedCell { get; internal set; }

        internal CellValue GetValue(int row, int column)
        {
            CellValue v;
            return Values.TryGetValue(Tuple.Create(row, column), out v) ? v : CellValue.Empty;
        }

        internal void SetValue(int row, int column, CellValue value)
        {
            var key = Tuple.Create(row, column);
            if (value == null || value.IsEmpty) Values.Remove(key); else Values[key] = value;
            Changed?.Invoke(row, column);
        }

        /// <summary>Cells whose value matches the text (whole cell or part, case ignored), by rows or by columns.</summary>
        public IEnumerable<Cell> Search(string text, SearchOptions options)
        {
            // SearchIn is not read. Both choices match the stored values, so a formula can't be
            // found by its text as it can in DevExpress.
            var hits = Values.Where(kv => options.MatchEntireCellContents
                    ? string.Equals(kv.Value.ToString(), text, StringComparison.OrdinalIgnoreCase)
                    : kv.Value.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(kv => Cells[kv.Key.Item1, kv.Key.Item2]);
            return options.SearchBy == SearchBy.Columns
                ? hits.OrderBy(c => c.ColumnIndex).ThenBy(c => c.RowIndex).ToList()
                : hits.OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).ToList();
        }

        internal static string ColumnName(int column)
        {
            var name = "";
            for (column++; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }

    public class WorksheetCollection
    {
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();
        public Worksheet this[int index] { get { return Sheets[index]; } }
        public int Count { get { return Sheets.Count; } }
    }

    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
    }

    /// <summary>The workbook in memory, read from and written to xlsx by ClosedXML.</summary>
    internal class Workbook : IWorkbook
    {
        XLWorkbook file;
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        internal static Workbook CreateNew()
        {
            var book = new Workbook();
            book.Worksheets.Sheets.Add(new Worksheet("Sheet1"));
            return book;
        }

        internal static Workbook Load(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            var book = new Workbook { file = new XLWorkbook(copy) };
            foreach (var xs in book.file.Worksheets)
            {
                var sheet = new Worksheet(xs.Name);
                foreach (var xc in xs.CellsUsed())
                {
                    var v = xc.Value;
                    if (v.IsBlank) continue;
                    sheet.Values[Tuple.Create(xc.Address.RowNumber - 1, xc.Address.ColumnNumber - 1)] =
                        v.IsNumber ? CellValue.FromNumber(v.GetNumber()) : (CellValue)xc.GetFormattedString();
                }
                book.Worksheets.Sheets.Add(sheet);
            }
            return book;
        }

        /// <summary>Writes every sheet's values into the workbook read (keeping its formatting) and saves it.</summary>
        internal void Save(string path)
        {
            if (file == null) file = new XLWorkbook();
            foreach (var sheet in Worksheets.Sheets)
            {
                IXLWorksheet xs;
                if (!file.TryGetWorksheet(sheet.Name, out xs)) xs = file.AddWorksheet(sheet.Name);
                // Clearing contents also removes the file's formulas, so saving writes their last
                // values in their place, where DevExpress keeps the formulas.
                xs.CellsUsed().Clear(XLClearOptions.Contents);
                foreach (var kv in sheet.Values)
                {
                    var xc = xs.Cell(kv.Key.Item1 + 1, kv.Key.Item2 + 1);
                    if (kv.Value.IsNumeric) xc.Value = kv.Value.NumericValue; else xc.Value = kv.Value.ToString();
                }
            }
            file.SaveAs(path);
        }
    }
}

namespace DevExpress.XtraSpreadsheet
{
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

    public class DocumentCapabilitiesOptions
    {
        public DocumentCapability Charts { get; set; }
        public DocumentCapability Pictures { get; set; }
    }

    public class TextImportOptions { public Encoding Encoding { get; set; } }

    public class ImportOptions
    {
        public TextImportOptions Csv { get; } = new TextImportOptions();
        public TextImportOptions Txt { get; } = new TextImportOptions();
    }

    public class SpreadsheetControlOptions
    {
        public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();
        public ImportOptions Import { get; } = new ImportOptions();
    }

    /// <summary>
    /// Shows the first sheet of the workbook in a grid the user can type into. Values typed are
    /// kept as text.
    /// </summary>
    public class SpreadsheetControl : UserControl
    {
        readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false
        };
        Workbook document;

        public SpreadsheetControl()
        {
            Controls.Add(grid);
            grid.CellValueNeeded += (s, e) => e.Value = Sheet.GetValue(e.RowIndex, e.ColumnIndex).ToString();
            grid.CellValuePushed += (s, e) => Sheet.SetValue(e.RowIndex, e.ColumnIndex, e.Value?.ToString());
            grid.CurrentCellChanged += (s, e) =>
            {
                if (grid.CurrentCell != null) Sheet.SelectedCell = Sheet.Cells[grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex];
            };
            grid.RowPostPaint += (s, e) => grid.Rows[e.RowIndex].HeaderCell.Value = (e.RowIndex + 1).ToString(CultureInfo.InvariantCulture);
            SetDocument(Workbook.CreateNew());
        }

        public IWorkbook Document { get { return document; } }
        public SpreadsheetControlOptions Options { get; } = new SpreadsheetControlOptions();
        public IDXMenuManager MenuManager { get; set; }
        /// <summary>The file that Save writes to; null for a new document or one loaded from a stream.</summary>
        public string CurrentFileName { get; private set; }

        public void CreateNewDocument() { SetDocument(Workbook.CreateNew()); CurrentFileName = null; }
        /// <summary>
        /// The format argument is ignored and the stream is always read as xlsx, though DevExpress
        /// reads other formats too, such as csv.
        /// </summary>
        public void LoadDocument(Stream stream, DevExpress.Spreadsheet.DocumentFormat format) { SetDocument(Workbook.Load(stream)); CurrentFileName = null; }
        public void LoadDocument(string fileName)
        {
            using (var stream = File.OpenRead(fileName)) SetDocument(Workbook.Load(stream));
            CurrentFileName = fileName;
        }
        /// <summary>
        /// This always writes xlsx, whatever the file name's extension, unlike DevExpress, which
        /// chooses the format from it.
        /// </summary>
        public void SaveDocument(string fileName) { document.Save(fileName); CurrentFileName = fileName; }

        /// <summary>Runs a File command of the ribbon: New, Open, Save and Save As; the others do nothing here.</summary>
        public void ExecuteCommand(string commandName)
        {
            const string filter = "Excel Workbook (*.xlsx)|*.xlsx";
            switch (commandName)
            {
                case "FileNew":
                    CreateNewDocument();
                    break;
                case "FileOpen":
                    using (var dialog = new OpenFileDialog { Filter = filter })
                        if (dialog.ShowDialog(FindForm()) == DialogResult.OK) LoadDocument(dialog.FileName);
                    break;
                case "FileSave" when CurrentFileName != null:
                    SaveDocument(CurrentFileName);
                    break;
                case "FileSave":
                case "FileSaveAs":
                    using (var dialog = new SaveFileDialog { Filter = filter, DefaultExt = "xlsx" })
                        if (dialog.ShowDialog(FindForm()) == DialogResult.OK) SaveDocument(dialog.FileName);
                    break;
            }
        }

        Worksheet Sheet { get { return document.Worksheets[0]; } }

        void SetDocument(Workbook book)
        {
            if (document != null) Sheet.Changed -= OnCellChanged;
            document = book;
            Sheet.Changed += OnCellChanged;
            int rows = 0, columns = 0;
            foreach (var key in Sheet.Values.Keys) { rows = Math.Max(rows, key.Item1 + 1); columns = Math.Max(columns, key.Item2 + 1); }
            grid.RowCount = 0;
            grid.ColumnCount = 0;
            // Unlike the fixed sheet size in DevExpress, the grid holds the used area plus a
            // margin. Cells used up to row index 299 and column index 9 give 350 rows and 26
            // columns, with at least 200 by 26. OnCellChanged adds more when a cell beyond them is
            // set.
            Grow(Math.Max(rows + 50, 200), Math.Max(columns + 3, 26));
            grid.Invalidate();
        }

        void Grow(int rows, int columns)
        {
            for (int c = grid.ColumnCount; c < columns; c++)
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Worksheet.ColumnName(c), SortMode = DataGridViewColumnSortMode.NotSortable });
            if (grid.RowCount < rows) grid.RowCount = rows;
        }

        void OnCellChanged(int row, int column)
        {
            if (row >= grid.RowCount || column >= grid.ColumnCount) Grow(Math.Max(grid.RowCount, row + 50), Math.Max(grid.ColumnCount, column + 3));
            else grid.InvalidateCell(column, row);
        }
    }
}

namespace DevExpress.XtraSpreadsheet.UI
{
    public class SpreadsheetCommandBarButtonItem : BarButtonItem
    {
        string commandName;
        /// <summary>The command run on a click; a File command's name, less "File", is its caption.</summary>
        public string CommandName
        {
            get { return commandName; }
            set { commandName = value; if (Caption == null) Caption = value.StartsWith("File") ? value.Substring(4) : value; }
        }
    }

    public class FileRibbonPage : XtraBars.Ribbon.RibbonPage { }
    public class CommonRibbonPageGroup : XtraBars.Ribbon.RibbonPageGroup { }
    public class InfoRibbonPageGroup : XtraBars.Ribbon.RibbonPageGroup { }

    /// <summary>Joins the command items to the spreadsheet: a click runs the item's command on it.</summary>
    public class SpreadsheetBarController : Component, ISupportInitialize
    {
        public SpreadsheetBarController(IContainer container) { container?.Add(this); }
        public NotifyingCollection<SpreadsheetCommandBarButtonItem> BarItems { get; } = new NotifyingCollection<SpreadsheetCommandBarButtonItem>(i => { });
        public SpreadsheetControl Control { get; set; }
        public void BeginInit() { }
        public void EndInit()
        {
            foreach (var item in BarItems) item.ItemClick += (s, e) => Control?.ExecuteCommand(((SpreadsheetCommandBarButtonItem)e.Item).CommandName);
        }
    }
}
