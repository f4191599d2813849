using Xunit;

/// <summary>The controls as the program's own dialogs join them, driven from the start by host lines.</summary>
public unsafe class ControlsTests
{
    static byte* Project => (byte*)*(int*)((byte*)Module1.theDocument + 100);
    static byte* Req => (byte*)*(int*)(Project + 820);
    static byte* List => (byte*)*(int*)(Project + 824);
    static float Wall1 => *(float*)(*(int*)(Project + 800) + 56);

    [Fact]
    public void Job_NumberTypedAndLeftReachesTheHandlerAndOtherTextIsIgnoredSilently()
    {
        Host.Start();
        var o = Host.Run("open CRoomSheet", "type 4407 0.7", "type 4407 abc", "cancel", "quit");
        Assert.Equal("end CRoomSheet 2\n", o);
        Assert.Equal(0.7f, Wall1);
    }

    [Fact]
    public void Job_NonNumbersAreRefusedWithAMessageNamingTheEdit()
    {
        Host.Start();
        var o = Host.Run("open CRoomSheet", "type 4407 NaN", "ok", "type 4407 1,5", "ok", "type 4407 2", "ok", "quit");
        Assert.Equal("message 4407 NaN\nmessage 4407 1,5\nend CRoomSheet 1\n", o);
        Assert.Equal(2f, Wall1);
    }

    [Fact]
    public void Job_ComboGivesItsEntrysDataAndZeroWithoutSelection()
    {
        Host.Start();
        *(int*)Req = (int)Module1.AfxAnsi("C9");
        var o = Host.Run("open CProfileSheet", "page 1", "show", "ok", "quit");
        Assert.Contains("13070 combo \"\" sel -1 items C1|C2\n", o);
        Assert.Equal(0, *(int*)Req);
        Host.Run("open CProfileSheet", "page 1", "pick 13070 0", "ok", "quit");
        Assert.Equal("C1", new string((sbyte*)*(int*)Req));
    }

    [Fact]
    public void Job_CellOutsideItsRangeOrGrayedIsRefusedAndANumberIsRoundedToItsDecimals()
    {
        Host.Start();
        var o = Host.Run("open CProfileSheet", "page 1", "pick 13055 2", "page 0", "page 1", "cell 13060 2 9 1", "cell 13060 3 9 1",
            "cell 13060 5 9 -1", "cell 13060 6 9 100000", "cell 13060 4 10 1", "cell 13060 1 9 2.5", "cell 13060 0 9 1",
            "cell 13060 7 9 1", "cell 13060 5 9 1.234", "show", "ok", "quit");
        Assert.Equal(6, Refused(o, "cell 13060 "));
        Assert.Contains("  9: |9|1|1|0.00|1.23|0.00\n", o);
        Assert.Equal(1.23f, *(float*)(Req + 64 + 16 * 9 + 8));
    }

    [Fact]
    public void Job_CellInAHiddenColumnOrNotAmongAChoicesEntriesIsRefused()
    {
        Host.Start();
        var o = Host.Run("open CQualityFigures", "cell 2006 2 10 1", "cell 2006 1 10 1", "cell 2006 2 10 1", "show", "cancel",
            "open CSchemesEditorDlg", "cell 13068 4 1 5", "cell 13068 4 8 7", "cell 13068 4 8 6", "show", "cancel", "quit");
        Assert.Equal(1, Refused(o, "cell 2006 2 10 1"));
        Assert.Contains("  10: |1|1|", o);
        Assert.Equal(2, Refused(o, "cell 13068 4 "));
        Assert.Contains("  1: ||#1841\n", o);
        Assert.Contains("  8: ||#1850\n", o);
    }

    [Fact]
    public void Job_SelectAndKeyReachTheSchemesEditorsUpdateWithHints4And6()
    {
        Host.Start();
        int first = *(int*)*(int*)List;
        int* items = (int*)Module1.@new(8);
        items[0] = first; items[1] = (int)Module1.@new(756);
        *(int*)List = (int)items; *(int*)(List + 8) = 2;
        var o = Host.Run("open CSchemesEditorDlg", "select 13068 5", "select 13068 3", "select 13068 6", "key 13068 13", "show",
            "key 13068 46", "show", "cancel", "quit");
        var s = o.Split(new[] { "[CSchemesEditorDlg]" }, System.StringSplitOptions.None);
        Assert.Equal("refused select 13068 3\nrefused select 13068 6\n", s[0]);
        Assert.Contains("13065 button \"\"\n", s[1]);
        Assert.Contains("13068 sheet \"\" cols 5 rows 68 sel 5\n", s[1]);
        Assert.Contains("13065 button \"\" disabled\n", s[2]);
        Assert.Equal(1, *(int*)(List + 8));
        Assert.Equal(first, *(int*)*(int*)List);
    }

    static int Refused(string o, string start) => System.Array.FindAll(o.Split('\n'), l => l.StartsWith("refused " + start)).Length;
}
