// The program's spreadsheet control (CClxSpreadSheet): a managed cell store reached through the
// GCHandle at sheet + 84, its setters and getters, the host lines cell/select/key and `show`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PPS.Spreadsheet;

namespace PPS.Spreadsheet
{
    /// <summary>
    /// One store per sheet, kept reachable by the GCHandle that SheetStore allocates; it holds only
    /// the cells, lines and selection that have been touched.
    /// </summary>
    internal sealed class CellStore
    {
        /// <summary>
        /// LastCol and LastRow are the highest indices addressed, not counts; a Style of -1 means
        /// no sheet-wide style, and rows below FixedRows and columns below FixedCols are headers.
        /// </summary>
        internal int LastCol, LastRow, FixedRows = 1, FixedCols = 1, Style = -1;
        internal bool Redraw = true;
        /// <summary>
        /// Keyed by (col, row); a missing key reads as an empty cell with no value.
        /// </summary>
        internal Dictionary<(int, int), Cell> Cells = new Dictionary<(int, int), Cell>();
        internal Dictionary<int, Line> Cols = new Dictionary<int, Line>(), Rows = new Dictionary<int, Line>();
        /// <summary>
        /// Sorted column indices, so Min is the first selected column and show lists them in order.
        /// </summary>
        internal SortedSet<int> Selected = new SortedSet<int>();
        /// <summary>Optional, set by the owner: a click on a column header (col, row).</summary>
        internal Action<int, int> Click;
    }

    internal sealed class Cell
    {
        /// <summary>
        /// A Type, Style or Decimals of -1 means unset, so the column, row or sheet value applies;
        /// HasValue separates a stored 0 from no value.
        /// </summary>
        internal double Value;
        internal bool HasValue;
        internal string Text;
        internal int Type = -1, Style = -1, Font, Decimals = -1;
        internal bool HasRange;
        internal double Lo, Hi;
        /// <summary>
        /// Choice entries: show prints TextId as #TextId, and Value is what a typed choice must
        /// match.
        /// </summary>
        internal List<(int TextId, int Value)> Entries;
    }

    /// <summary>A column or a row.</summary>
    internal sealed class Line
    {
        /// <summary>
        /// Same -1 convention for unset as Cell; Width is only stored.
        /// </summary>
        internal int Type = -1, Style = -1, Decimals = -1, Width;
        internal bool Hidden, HasRange;
        internal double Lo, Hi;
    }
}

