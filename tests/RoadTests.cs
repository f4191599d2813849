/*
 * These tests drive the profile sheet, the schemes editor, the quality figures dialog and the
 * progress monitor through Host.Run scripts. They then check two things: the text dumps that
 * "show" prints, and the raw memory of the document that those dialogs edit. The static accessors
 * follow pointer chains from Module1.theDocument. The project pointer sits at offset 100, the
 * requirement block at 820 of the project and the scheme list at 824. Every test calls Host.Start
 * first, so each read sees a freshly built document.
 */
using System.Linq;
using Xunit;

public unsafe class RoadTests
{
    /// <summary>
    /// Pointers are stored and read as 32-bit ints throughout, so every chain here goes through an
    /// int read followed by a cast back to byte*.
    /// </summary>
    static byte* Project => (byte*)*(int*)((byte*)Module1.theDocument + 100);
    static byte* Req => (byte*)*(int*)(Project + 820);
    static byte* List => (byte*)*(int*)(Project + 824);
    /// <summary>
    /// The list's first word holds the address of an array of scheme pointers, and entry i is
    /// returned. The count the tests check lives at List + 8, and i is not checked against it.
    /// </summary>
    static byte* Scheme(int i) => (byte*)((int*)*(int*)List)[i];
    /// <summary>
    /// Requirement records are 16 bytes long and start at offset 64 of the requirement block: two
    /// shorts, then three floats. For example, Requirement(9) reads from Req + 64 + 144 = Req +
    /// 208.
    /// </summary>
    static object[] Requirement(int i)
    {
        byte* e = Req + 64 + 16 * i;
        // The values are boxed so a whole record can be compared with one Assert.Equal. Expected
        // arrays must therefore use (short) and float literals, because a plain 0 would not equal
        // a boxed short.
        return new object[] { *(short*)e, *(short*)(e + 2), *(float*)(e + 4), *(float*)(e + 8), *(float*)(e + 12) };
    }

    [Fact]
    public void RequirementIsEditedRowByRowAndStoredOnOk()
    {
        Host.Start();
        // Combo 13055 is set to index 2 and combo 13070 to index 1. Pages 0 and 1 are then left
        // and re-entered before the grid is edited. The third dump shows the two header columns
        // #1699 and #1700 that were absent from the first.
        var o = Host.Run("open CProfileSheet", "page 1", "show", "pick 13055 2", "pick 13070 1", "show", "page 0", "page 1",
            "cell 13060 2 9 1", "cell 13060 3 9 1", "show", "cell 13060 5 9 1.5", "cell 13060 2 10 1", "cell 13060 3 10 1",
            "show", "ok", "quit");
        // Each show dump begins with this header, so s[1] through s[4] are the four dumps in
        // script order.
        var s = o.Split(new[] { "[CProfileSheet]" }, System.StringSplitOptions.None);
        Assert.Contains("  0: ||\n  1: |0|0\n", s[1]);
        // Grid rows do not map one to one onto records. Row 9 shows record 9, but row 10 shows 39
        // and row 44 shows 47. Requirement(39) is the record behind the row 10 edits below.
        Assert.Contains("  10: |39|0\n", s[1]);
        Assert.Contains("  44: |47|0\n", s[1]);
        Assert.Contains("13055 combo \"\" sel 0 items 0|1|2\n", s[1]);
        Assert.Contains("13070 combo \"\" sel -1 items C1|C2\n", s[1]);
        Assert.Contains("13072 numedit \"0.07\"\n", s[2]);
        Assert.Contains("  0: |||||#1699|#1700\n", s[3]);
        Assert.Contains("  9: |9|1|1|0.00|0.00|0.00\n", s[3]);
        // Cell columns 2 to 6 map in order onto the five record fields. Row 9's
        // 0|[1]|[0.00]|[1.50]|[0.00] is stored as (0, 1, 0, 1.5, 0), as the Requirement(9) check
        // below confirms.
        Assert.Contains("  9: |9|0|[1]|[0.00]|[1.50]|[0.00]\n", s[4]);
        Assert.Contains("  10: |39|1|1|[0.00]|0.00|0.00\n", s[4]);
        // Ok ends the sheet with result 1, while cancel in the editor tests ends with 2.
        Assert.EndsWith("end CProfileSheet 1\n", o);
        // The short at Req + 62 receives the index picked in combo 13055. The first word of the
        // block points to the text of the item picked in combo 13070, and Req + 4 holds the
        // numedit 13072 value.
        Assert.Equal(2, *(short*)(Req + 62));
        Assert.Equal("C2", new string((sbyte*)*(int*)Req));
        Assert.Equal(0.07f, *(float*)(Req + 4));
        Assert.Equal(new object[] { (short)0, (short)1, 0f, 1.5f, 0f }, Requirement(9));
        Assert.Equal(new object[] { (short)1, (short)1, 0f, 0f, 0f }, Requirement(39));
    }

