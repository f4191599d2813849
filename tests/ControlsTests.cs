/*
 * Checks dialog controls by feeding text commands to Host.Run and reading both the printed
 * transcript and raw memory at fixed offsets from theDocument's project block. Each test calls
 * Host.Start, opens a dialog, types, picks, selects or sets cells by control id, and closes with
 * ok or cancel; a cancelled CRoomSheet prints "end CRoomSheet 2", and lines beginning "refused "
 * mark rejected commands. Pointers in the project block are kept as 4-byte ints, so every read
 * goes through an int and a cast back.
 */
using Xunit;
using static Module1;

/// <summary>The controls as dialogs use them, driven by host lines.</summary>
public unsafe class ControlsTests
{
    /// <summary>
    /// Project is the pointer stored at theDocument + 100; Req and List are the pointers stored at
    /// Project + 820 and + 824, read again on every use.
    /// </summary>
    static byte* Project => (byte*)*(int*)((byte*)theDocument + 100);
    static byte* Req => (byte*)*(int*)(Project + 820);
    static byte* List => (byte*)*(int*)(Project + 824);

    [Fact]
    public void NumberLeftReachesTheHandlerOtherTextIsIgnored()
    {
        Host.Start();
        // The run ends with a cancel (result 2), yet the room value at offset 56 holds 0.7, so a
        // typed number reaches the data at once; the later "abc" prints no message and leaves 0.7
        // in place.
        var o = Host.Run("open CRoomSheet", "type 4407 0.7", "type 4407 abc", "cancel");
        Assert.Equal("end CRoomSheet 2\n", o);
        Assert.Equal(0.7f, *(float*)(*(int*)(Project + 800) + 56));
    }

    [Fact]
    public void NonNumbersAreRefusedWithAMessage()
    {
        Host.Start();
        // Each OK meets a non-number, prints "message 4407 <text>" and leaves the sheet open,
        // which is why a final cancel is still needed for the end line.
        var o = Host.Run("open CRoomSheet", "type 4407 NaN", "ok", "type 4407 1,5", "ok", "cancel");
        Assert.Equal("message 4407 NaN\nmessage 4407 1,5\nend CRoomSheet 2\n", o);
    }

    [Fact]
    public void ComboGivesEntryDataOrZero()
    {
        Host.Start();
        *(int*)Req = (int)AfxAnsi("C9");
        // Req starts out pointing at an ANSI "C9"; closing page 1 with OK and no pick writes 0
        // over it, while picking entry 0 leaves a pointer to "C1".
        Host.Run("open CProfileSheet", "page 1", "ok");
        Assert.Equal(0, *(int*)Req);
        Host.Run("open CProfileSheet", "page 1", "pick 13070 0", "ok");
        Assert.Equal("C1", new string((sbyte*)*(int*)Req));
    }