internal unsafe partial class Module1
{
    /// <summary>The sheet's cell store, made on first use.</summary>
    internal static CellStore SheetStore(CClxSpreadSheet* sh)
    {
        // The int at sheet +84 holds the handle as a 32-bit value, and 0 means no store yet.
        int* slot = (int*)((byte*)sh + 84);
        // Only the first call allocates; later calls reach the same store through the slot.
        if (*slot == 0) *slot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new CellStore()));
        return (CellStore)GCHandle.FromIntPtr((IntPtr)(*slot)).Target;
    }

    private static Cell SheetCell(CClxSpreadSheet* sh, int col, int row)
    {
        CellStore s = SheetStore(sh);
        // Touching a cell widens the sheet, even through a setter: setting (5, 9) on a 3 × 4 sheet
        // makes LastCol 5 and LastRow 9.
        s.LastCol = Math.Max(s.LastCol, col); s.LastRow = Math.Max(s.LastRow, row);
        if (!s.Cells.TryGetValue((col, row), out Cell c)) s.Cells[(col, row)] = c = new Cell();
        return c;
    }

    private static Line SheetLine(CClxSpreadSheet* sh, int n, bool isCol)
    {
        CellStore s = SheetStore(sh);
        var lines = isCol ? s.Cols : s.Rows;
        // Only the line's own axis grows: a column raises LastCol and a row raises LastRow.
        if (isCol) s.LastCol = Math.Max(s.LastCol, n); else s.LastRow = Math.Max(s.LastRow, n);
        if (!lines.TryGetValue(n, out Line l)) lines[n] = l = new Line();
        return l;
    }

    private static void SheetEmpty(CellStore s)
    {
        // Fixed counts, Redraw and Click are kept; only content, lines, selection, sheet style and
        // sizes are reset.
        s.Cells.Clear(); s.Cols.Clear(); s.Rows.Clear(); s.Selected.Clear();
        s.Style = -1; s.LastCol = s.LastRow = 0;
    }

    internal static void ClxSpreadSheet_Create(CClxSpreadSheet* sh, int nCols, int nRows, int nFixedRows, int nFixedCols, ESSSelectionType sel, ESSResizeType resize, CWnd* pParent)
    {
        CellStore s = SheetStore(sh);
        SheetEmpty(s);
        // Sizes are set after the reset, so a new sheet reports nCols and nRows as LastCol and
        // LastRow before any cell exists.
        s.LastCol = nCols; s.LastRow = nRows; s.FixedRows = nFixedRows; s.FixedCols = nFixedCols;
        // A window handle already at sheet +32, or a null parent, skips creation, and then only
        // the store is reset.
        if (*(int*)((byte*)sh + 32) == 0 && pParent != null)
            AfxCreateWindow(sh, WinKind.Sheet, *(int*)((byte*)pParent + 32), 0, null, null);
    }

    internal static void rya(CClxSpreadSheet* sh, int bRedraw)
    {
        SheetStore(sh).Redraw = bRedraw != 0;
        // The flag is kept even without a window, and show reports it as noredraw.
        if (*(int*)((byte*)sh + 32) != 0) SendMessageA(*(int*)((byte*)sh + 32), 11, (uint)bRedraw, 0);
    }

    internal static void ryb(CClxSpreadSheet* sh, int col, ESSCellType t) => SheetLine(sh, col, true).Type = (int)t;
    internal static void rye(CClxSpreadSheet* sh, int col, int width) => SheetLine(sh, col, true).Width = width;
    internal static void sin(CClxSpreadSheet* sh, int col, int decimals) => SheetLine(sh, col, true).Decimals = decimals;

    internal static void sil(CClxSpreadSheet* sh, int col, double lo, double hi)
    {
        Line l = SheetLine(sh, col, true);
        l.HasRange = true; l.Lo = lo; l.Hi = hi;
    }

    /// <summary>Hides or shows a column; a hidden column leaves the selection.</summary>
    internal static void siw(CClxSpreadSheet* sh, int col, int bHide)
    {
        SheetLine(sh, col, true).Hidden = bHide != 0;
        // Showing the column again does not re-select it.
        if (bHide != 0) SheetStore(sh).Selected.Remove(col);
    }

    /// <summary>
    /// Cell style takes precedence over row style, and row style over the sheet style that the
    /// two-argument overload sets.
    /// </summary>
    internal static void ryc(CClxSpreadSheet* sh, int col, int row, EClxStyle st) => SheetCell(sh, col, row).Style = (int)st;
    internal static void ryc(CClxSpreadSheet* sh, EClxStyle st) => SheetStore(sh).Style = (int)st;
    internal static void ClxSpreadSheet_SetRowStyle(CClxSpreadSheet* sh, int row, EClxStyle st) => SheetLine(sh, row, false).Style = (int)st;

    internal static void sxq(CClxSpreadSheet* sh, int row, double lo, double hi)
    {
        Line l = SheetLine(sh, row, false);
        l.HasRange = true; l.Lo = lo; l.Hi = hi;
    }

    /// <summary>Sets the cell's type and clears its value, text and entries.</summary>
    internal static void sij(CClxSpreadSheet* sh, int col, int row, ESSCellType t)
    {
        Cell c = SheetCell(sh, col, row);
        // Range, decimals, style and font survive the type change.
        c.Type = (int)t; c.Value = 0; c.HasValue = false; c.Text = null; c.Entries = null;
    }

    internal static void ClxSpreadSheet_SetCellRange(CClxSpreadSheet* sh, int col, int row, double lo, double hi)
    {
        Cell c = SheetCell(sh, col, row);
        c.HasRange = true; c.Lo = lo; c.Hi = hi;
    }

    internal static void ClxSpreadSheet_SetCellDecimals(CClxSpreadSheet* sh, int col, int row, int d) => SheetCell(sh, col, row).Decimals = d;
    internal static void ClxSpreadSheet_SetCellFont(CClxSpreadSheet* sh, int col, int row, ESSFontStyle f) => SheetCell(sh, col, row).Font = (int)f;
    /// <summary>
    /// Text holds #textId, which show prints as it stands.
    /// </summary>
    internal static void siq(CClxSpreadSheet* sh, int col, int row, int textId) => SheetCell(sh, col, row).Text = "#" + textId;

    /// <summary>
    /// The float setter passes the float's R form re-parsed, so 0.1f arrives as 0.1 rather than
    /// 0.100000001490116.
    /// </summary>
    private static void SheetSet(CClxSpreadSheet* sh, int col, int row, double v, bool clearText)
    {
        Cell c = SheetCell(sh, col, row);
        c.Value = v; c.HasValue = true;
        if (clearText) c.Text = null;
    }

    /// <summary>Stores the float's shortest decimal form, as typed.</summary>
    internal static void ClxSpreadSheet_SetFloatValue(CClxSpreadSheet* sh, int col, int row, float v) =>
        SheetSet(sh, col, row, double.Parse(v.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), true);
    internal static void ryh(CClxSpreadSheet* sh, int col, int row, int v) => SheetSet(sh, col, row, v, true);
    /// <summary>
    /// clearText false keeps any text, so a choice value set over a text cell still shows the text.
    /// </summary>
    internal static void ClxSpreadSheet_SetChoiceValue(CClxSpreadSheet* sh, int col, int row, int v) => SheetSet(sh, col, row, v, false);

    /// <summary>
    /// The int cast truncates toward zero; an absent cell, or one holding only text, reads 0.
    /// </summary>
    internal static int ryi(CClxSpreadSheet* sh, int col, int row) => SheetStore(sh).Cells.TryGetValue((col, row), out Cell c) ? (int)c.Value : 0;
    internal static int ClxSpreadSheet_GetChoiceValue(CClxSpreadSheet* sh, int col, int row) => ryi(sh, col, row);

    /// <summary>
    /// The list is made on the first entry; repeated values are kept as separate entries.
    /// </summary>
    internal static void sxx(CClxSpreadSheet* sh, int col, int row, int textId, int value)
    {
        Cell c = SheetCell(sh, col, row);
        (c.Entries = c.Entries ?? new List<(int, int)>()).Add((textId, value));
    }

    /// <summary>
    /// This is the highest column index, so a sheet with columns 0..5 returns 5.
    /// </summary>
    internal static int sly(CClxSpreadSheet* sh) => SheetStore(sh).LastCol;
    internal static int ClxSpreadSheet_GetSelection(CClxSpreadSheet* sh) => SheetStore(sh).Selected.Count;
    internal static int ClxSpreadSheet_GetSelection(CClxSpreadSheet* sh, int col) => SheetStore(sh).Selected.Contains(col) ? 1 : 0;
    /// <summary>
    /// Returns -1 when nothing is selected.
    /// </summary>
    internal static int ClxSpreadSheet_GetFirstSelectedCol(CClxSpreadSheet* sh) => SheetStore(sh).Selected.Count > 0 ? SheetStore(sh).Selected.Min : -1;
    /// <summary>
    /// Unlike Create, this sets the sizes back to 0.
    /// </summary>
    internal static void ClxSpreadSheet_Clear(CClxSpreadSheet* sh) => SheetEmpty(SheetStore(sh));

    // ---- effective attributes: cell, then column / row / sheet as the attribute says ----

    private static T SheetGet<T>(Dictionary<int, Line> lines, int n, Func<Line, T> get, T none) =>
        lines.TryGetValue(n, out Line l) ? get(l) : none;

    private static int SheetType(CellStore s, int col, int row)
    {
        // Type comes from the cell, else from its column, and rows are never consulted; the
        // fallback 0 is the text type in SheetAccept.
        int t = s.Cells.TryGetValue((col, row), out Cell c) ? c.Type : -1;
        if (t < 0) t = SheetGet(s.Cols, col, l => l.Type, -1);
        return t < 0 ? 0 : t;
    }

    private static int SheetStyle(CellStore s, int col, int row)
    {
        // Style falls back from cell to row to sheet; columns carry no style.
        int st = s.Cells.TryGetValue((col, row), out Cell c) ? c.Style : -1;
        if (st < 0) st = SheetGet(s.Rows, row, l => l.Style, -1);
        if (st < 0) st = s.Style;
        return st < 0 ? 0 : st;
    }

    private static int SheetDecimals(CellStore s, int col, int row)
    {
        // Decimals fall back from cell to column; -1 means no rounding and R formatting.
        int d = s.Cells.TryGetValue((col, row), out Cell c) ? c.Decimals : -1;
        return d >= 0 ? d : SheetGet(s.Cols, col, l => l.Decimals, -1);
    }

    /// <summary>The cell's range, else its row's, else its column's; false when none.</summary>
    private static bool SheetRange(CellStore s, int col, int row, out double lo, out double hi)
    {
        lo = hi = 0;
        if (s.Cells.TryGetValue((col, row), out Cell c) && c.HasRange) { lo = c.Lo; hi = c.Hi; return true; }
        // The row wins when both have ranges: with row 2 at 0..10 and column 3 at 0..5, cell (3,
        // 2) accepts 8.
        foreach (var lines in new[] { (s.Rows, row), (s.Cols, col) })
            if (lines.Item1.TryGetValue(lines.Item2, out Line l) && l.HasRange) { lo = l.Lo; hi = l.Hi; return true; }
        return false;
    }

    /// <summary>
    /// Columns never touched count as visible.
    /// </summary>
    private static bool SheetHiddenCol(CellStore s, int col) => SheetGet(s.Cols, col, l => l.Hidden, false);

    /// <summary>Calls the Update of the record of the sheet window's parent: owner + 120 (dialog) or + 140 (page).</summary>
    internal static void SheetNotify(CClxSpreadSheet* sh, int hint, int d1, int d2)
    {
        // The sheet window's Parent supplies the record and owner; a missing window, parent,
        // record, Update or owner makes the call do nothing.
        Win w = AfxWin(*(int*)((byte*)sh + 32)), p = w == null ? null : AfxWin(w.Parent);
        if (p?.Rec?.Update == null || p.Owner == 0) return;
        // Kind 3 selects +140 and any other kind +120; the hints used are 1 (col, row), 4 (first
        // selected column, count) and 6 (key value, 0).
        p.Rec.Update((void*)(p.Owner + (p.Rec.Kind == 3 ? 140 : 120)), w.Id, hint, d1, d2);
    }

    /// <summary>The host lines cell, select and key on a sheet; false for a malformed line.</summary>
    internal static bool SheetHostLine(Win sheet, string[] f, string line)
    {
        // A window with no owner pointer makes the line malformed.
        var sh = (CClxSpreadSheet*)sheet.Owner;
        if (sh == null) return false;
        CellStore s = SheetStore(sh);
        // n is indexed like f; fields 0 and 1 are never parsed and stay 0.
        int[] n = new int[f.Length];
        // For cell, only fields 2 and 3 must be integers, since the text after them is taken from
        // the line; every other verb needs integers from field 2 on.
        for (int i = 2; i < f.Length && (f[0] != "cell" || i < 4); i++)
            if (!TryInt(f[i], out n[i])) return false;
        switch (f[0])
        {
            case "cell":
            {
                if (f.Length < 4) return false;
                int col = n[2], row = n[3];
                string text = Rest(line, 4);
                // The checks run in order: bounds, not a header, visible column, effective style
                // 0, then SheetAccept, the only step that stores; with FixedCols 1, column 0 is
                // refused. A refusal is printed and still counts as well formed.
                if (col > s.LastCol || row > s.LastRow || col < s.FixedCols || row < s.FixedRows
                    || SheetHiddenCol(s, col) || SheetStyle(s, col, row) != 0 || !SheetAccept(s, col, row, text))
                {
                    s_out.WriteLine("refused " + line);
                    return true;
                }
                // Hint 1 reaches the owner only after the value is stored.
                SheetNotify(sh, 1, col, row);
                return true;
            }
            case "select":
                // Every column is checked before the selection changes, so a refused select keeps
                // the old selection.
                for (int i = 2; i < f.Length; i++)
                    if (n[i] < 0 || n[i] > s.LastCol || SheetHiddenCol(s, n[i])) { s_out.WriteLine("refused " + line); return true; }
                s.Selected.Clear();
                // Duplicates collapse in the sorted set, so "select 3 3" selects one column.
                for (int i = 2; i < f.Length; i++) s.Selected.Add(n[i]);
                // Click gets the first listed column, not the lowest; a select with no columns
                // clears the selection with no click and notifies -1 and 0.
                if (f.Length > 2) s.Click?.Invoke(n[2], 0);
                SheetNotify(sh, 4, ClxSpreadSheet_GetFirstSelectedCol(sh), ClxSpreadSheet_GetSelection(sh));
                return true;
            default:
                // Any other verb, key included, needs exactly one integer, which becomes hint 6's
                // first value.
                if (f.Length != 3) return false;
                SheetNotify(sh, 6, n[2], 0);
                return true;
        }
    }

    /// <summary>Stores TEXT typed into a cell by its effective type; false when the cell refuses it.</summary>
    private static bool SheetAccept(CellStore s, int col, int row, string text)
    {
        int type = SheetType(s, col, row);
        s.Cells.TryGetValue((col, row), out Cell c);
        // Text is stored as typed, and any earlier Value and HasValue are kept, hidden behind the
        // text in show.
        if (type == 0)
        {
            (c ?? (s.Cells[(col, row)] = new Cell())).Text = text;
            return true;
        }
        double v;
        if (type == 4)
        {
            // Only an integer equal to one of the cell's own entry values is accepted; a cell
            // without entries refuses everything.
            if (c?.Entries == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int e)
                || !c.Entries.Any(x => x.Value == e)) return false;
            v = e;
        }
        else
        {
            // Types 1 and 7 need a whole number, so 2.0 passes and 2.5 is refused; text that
            // ClxParse rejects is refused too.
            if (!ClxParse(text, out v) || (type == 1 || type == 7) && v != Math.Floor(v)) return false;
            int d = SheetDecimals(s, col, row);
            // Rounding half up comes before the range test, with the exponent capped at 15:
            // 3.14159 with 2 decimals becomes 3.14, so a range of 0..3.14 accepts it.
            if (d >= 0) { double p = Math.Pow(10, Math.Min(d, 15)); v = Math.Floor(v * p + 0.5) / p; }
            if (SheetRange(s, col, row, out double lo, out double hi) && (v < lo || v > hi)) return false;
        }
        // A stored number clears the text so that show prints the number.
        c = c ?? (s.Cells[(col, row)] = new Cell());
        c.Value = v; c.HasValue = true; c.Text = null;
        return true;
    }

    /// <summary>`show` of a sheet: its line, then one line per row of the visible columns.</summary>
    internal static void SheetShow(Win sheet, TextWriter output)
    {
        // A sheet window without an owner shows an empty store without allocating one.
        CellStore s = sheet.Owner != 0 ? SheetStore((CClxSpreadSheet*)sheet.Owner) : new CellStore();
        string head = $"{sheet.Id} sheet \"{sheet.Text}\" cols {s.LastCol} rows {s.LastRow}";
        if (s.Selected.Count > 0) head += " sel " + string.Join(",", s.Selected);
        if (!sheet.Enabled) head += " disabled";
        if (s_focus == sheet.Handle) head += " focus";
        if (!s.Redraw) head += " noredraw";
        output.WriteLine(head);
        // Columns 0..LastCol minus the hidden ones, fixed columns included; every row uses this
        // same list.
        var cols = Enumerable.Range(0, s.LastCol + 1).Where(x => !SheetHiddenCol(s, x)).ToList();
        for (int row = 0; row <= s.LastRow; row++)
            output.WriteLine($"  {row}: " + string.Join("|", cols.Select(col => SheetCellText(s, col, row))));
    }

    private static string SheetCellText(CellStore s, int col, int row)
    {
        string t = "";
        // Text wins, then the entry whose value matches, printed as #TextId, then the number with
        // d decimals or in R form; 2.5 with 2 decimals prints 2.50.
        if (s.Cells.TryGetValue((col, row), out Cell c))
        {
            int d = SheetDecimals(s, col, row);
            if (c.Text != null) t = c.Text;
            else if (SheetType(s, col, row) == 4 && c.HasValue && c.Entries != null && c.Entries.FindIndex(x => x.Value == c.Value) is int k && k >= 0)
                t = "#" + c.Entries[k].TextId;
            else if (c.HasValue) t = c.Value.ToString(d >= 0 ? "F" + d : "R", CultureInfo.InvariantCulture);
        }
        // Header cells never get style marks.
        if (col < s.FixedCols || row < s.FixedRows) return t;
        int st = SheetStyle(s, col, row);
        // Style 1 wraps the text in parentheses and style 2 in brackets, even when it is empty: a
        // style-2 cell holding 7 prints [7], and an empty one prints [].
        return st == 1 ? "(" + t + ")" : st == 2 ? "[" + t + "]" : t;
    }
}