    [Fact]
    public void FrequencyOtherThanZeroOrOneKeepsTheSheetOpen()
    {
        Host.Start();
        // Setting column 2 of row 12 to 2 makes ok report "message 13060 2". The sheet then stays
        // on page 1 without printing its end line.
        var o = Host.Run("open CProfileSheet", "page 1", "cell 13060 2 9 1", "cell 13060 2 12 2", "ok", "show", "quit");
        Assert.Contains("message 13060 2\n[CProfileSheet] page 1 CProfileQualityFigPage\n", o);
        Assert.DoesNotContain("end CProfileSheet 1", o);
        // The value 1 entered in row 9 is already in the record although ok was refused, while the
        // refused 2 never reaches Requirement(11).
        Assert.Equal((short)1, Requirement(9)[0]);
        Assert.Equal((short)0, Requirement(11)[0]);
    }

    [Fact]
    public void UsageOneShowsOneValuePerRow()
    {
        Host.Start();
        // Picking index 1 in combo 13055 and re-entering page 1 leaves one value column, headed
        // #1701. The same index lands at Req + 62.
        var o = Host.Run("open CProfileSheet", "page 1", "pick 13055 1", "page 0", "page 1", "show", "quit");
        Assert.Contains("  0: |||||#1701\n", o);
        Assert.Equal(1, *(short*)(Req + 62));
    }

    [Fact]
    public void ProductRowsNeedRowNineOrTen()
    {
        // Host.Start returns the application object. The int at offset 168 is a GCHandle to the
        // managed CCalculuxProductSelector, so Products can be changed before the sheet is opened.
        byte* app = (byte*)Host.Start();
        var h = System.Runtime.InteropServices.GCHandle.FromIntPtr((System.IntPtr)(*(int*)(app + 168)));
        ((CCalculuxProductSelector)h.Target).Products = 2;
        // Only row 45 is edited, yet Requirement(9) also ends up with 1. With Products = 2 the
        // grid grows to 52 rows, and row 45 maps onto record 48.
        var o = Host.Run("open CProfileSheet", "page 1", "cell 13060 2 45 1", "show", "ok", "quit");
        Assert.Contains("13060 sheet \"\" cols 6 rows 52\n", o);
        Assert.Contains("  9: |9|1\n", o);
        Assert.Contains("  45: |48|1\n", o);
        Assert.Equal((short)1, Requirement(48)[0]);
        Assert.Equal((short)1, Requirement(9)[0]);
    }

    [Fact]
    public void SchemesAreEditedAndStoredOnCancel()
    {
        Host.Start();
        // Scheme columns start at 4. Rows 9 and 8 of the first scheme get 30 and 3. Column 4 is
        // then selected, and key 46 plus message 278 are sent.
        var o = Host.Run("open CSchemesEditorDlg", "show", "cell 13068 4 9 30", "cell 13068 4 8 3", "select 13068 4",
            "key 13068 46", "msg 278 0 0", "show", "cancel", "quit");
        var s = o.Split(new[] { "[CSchemesEditorDlg]" }, System.StringSplitOptions.None);
        // Button 13065 is disabled in the first dump and enabled once the cells have been edited.
        Assert.Contains("13065 button \"\" disabled\n", s[1]);
        Assert.Contains("13068 sheet \"\" cols 4 rows 68\n  0: ||0\n  1: ||#1841\n  2: ||0\n", s[1]);
        Assert.Contains("  8: ||#1844\n", s[1]);
        Assert.Contains("13065 button \"\"\n", s[2]);
        Assert.Contains("  8: ||#1847\n  9: ||30\n", s[2]);
        // With only one scheme, message 278 leaves menu item 27609 grayed, and the key 46 press
        // removes nothing, so the list count stays 1.
        Assert.Contains("menu 27609=grayed\n", s[2]);
        Assert.EndsWith("end CSchemesEditorDlg 2\n", o);
        // The edits are stored even though the dialog ended with cancel (result 2). Row 9 goes to
        // the float at scheme offset 32 and row 8 to the short at offset 28. Project + 828 ends up
        // pointing at the first scheme.
        Assert.Equal(1, *(int*)(List + 8));
        Assert.Equal(30f, *(float*)(Scheme(0) + 32));
        Assert.Equal(3, *(short*)(Scheme(0) + 28));
        Assert.Equal(0, *(int*)(List + 4));
        Assert.Equal((int)Scheme(0), *(int*)(Project + 828));
    }

