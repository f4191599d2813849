/*
 * Drives the luminaire, projection, calculation-preference, cost and about dialogs through
 * Host.Run and checks the project's data blocks afterwards. Several dialogs keep results in their
 * own memory, so a test calls Next for the dialog's size before opening it and reads that block
 * once the dialog ends. License decides whether OK is accepted in the CProjLum and CReplaceProjLum
 * tests, and Slot reads the pointer stored at a project offset.
 */
using Xunit;

public unsafe class LuminairesTests
{
    static byte* Project => (byte*)*(int*)((byte*)Module1.theDocument + 100);
    static byte* Slot(int off) => (byte*)*(int*)(Project + off);

    /// <summary>The block the next `open` of a class of this size gets (the arena reuses freed blocks last in, first out).</summary>
    static byte* Next(uint size) { var p = (byte*)Module1.@new(size); Module1.delete(p); return p; }

    /// <summary>
    /// With Products = 1 OK closes CProjLum with 1 and lets CReplaceProjLum store; without it OK is
    /// refused.
    /// </summary>
    static void License(CCalculuxApp* app) => Module1.GetProductSelector(app).Products = 1;

    [Fact]
    public void DimensionsPageEnablesShapeEditsAndStoresTheAngleInRadians()
    {
        Host.Start();
        // 7007 picks the shape, and the angle typed into 7013 in degrees is stored in radians: 30
        // × π / 180 = 0.5235987755982988; OK also sets Slot(860) + 140 to the block at Slot(864).
        var o = Host.Run("open CLumDetailsSheet", "page 1", "pick 7007 1", "type 7015 1.2", "type 7016 0.3", "type 7013 30", "show", "ok");
        Assert.Contains("7014 numedit \"\" disabled", o);
        Assert.Contains("7015 numedit \"1.2\"\n7016 numedit \"0.3\"\n", o);
        Assert.Contains("end CLumDetailsSheet 1", o);
        Assert.Equal(0.5235987755982988, *(double*)(Slot(864) + 848), 12);
        Assert.Equal((int)Slot(864), *(int*)(Slot(860) + 140));
    }

    [Fact]
    public void DimensionsPageLoadsTheStoredShapeAndEnablesByShape()
    {
        Host.Start();
        // Stored shape 3 shows as combo index 2, 1.5 fills 7015 and π/6 radians shows as 30 in
        // 7013; with the short at 556 set to 1, only 7009 of 7008 to 7010 starts enabled.
        byte* lumDat = Slot(864);
        *(short*)(lumDat + 572) = 3;
        *(float*)(lumDat + 576) = 1.5f;
        *(short*)(lumDat + 556) = 1;
        *(double*)(lumDat + 848) = 0.5235987755982988;
        var o = Host.Run("open CLumDetailsSheet", "page 1", "show", "pick 7007 0", "pick 7006 2", "show", "cancel");
        // Cutting at the last sheet header separates the show before the picks from the one after
        // them.
        int cut = o.LastIndexOf("[CLumDetailsSheet]");
        string first = o.Substring(0, cut), second = o.Substring(cut);
        Assert.Contains("7007 combo \"\" sel 2 items 1|2|3", first);
        Assert.Contains("7013 numedit \"30\"\n7014 numedit \"0\"\n7015 numedit \"1.5\"\n7016 numedit \"0\"\n", first);
        Assert.Contains("7008 numedit \"\" disabled\n7009 numedit \"0\"\n7010 numedit \"\" disabled\n", first);
        // Picking shape index 0 leaves only 7015 enabled among 7014 to 7016, and picking 2 in 7006
        // enables 7008 and 7010.
        Assert.Contains("7014 numedit \"0\" disabled\n7015 numedit \"1.5\"\n7016 numedit \"0\" disabled\n", second);
        Assert.Contains("7008 numedit \"\"\n7009 numedit \"0\"\n7010 numedit \"\"\n", second);
    }

    [Fact]
    public void DimensionsPageWithAnEmptyShapeEditKeepsTheSheetOnThePage()
    {
        Host.Start();
        // OK with 7014 empty already prints a message for it, then a non-number there blocks the
        // move to page 0; cancel ends with 2 and neither the angle nor the pointer is stored.
        var o = Host.Run("open CLumDetailsSheet", "page 1", "pick 7007 2", "type 7015 1", "type 7016 1", "type 7013 30", "ok", "type 7014 x", "page 0", "show", "cancel");
        Assert.Contains("message 7014", o.Substring(0, o.IndexOf("message 7014 x")));
        Assert.Contains("message 7014 x\nrefused page 0\n[CLumDetailsSheet] page 1 CLumDimensionsPage", o);
        Assert.Contains("end CLumDetailsSheet 2", o);
        Assert.Equal(0.0, *(double*)(Slot(864) + 848));
        Assert.Equal(0, *(int*)(Slot(860) + 140));
    }

