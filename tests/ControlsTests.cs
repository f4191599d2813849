using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>The controls on a test dialog whose window is made through the host (AfxCreateWindow):
/// 4407 number edit +120, 7007 combo +260, 4405 list +652, 8076/8077 radios +736/+820, 13068 sheet +904.</summary>
public unsafe class ControlsTests
{
    static readonly List<string> Log = new List<string>();
    static AFX_MSGMAP* s_map;
    static byte* D;

    static void Dx(void* self, CDataExchange* pDX)
    {
        byte* d = (byte*)self;
        Module1.rpi((CClxDialog*)d, pDX);
        Module1.kbi((CClxDialog*)d, pDX, 4407, (CClxNumEdit*)(d + 120));
        Module1.kbi((CClxDialog*)d, pDX, 7007, (CClxComboBox*)(d + 260));
        Module1.kbi((CClxDialog*)d, pDX, 4405, (CClxListBox*)(d + 652));
        Module1.kbi((CClxDialog*)d, pDX, 8076, (CClxRadioButton*)(d + 736));
        Module1.kbi((CClxDialog*)d, pDX, 8077, (CClxRadioButton*)(d + 820));
        Module1.kbi((CClxDialog*)d, pDX, 13068, (CClxSpreadSheet*)(d + 904));
    }

    static void OnKill(byte* d) => Log.Add($"{Module1.rnu((CClxNumEdit*)(d + 120), 1)} {Module1.rnw((CClxNumEdit*)(d + 120))}");
    static void OnPick(byte* d) => Log.Add("rra " + Module1.rra((CClxComboBox*)(d + 260)));
    static void OnRadio(byte* d) => Log.Add($"radios {Module1.rqa((CClxRadioButton*)(d + 736))} {Module1.rqa((CClxRadioButton*)(d + 820))}");
    static void Upd(void* self, int id, int hint, int d1, int d2) => Log.Add($"+{(byte*)self - D} {id} {hint} {d1} {d2}");

    static AFX_MSGMAP* Map(void* self) => Module1.AfxMakeMap(ref s_map, (void*)(delegate*<AFX_MSGMAP*>)&Module1.AfxBaseMap,
        Module1.On(273, 512, 4407, 4407, 1, (void*)(delegate*<byte*, void>)&OnKill),
        Module1.On(273, 1, 7007, 7007, 1, (void*)(delegate*<byte*, void>)&OnPick),
        Module1.On(273, 0, 8077, 8077, 1, (void*)(delegate*<byte*, void>)&OnRadio));

    /// <summary>Starts the program and opens the test dialog (record Kind 1) or page (3) under the main frame.</summary>
    static byte* Open(int kind = 1)
    {
        Host.Start();
        Log.Clear();
        D = (byte*)Module1.@new(1200);
        int h = Module1.AfxCreateWindow(D, kind == 1 ? WinKind.Dialog : WinKind.Page, Module1.AfxMainFrame().Handle, 0, "T", &Map);
        Module1.AfxWin(h).Rec = new ClassRecord { Name = "T", Kind = kind, Size = 1200, DoDataExchange = &Dx, GetMessageMap = &Map, Update = &Upd };
        Module1.rpj((CClxDialog*)D);
        return D;
    }

    static CClxSpreadSheet* Sheet(byte* d)
    {
        var sh = (CClxSpreadSheet*)(d + 904);
        Module1.rxy(sh, 5, 3, 1, 1, (ESSSelectionType)3, (ESSResizeType)1, (CWnd*)d);
        Module1.siq(sh, 1, 0, 1001);
        Module1.ryb(sh, 1, (ESSCellType)1); Module1.sil(sh, 1, 0, 10);
        Module1.ryb(sh, 2, (ESSCellType)2); Module1.sin(sh, 2, 1); Module1.sil(sh, 2, 0, 100);
        Module1.sxq(sh, 2, 0, 5); Module1.sik(sh, 2, 3, 50, 60);
        Module1.sij(sh, 3, 1, (ESSCellType)4); Module1.sxx(sh, 3, 1, 501, 1); Module1.sxx(sh, 3, 1, 502, 2); Module1.sop(sh, 3, 1, 2);
        Module1.siw(sh, 4, 1);
        Module1.ryc(sh, (EClxStyle)2); Module1.spd(sh, 1, 0); Module1.spd(sh, 2, 0); Module1.ryc(sh, 2, 3, 0);
        Module1.sir(sh, 1, 3, 7f);
        return sh;
    }

    [Fact]
    public void NumberEditAcceptsANumberAndRefusesOtherTextWithAMessageNamingIt()
    {
        byte* d = Open();
        string o = Host.Run("type 4407  0.7 ", "type 4407 abc", "show");
        Assert.Equal(new[] { "1 0.7", "0 0" }, Log);
        Assert.Contains("message 4407 abc\n", o);
        Assert.Contains("4407 numedit \"abc\"\n", o);
        Assert.Equal(0, Module1.rnu((CClxNumEdit*)(d + 120), 0));
        Host.Run("type 4407 NaN", "type 4407 1,5");
        Assert.Equal(new[] { "0 0", "0 0" }, Log.GetRange(2, 2));
        Module1.rtz((CClxNumEdit*)(d + 120), 29.99999999);
        Assert.Equal(30.0, Module1.srt((CClxNumEdit*)(d + 120)));
        Module1.rnv((CClxNumEdit*)(d + 120), 1f / 3);
        Assert.Contains("4407 numedit \"0.3333333\"", Host.Run("show"));
        Assert.Equal(0, Module1.rnu((CClxNumEdit*)(d + 1100), 1));
    }