    [Fact]
    public void DeleteRemovesFlaggedSchemesButNeverAll()
    {
        int first = StartWithTwoSchemes();
        // Key 46 with both schemes selected removes neither, and message 278 grays item 27609.
        // Selecting only column 5 drops the menu line, and the next key 46 removes that scheme,
        // leaving 4 columns.
        var o = Host.Run("open CSchemesEditorDlg", "select 13068 4 5", "key 13068 46", "msg 278 0 0", "show",
            "select 13068 5", "msg 278 0 0", "show", "key 13068 46", "show", "cancel", "quit");
        var s = o.Split(new[] { "[CSchemesEditorDlg]" }, System.StringSplitOptions.None);
        // Row 0 numbers the scheme columns 0 and 1.
        Assert.Contains("cols 5 rows 68 sel 4,5\n  0: ||0|1\n", s[1]);
        Assert.Contains("menu 27609=grayed\n", s[1]);
        Assert.DoesNotContain("menu ", s[2]);
        Assert.Contains("cols 4 rows 68\n  0: ||0\n", s[3]);
        Assert.Equal(1, *(int*)(List + 8));
        Assert.Equal(first, (int)Scheme(0));
        Assert.Equal(0, *(int*)(List + 4));
        // The surviving scheme is the original first one, and Project + 828 still points at it.
        Assert.Equal(first, *(int*)(Project + 828));
    }

    [Fact]
    public void EditorsMenuDeletesOnlyWhenItsItemIsEnabled()
    {
        int first = StartWithTwoSchemes();
        // Menu 27609 is refused while both schemes are selected. With only column 4 selected it
        // removes the first scheme, so Scheme(0) changes and Project + 828 follows the new first
        // entry.
        var o = Host.Run("open CSchemesEditorDlg", "select 13068 4 5", "msg 278 0 0", "menu 27609",
            "select 13068 4", "msg 278 0 0", "menu 27609", "show", "cancel", "quit");
        Assert.Contains("refused menu 27609\n", o);
        Assert.Contains("cols 4 rows 68\n", o);
        Assert.DoesNotContain("unhandled", o);
        Assert.Equal(1, *(int*)(List + 8));
        Assert.NotEqual(first, (int)Scheme(0));
        Assert.Equal((int)Scheme(0), *(int*)(Project + 828));
    }

    /// <summary>
    /// The scheme pointer array is replaced by a new 8-byte array. It keeps the existing scheme as
    /// entry 0 and adds a fresh 756-byte block as entry 1, then sets the count at List + 8 to 2.
    /// The first scheme's address is returned so tests can check which one survives.
    /// </summary>
    static int StartWithTwoSchemes()
    {
        Host.Start();
        int* items = (int*)Module1.@new(8);
        items[0] = ((int*)*(int*)List)[0];
        items[1] = (int)Module1.@new(756);
        *(int*)List = (int)items;
        *(int*)(List + 8) = 2;
        return items[0];
    }

    [Fact]
    public void TwoLevelUsageOffersTheLevelAndShowsTheFlags()
    {
        Host.Start();
        *(short*)(Req + 62) = 2;
        var o = Host.Run("open CSchemesEditorDlg", "show", "cell 13068 4 13 1", "cancel", "quit");
        Assert.Contains("  7: ||(0)||\n  8: ||||#1844\n  9: ||(0)||0\n", o);
        Assert.Contains("  13: ||||#1699\n", o);
        // The 1 entered in row 13 of column 4 lands in the short at offset 48 of the first scheme.
        Assert.Equal(1, *(short*)(Scheme(0) + 48));
    }