    [Fact]
    public void SheetPagesOpenWithTheirControlsBound()
    {
        Host.Start();
        var o = Host.Run("open CLumDetailsSheet", "show", "page 1", "page 2", "show", "page 3", "show", "page 4", "show", "page 5", "show", "cancel",
            "open CApplFieldDefSheet", "page 2", "show", "page 3", "show", "cancel", "open CCalcPresDefSheet", "show", "cancel");
        // Each id comes from a different page or sheet; finding them all with no refused line
        // means every page opened with its controls present.
        foreach (var id in new[] { 7005, 7044, 7058, 7123, 7136, 8208, 8184, 8015 }) Assert.Contains("\n" + id + " ", o);
        Assert.DoesNotContain("refused", o);
    }

    [Fact]
    public void ProjLumFillsTheBlockAndTypedCountsClearTheRequest()
    {
        Host.Start();
        // The room's floats at 24 and 28 are set to 6 and 10 before the dialog opens.
        byte* room = Slot(800);
        *(float*)(room + 24) = 6;
        *(float*)(room + 28) = 10;
        byte* dlg = Next(896);
        // Typing 6 into 14003 and clicking 14002 fills 14013 with 2 and 14014 with 3; typing 4
        // into 14013 then resets 14003 to 0. The run ends with result 2, yet the dialog block
        // keeps 4, 3 and 0.
        var o = Host.Run("open CProjLum", "type 14003 6", "click 14002", "show", "type 14013 4", "show", "ok", "cancel");
        int cut = o.LastIndexOf("[CProjLum]");
        Assert.Contains("14003 edit \"6\"", o.Substring(0, cut));
        Assert.Contains("14013 edit \"2\"\n14014 edit \"3\"\n", o.Substring(0, cut));
        Assert.Contains("14003 edit \"0\"", o.Substring(cut));
        Assert.Contains("14013 edit \"4\"\n14014 edit \"3\"\n", o.Substring(cut));
        Assert.EndsWith("end CProjLum 2\n", o);
        Assert.Equal(new[] { 4, 3, 0 }, new[] { *(int*)(dlg + 884), *(int*)(dlg + 888), (int)*(float*)(dlg + 892) });
    }

    [Fact]
    public void ProjLumInARoomOfWidthZeroChangesNothingAndAcceptsOnlyWhenLicensed()
    {
        var app = Host.Start();
        License(app);
        byte* dlg = Next(896);
        // With the room fields as they start, clicking 14002 fills nothing: 14014 stays empty and
        // the block holds 2, 0 and 0; the license lets OK end with 1.
        var o = Host.Run("open CProjLum", "type 14013 2", "type 14003 6", "click 14002", "show", "ok");
        Assert.Contains("14013 edit \"2\"\n14014 edit \"\"\n", o);
        Assert.Equal(new[] { 2, 0, 0 }, new[] { *(int*)(dlg + 884), *(int*)(dlg + 888), *(int*)(dlg + 892) });
        Assert.EndsWith("end CProjLum 1\n", o);
    }

    [Fact]
    public void ReplaceProjLumIsRefusedUnlicensedAndStoresWhenLicensed()
    {
        var app = Host.Start();
        // Unlicensed, OK leaves the dialog open and stores nothing, so only the cancel prints an
        // end line, with 2.
        Assert.Equal("end CReplaceProjLum 2\n", Host.Run("open CReplaceProjLum", "ok", "cancel"));
        Assert.Equal(0, *(int*)(Slot(860) + 140));
        License(app);
        Assert.Equal("end CReplaceProjLum 1\n", Host.Run("open CReplaceProjLum", "ok"));
        Assert.Equal((int)Slot(864), *(int*)(Slot(860) + 140));
    }

    [Fact]
    public void ApplFieldTableFillsItsValueAndChangesEnableApply()
    {
        Host.Start();
        var o = Host.Run("open CApplFieldDefSheet", "show", "pick 8252 1", "click 8076", "show", "cancel");
        // 0x3021 (12321) is the property sheet's Apply button, which starts disabled; picking C2
        // in 8252 and clicking 8076 shows 0.07 in 8254 and enables Apply.
        Assert.Contains("8252 combo \"\" sel -1 items C1|C2", o);
        Assert.Contains("12321 button \"\" disabled", o);
        string after = o.Substring(o.LastIndexOf("[CApplFieldDefSheet]"));
        Assert.Contains("8254 numedit \"0.07\"", after);
        Assert.Contains("12321 button \"\"\n", after);
        // Clicking 8230 on page 1 enables Apply on its own.
        o = Host.Run("open CApplFieldDefSheet", "page 1", "click 8230", "show", "cancel");
        Assert.Contains("12321 button \"\"\n", o);
    }