    [Fact]
    public void CellAttributesFromCellRowColumnSheetAndListNumbers()
    {
        Host.Start();
        // The printed grid below has row 0 plus rows 1 to 4, with three cells per row.
        var sh = (CClxSpreadSheet*)@new(296);
        AfxCreateWindow(sh, WinKind.Sheet, AfxMainFrame().Handle, 90, null, null);
        ClxSpreadSheet_Create(sh, 3, 4, 1, 1, 0, 0, null);
        ryb(sh, 1, (ESSCellType)2); sin(sh, 1, 1); sil(sh, 1, 0, 9); sxq(sh, 2, 0, 1); ClxSpreadSheet_SetCellRange(sh, 1, 3, 5, 6);
        sij(sh, 2, 3, (ESSCellType)1); ryc(sh, (EClxStyle)1); ryc(sh, 3, 1, (EClxStyle)2);
        for (int r = 1; r < 4; r++) ClxSpreadSheet_SetRowStyle(sh, r, 0);
        // Arguments are column, row, then text: only column 1 row 1, column 2 row 3 and column 2
        // row 1 ("a b", space kept) change the grid, so 7 of the 10 lines are refused; 8.76 is
        // printed as 8.8.
        var o = Host.Run("cell 90 1 1 8.76", "cell 90 1 2 5", "cell 90 1 3 7", "cell 90 2 3 1.5",
            "cell 90 2 3 2", "cell 90 2 1 a b", "cell 90 3 1 1", "cell 90 1 4 1", "cell 90 0 1 1", "cell 90 4 1 1", "show");
        Assert.Equal(7, Refused(o, "cell "));
        Assert.Contains("rows 4\n  0: |||\n  1: |8.8|a b|[]\n  2: |||\n  3: ||2|\n  4: |()|()|()\n", o);
        var l = (CClxListBox*)@new(84);
        int h = AfxCreateWindow(l, WinKind.List, 0, 0, null, null);
        // 384 is LB_ADDSTRING, so the list gets "2.5" and "x"; GetItemFloat gives 2.5 for the
        // first, 0 for the text that is not a number and 0 for index 2, past the end.
        foreach (var t in new[] { "2.5", "x" }) SendMessageA(h, 384, 0, (int)AfxAnsi(t));
        Assert.Equal(new[] { 2, 2.5f, 0, 0 }, new[] { ClxListBox_GetCount(l), ClxListBox_GetItemFloat(l, 0), ClxListBox_GetItemFloat(l, 1), ClxListBox_GetItemFloat(l, 2) });
    }

    [Fact]
    public void CellOutOfRangeHiddenOrNotAChoiceIsRefused()
    {
        Host.Start();
        // Across the three dialogs only three cell lines are refused in all, and row 8 of the
        // schemes grid prints #1850 in its second cell.
        var o = Host.Run("open CQualityFigures", "cell 2006 2 10 1", "cell 2006 1 10 1", "cell 2006 2 10 1", "cancel",
            "open CSchemesEditorDlg", "cell 13068 4 8 7", "cell 13068 4 8 6", "show", "cancel",
            "open CProfileSheet", "page 1", "pick 13055 2", "page 0", "page 1", "cell 13060 2 9 1", "cell 13060 3 9 1",
            "cell 13060 5 9 1e5", "cell 13060 5 9 1.125", "ok");
        Assert.Equal(3, Refused(o, "cell "));
        Assert.Contains("  8: ||#1850\n", o);
        // Row 9's record starts 16 × 9 = 144 bytes past offset 64 of the request, so this float
        // sits at 64 + 144 + 8 = 216; the typed 1.125 arrives there as 1.13.
        Assert.Equal(1.13f, *(float*)(Req + 64 + 16 * 9 + 8));
    }

    [Fact]
    public void SelectAndKeyReachUpdateWithHints4And6()
    {
        Host.Start();
        // The scheme list is swapped for a two-entry pointer array holding the original first
        // entry and a new 756-byte block, with the count at List + 8 set to 2.
        int first = *(int*)*(int*)List;
        int* items = (int*)@new(8);
        items[0] = first; items[1] = (int)@new(756);
        *(int*)List = (int)items; *(int*)(List + 8) = 2;
        // Two of the three select lines are refused; 46 is the Delete virtual key, after which the
        // count is 1 and the first pointer is still the original, so the added block is the one
        // removed.
        var o = Host.Run("open CSchemesEditorDlg", "select 13068 5", "select 13068 3", "select 13068 6", "show", "key 13068 46", "cancel");
        Assert.Equal(2, Refused(o, "select 13068 "));
        // Button 13065 prints with no "disabled" mark, so it is enabled at that point.
        Assert.Contains("13065 button \"\"\n", o);
        Assert.Equal(1, *(int*)(List + 8));
        Assert.Equal(first, *(int*)*(int*)List);
    }

    /// <summary>
    /// Counts transcript lines that begin with "refused " plus the given command prefix; the empty
    /// piece after the last newline never matches.
    /// </summary>
    static int Refused(string o, string start) => System.Array.FindAll(o.Split('\n'), l => l.StartsWith("refused " + start)).Length;
}