    [Fact]
    public void QualityFiguresShowColumnsAsFiguresAreSwitchedOn()
    {
        Host.Start();
        // Setting column 1 of row 10 adds one value cell to that row. After column 2 is also set,
        // selecting column 1 enables buttons 2004 and 2005, and row 10 shows (0) in the three
        // remaining columns.
        var o = Host.Run("open CQualityFigures", "show", "cell 2006 1 10 1", "show", "cell 2006 2 10 1", "select 2006 1",
            "show", "cancel", "quit");
        var s = o.Split(new[] { "[CQualityFigures]" }, System.StringSplitOptions.None);
        Assert.Contains("2004 button \"\" disabled\n2005 button \"\" disabled\n2006 sheet \"\" cols 5 rows 56\n  0: |\n", s[1]);
        Assert.Contains("  56: |0\n", s[1]);
        Assert.Contains("  10: |1|0\n", s[2]);
        Assert.Contains("2004 button \"\"\n2005 button \"\"\n2006 sheet \"\" cols 5 rows 56 sel 1\n  0: |||||\n", s[3]);
        Assert.Contains("  10: |1|1|(0)|(0)|(0)\n", s[3]);
        Assert.EndsWith("end CQualityFigures 2\n", o);
        // The dialog ends with cancel (result 2), and Requirement(9) still holds 0 afterwards.
        Assert.Equal((short)0, Requirement(9)[0]);
    }

    [Fact]
    public void CalculationShowsAndClosesTheProgressMonitor()
    {
        byte* app = (byte*)Host.Start();
        *(int*)(app + 172) = 4;
        var o = Host.Run("menu 32778", "show", "quit");
        Assert.DoesNotContain("unhandled", o);
        Assert.DoesNotContain("disabled", o);
        // A null dlp after the run shows that the progress monitor was opened and closed again
        // within the command.
        Assert.True(Module1.dlp == null);
    }

    [Fact]
    public void MonitorShowsTitleNameAndClampedPosition()
    {
        byte* app = (byte*)Host.Start();
        var frame = (CWnd*)*(int*)(app + 32);
        var layer = (CRoadLayer*)*(int*)((byte*)Module1.theDocument + 88);
        // Showing the monitor fills dlp. Its first int is 1938 and its int at offset 12 is 1, and
        // the frame window is disabled for as long as it stays open.
        Module1.RoadLayer_ShowProgress(layer, frame);
        var m = (byte*)Module1.dlp;
        Assert.Equal(new[] { 1938, 1 }, new[] { *(int*)m, *(int*)(m + 12) });
        Assert.False(Module1.AfxWin(*(int*)((byte*)frame + 32)).Enabled);
        sbyte* name = Module1.AfxAnsi("R1");
        Module1.SetProgressName(name);
        // The name pointer itself is kept at offset 8, not a copy of the text.
        Assert.Equal((int)name, *(int*)(m + 8));
        // A fraction of 2 is clamped: the stored position at offset 4 is 1, and the call returns
        // 1.
        Assert.Equal(1, Module1.ReportProgress(2f));
        Assert.Equal(1f, *(float*)(m + 4));
        Module1.RoadLayer_HideProgress(layer, frame);
    }

    [Fact]
    public void ACancelledCalculationStopsSilentlyThroughTheErrorReport()
    {
        byte* app = (byte*)Host.Start();
        *(int*)(app + 172) = 4;
        // A one-entry calculation list is built by hand. The node keeps the calculation at offset
        // 8, and the calculation keeps its name at offset 20. The list's head at 4 and tail at 8
        // both point to the node, and its count at 12 is 1.
        byte* list = (byte*)Module1.DocumentGetProject(Module1.theDocument) + 284;
        var calc = (byte*)Module1.@new(24);
        *(int*)(calc + 20) = (int)Module1.AfxAnsi("R1");
        var node = (byte*)Module1.@new(12);
        *(int*)(node + 8) = (int)calc;
        *(int*)(list + 4) = *(int*)(list + 8) = (int)node;
        *(int*)(list + 12) = 1;
        Host.Run("menu 32776");
        // Single requires that menu 32776 created exactly one view window.
        Win view = Module1.s_windows.Values.Single(x => x.Kind == WinKind.View);
        var frame = (CWnd*)*(int*)(app + 32);
        Module1.RoadLayer_ShowProgress((CRoadLayer*)*(int*)((byte*)Module1.theDocument + 88), frame);
        *(int*)((byte*)Module1.dlp + 12) |= 2;
        view.Drawing.Clear();
        var o = Host.Run("menu 32778", "quit");
        Assert.Equal("", o);
        Assert.NotEmpty(view.Drawing);
        Assert.True(Module1.dlp == null);
        Assert.True(Module1.AfxWin(*(int*)((byte*)frame + 32)).Enabled);
    }
}