    [Fact]
    public void ComboGivesTheDataOfItsSelectionAndZeroWithoutOne()
    {
        byte* d = Open();
        var c = (CClxComboBox*)(d + 260);
        int h = *(int*)(d + 260 + 32);
        for (int i = 0; i < 3; i++)
            Module1.SendMessageA(h, 337, (uint)Module1.SendMessageA(h, 323, 0, (int)Module1.AfxAnsi("#" + (i + 1))), 10 * (i + 1));
        Module1.rqw(c, 20);
        Assert.Equal(20, Module1.rra(c));
        Module1.rqw(c, 99);
        Assert.Equal(0, Module1.rra(c));
        string o = Host.Run("pick 7007 2", "pick 7007 3", "show");
        Assert.Equal(new[] { "rra 30" }, Log);
        Assert.Contains("refused pick 7007 3\n", o);
        Assert.Contains("7007 combo \"\" sel 2 items #1|#2|#3\n", o);
    }

    [Fact]
    public void ListValuesAreItsEntriesAsNumbers()
    {
        byte* d = Open();
        var l = (CClxListBox*)(d + 652);
        foreach (var t in new[] { "10", "2.5", "x" }) Module1.SendMessageA(*(int*)(d + 652 + 32), 384, 0, (int)Module1.AfxAnsi(t));
        Assert.Equal(3, Module1.rrv(l));
        Assert.Equal(new[] { 10f, 2.5f, 0f, 0f }, new[] { Module1.ryv(l, 0), Module1.ryv(l, 1), Module1.ryv(l, 2), Module1.ryv(l, 3) });
        Module1.rru(l);
        Assert.Equal(0, Module1.rrv(l));
    }

    [Fact]
    public void TypedBindingsGiveKindsAndARadioClickClearsItsSibling()
    {
        Open();
        string o = Host.Run("click 8076", "click 8077", "show");
        Assert.Equal(new[] { "radios 0 1" }, Log);
        Assert.Contains("4405 list \"\" sel -1 items \n4407 numedit \"\"\n7007 combo \"\" sel -1 items \n8076 radio \"\" check 0\n8077 radio \"\" check 1\n13068 sheet", o);
    }

    [Fact]
    public void CellLinesAreRefusedOutsideRangeHiddenChoiceHeaderOrStyleAndAcceptedByEffectiveType()
    {
        byte* d = Open();
        var sh = Sheet(d);
        string[] refused = { "1 1 11", "1 1 2.5", "4 1 1", "6 1 1", "1 0 1", "1 4 1", "1 3 1", "3 1 3", "2 2 6", "2 3 40", "2 1 abc" };
        string[] accepted = { "1 1 7", "3 1 1", "2 2 4.96", "2 3 55", "5 1 hello world" };
        var lines = new List<string>();
        foreach (var r in refused) lines.Add("cell 13068 " + r);
        foreach (var a in accepted) lines.Add("cell 13068 " + a);
        lines.Add("show");
        string o = Host.Run(lines.ToArray());
        foreach (var r in refused) Assert.Contains("refused cell 13068 " + r + "\n", o);
        Assert.Equal(refused.Length, o.Split(new[] { "refused" }, 0).Length - 1);
        Assert.Contains("13068 sheet \"\" cols 5 rows 3\n  0: |#1001|||\n  1: |7||#501|hello world\n  2: ||5.0||\n  3: |[7]|55.0|[]|[]\n", o);
        Assert.Equal(new[] { "+120 13068 1 1 1", "+120 13068 1 3 1", "+120 13068 1 2 2", "+120 13068 1 2 3", "+120 13068 1 5 1" }, Log);
        Assert.Equal(new[] { 7, 1, 5 }, new[] { Module1.ryi(sh, 1, 1), Module1.son(sh, 3, 1), Module1.ryi(sh, 2, 2) });
        Module1.smb(sh);
        Assert.Equal(0, Module1.sly(sh));
        Assert.Contains("refused cell 13068 1 1 7", Host.Run("cell 13068 1 1 7"));
    }

    [Fact]
    public void SelectAndKeyReachTheObserverWithHints4And6AtTheOwnersOffset()
    {
        byte* d = Open();
        var sh = Sheet(d);
        int clicked = -1;
        Module1.SheetStore(sh).Click = (col, row) => clicked = col;
        string o = Host.Run("select 13068 4", "select 13068 3 2", "key 13068 46");
        Assert.Equal("refused select 13068 4\n", o);
        Assert.Equal(new[] { "+120 13068 4 2 2", "+120 13068 6 46 0" }, Log);
        Assert.Equal(3, clicked);
        Module1.siw(sh, 2, 1);
        Assert.Equal(new[] { 1, 3, 0 }, new[] { Module1.sot(sh), Module1.sii(sh), Module1.sot(sh, 2) });
        Open(3);
        Sheet(D);
        Host.Run("key 13068 13");
        Assert.Equal(new[] { "+140 13068 6 13 0" }, Log);
    }

    [Fact]
    public void ErrorShowsItsIdAndArgumentAndAsksOnlyForCategory5()
    {
        Host.Start();
        var output = new StringWriter();
        Module1.s_out = output;
        Module1.s_in = new StringReader("yes\nno\n");
        Assert.Equal(1, Module1.error(3, 99, Module1.AfxAnsi("Calc 1")));
        Assert.Equal(6, Module1.error(5, 192));
        Assert.Equal(7, Module1.error(5, 192));
        Assert.Equal(1, Module1.error(2, 364));
        Assert.Equal("message #99 Calc 1\nmessage #192\nmessage #192\nmessage #364\n", output.ToString().Replace("\r", ""));
    }
}