    [Fact]
    public void CalcPresSheetCopiesThePreferencesAndPagesStoreWhenLeft()
    {
        Host.Start();
        // The global preferences are reached through the module state: its pointer at 4, then the
        // pointer at 164.
        byte* prefs = (byte*)*(int*)(*(int*)((byte*)Module1.AfxGetModuleState() + 4) + 164);
        // One prediction per size: the sheet, then the iso value, forms and quality pages, each
        // read after the sheet closes.
        byte* sheet = Next(536), iso = Next(1124), forms = Next(580), quality = Next(844);
        var o = Host.Run("open CCalcPresDefSheet", "page 1", "click 8028", "type 8022 5", "page 2", "click 8115", "page 3", "click 8121", "ok");
        Assert.EndsWith("end CCalcPresDefSheet 1\n", o);
        byte* copy = (byte*)*(int*)(sheet + 532);
        // The sheet's copy at 532 is a separate block whose array at 76 is also newly allocated,
        // holding the same element 1 as the preferences.
        Assert.True(copy != prefs && *(int*)(copy + 76) != *(int*)(prefs + 76));
        Assert.Equal(2, *(int*)(copy + 72));
        Assert.Equal(((int*)*(int*)(prefs + 76))[1], ((int*)*(int*)(copy + 76))[1]);
        Assert.Equal(0, *(int*)(iso + 220));
        Assert.Equal(5, *(short*)(iso + 224));
        // Clicking 8115 sets only flag 3 of five int flags from offset 140 of the forms page, and
        // 8121 only flag 2 of eight in the quality page.
        for (int i = 0; i < 5; i++) Assert.Equal(i == 3 ? 1 : 0, *(int*)(forms + 140 + 4 * i));
        for (int i = 0; i < 8; i++) Assert.Equal(i == 2 ? 1 : 0, *(int*)(quality + 140 + 4 * i));
    }

    [Fact]
    public void IsoValuePageRefusesANonNumberAndStoresTheRadioChoice()
    {
        Host.Start();
        byte* iso = Next(1124);
        // A non-number in 8022 prints a message and refuses the move to page 2, leaving the short
        // at 224 at 0.
        var o = Host.Run("open CCalcPresDefSheet", "page 1", "type 8022 abc", "page 2", "show");
        Assert.Contains("message 8022 abc\nrefused page 2\n[CCalcPresDefSheet] page 1 CCalcPresDefIsoValuePage", o);
        Assert.Equal(0, *(short*)(iso + 224));
        iso = Next(1124);
        // With 1 typed, the short at 224 becomes 3 after clicking 8026 and 8 with no click; each
        // run takes a fresh prediction from Next first.
        Host.Run("open CCalcPresDefSheet", "page 1", "type 8022 1", "click 8026", "page 2");
        Assert.Equal(3, *(short*)(iso + 224));
        iso = Next(1124);
        Host.Run("open CCalcPresDefSheet", "page 1", "type 8022 1", "page 2");
        Assert.Equal(8, *(short*)(iso + 224));
    }

    [Fact]
    public void CostDialogOpensWithItsControlsBound()
    {
        Host.Start();
        var o = Host.Run("open CCostCalcDlg", "show", "cancel");
        // Each control prints with empty text, so all are present, including plain ctl and static
        // ones.
        foreach (var line in new[] { "1 button", "2 button", "3007 edit", "3009 edit", "3023 static", "3029 ctl", "3031 ctl" })
            Assert.Contains("\n" + line + " \"\"\n", o);
        Assert.Contains("\n3014 sheet ", o);
        Assert.Contains("\n3015 sheet ", o);
        Assert.EndsWith("end CCostCalcDlg 2\n", o);
    }

    [Fact]
    public void AboutBoxCursorHandlerKeepsItsCursorOverItsChildrenElseUsesTheDefault()
    {
        Host.Start();
        // 999 is set as the current cursor before the dialog opens.
        Module1.SetCursor(999);
        // The stub writes the child's handle at owner + 32; with the owner 252 bytes into the
        // block CAboutDlg will get, the handle lands at offset 284 of the dialog.
        int child = Module1.AfxCreateWindow(Next(480) + 252, WinKind.Static, 0, 0, null, null);
        // 32 is WM_SETCURSOR; 0x02000001 carries HTCLIENT in its low word and WM_MOUSEMOVE in its
        // high word.
        var o = Host.Run("open CAboutDlg", "msg 32 5 0x02000001", "show", "msg 32 " + child + " 0x02000001", "show", "cancel");
        // For window 5 the handler returns 0; for the child it returns 1, and "cursor 0" follows
        // the second show.
        Assert.Equal("= 0\n[CAboutDlg]\n= 1\n[CAboutDlg]\ncursor 0\nend CAboutDlg 2\n", o);
    }
}
