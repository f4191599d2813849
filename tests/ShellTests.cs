/*
 * These tests cover the shell commands. They check that menu 32778 is refused or allowed depending
 * on the value at app + 172, how the product answers follow the selector and the app fields, and
 * the empty-list prompt before a run. They also cover how document commands repaint the plan view,
 * and the tooltip, menu, toolbar, file and list-release helpers. At returns a ref, so the same
 * call both reads and writes a field. StaleView plants a marker drawing, so a test can tell
 * whether a command repainted the view.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Module1;

public unsafe class ShellTests
{
    /// <summary>
    /// Because At returns a ref, an assignment such as At(app, 172) = state writes straight through
    /// the pointer.
    /// </summary>
    static ref int At(void* p, int off) => ref *(int*)((byte*)p + off);

    /// <summary>
    /// The pointer at app + 32 is the frame object, and the int at offset 32 of that object is the
    /// handle that AfxWin and AfxCreateWindow take.
    /// </summary>
    static int FrameHwnd(CCalculuxApp* app) => At((void*)At(app, 32), 32);

    /// <summary>The plan view (menu 32776) with a stale drawing that a repaint replaces.</summary>
    static Win StaleView()
    {
        Host.Run("menu 32776", "quit");
        // Single throws unless exactly one window has id 59648. Later calls after the same
        // Host.Start still find that one window.
        Win v = s_windows.Values.Single(w => w.Id == 59648);
        v.Drawing.Clear(); v.Drawing.Add("stale");
        return v;
    }

    /// <summary>
    /// A repaint ends with a StretchBlt entry, which replaces the planted "stale" marker.
    /// </summary>
    static bool Redrawn(Win v) => v.Drawing.Last().StartsWith("StretchBlt");

    [Fact]
    public void LicenceStateRefusesWithItsMessageAndRunsNothing()
    {
        // States 0, 1 and 2 each refuse menu 32778 with their own message, and the view keeps its
        // stale drawing. A fresh Host.Start begins every pass, with Products at 0.
        foreach (var (state, id) in new[] { (0, "#364"), (1, "#366"), (2, "#365") })
        {
            var app = Host.Start();
            Assert.Equal(0, GetProductSelector(app).Products);
            At(app, 172) = state;
            At(app, 244) = 1;
            Win v = StaleView();
            string o = Host.Run("menu 32778", "quit");
            Assert.Equal($"message {id}\n", o);
            Assert.Equal("stale", v.Drawing.Single());
        }
        // Main reads commands from Console.In and writes to Console.Out. Both streams are swapped
        // for strings here and restored in finally, so later tests keep the real console.
        TextReader savedIn = Console.In; TextWriter savedOut = Console.Out;
        try
        {
            Console.SetIn(new StringReader("menu 32778\nquit\n"));
            var w = new StringWriter(); Console.SetOut(w);
            Assert.Equal(0, Main(null));
            // Main starts with state 0, so it prints the #364 refusal. The carriage returns are
            // removed so the comparison does not depend on line endings.
            Assert.Equal("message #364\n", w.ToString().Replace("\r", ""));
        }
        finally { Console.SetIn(savedIn); Console.SetOut(savedOut); }
        // After Main returns, the int at offset 168 of the object referenced from the module state
        // is zero.
        Assert.Equal(0, At((void*)At(AfxGetModuleState(), 4), 168));
    }

    [Fact]
    public void ProductAnswersFollowTheSelectorAndTheAppFields()
    {
        var app = Host.Start();
        var sel = GetProductSelector(app);
        // Products 0, 1 and 2 give (0,0,0), (1,0,0) and (0,1,0) for qee, qej and qel.
        Assert.Equal((0, 0, 0), (qee((int)app), qej((int)app), qel(app)));
        Assert.Equal(0, GetCheckedAppValue392(app));
        sel.Products = 1;
        Assert.Equal((1, 0, 0), (qee((int)app), qej((int)app), qel(app)));
        sel.Products = 2;
        Assert.Equal((0, 1, 0), (qee((int)app), qej((int)app), qel(app)));
        sel.Products = 4;
        // With Products = 4, the 392 answer is 1 while app + 1024 is 0. Once 1024 is 1, the answer
        // is the stored 7.
        Assert.Equal(1, GetCheckedAppValue392(app));
        Assert.Equal(0, GetCheckedAppValue716(app));
        At(app, 1024) = 1; At(app, 392) = 7; At(app, 716) = 3;
        Assert.Equal(7, GetCheckedAppValue392(app));
        // The 716 answer stays 0 until app + 176 is 1. It then returns the stored 3 while 1024 is
        // 1, and 1 after 1024 is cleared.
        Assert.Equal(0, GetCheckedAppValue716(app));
        At(app, 176) = 1;
        Assert.Equal(3, GetCheckedAppValue716(app));
        At(app, 1024) = 0;
        Assert.Equal(1, GetCheckedAppValue716(app));
    }

    [Fact]
    public void PreparationAsksWhenTheListIsEmptyAndRunsBothPassesOnYes()
    {
        var app = Host.Start();
        // With the flag at app + 244 set and an empty calculation list, menu 32778 asks question
        // #192. A "no" answer leaves the view untouched. A "yes" answer repaints the view,
        // re-enables the frame and closes the monitor.
        At(app, 172) = 4; At(app, 244) = 1;
        Win v = StaleView();
        string o = Host.Run("menu 32778", "no", "quit");
        Assert.Contains("#192", o);
        Assert.Equal("stale", v.Drawing.Single());
        o = Host.Run("menu 32778", "yes", "quit");
        Assert.Contains("#192", o);
        Assert.True(Redrawn(v));
        Assert.True(AfxWin(FrameHwnd(app)).Enabled);
        Assert.True(dlp == null);
        // The prompt needs both conditions: clearing app + 244, or putting a count of 1 at project
        // + 284 + 12, skips #192 and the command repaints directly.
        foreach (var list in new[] { (0, 0), (1, 1) })
        {
            At(app, 244) = list.Item1;
            At((byte*)DocumentGetProject(theDocument) + 284, 12) = list.Item2;
            v.Drawing.Clear(); v.Drawing.Add("stale");
            o = Host.Run("menu 32778", "quit");
            Assert.DoesNotContain("#192", o);
            Assert.True(Redrawn(v));
        }
    }

    [Fact]
    public void DocumentCommandsOpenThePlanViewRedrawAndShowResultsClearsTheFlag()
    {
        Host.Start();
        string o = Host.Run("menu 32776", "show", "quit");
        // Menu 32776 opens the plan view with id 59648, and its first paint is a BitBlt.
        Assert.Contains("59648 view \"\"\n  BitBlt", o);
        foreach (var id in new[] { 32777, 32774, 32775, 32773 })
        {
            Win v = StaleView();
            // Each command repaints silently. Only 32773 clears the calculation-added flag, while
            // the other three leave it at 1.
            SetCalcHasBeenAddedSinceLastShowResults(theDocument, 1);
            Assert.Equal("", Host.Run("menu " + id, "quit"));
            Assert.True(Redrawn(v));
            Assert.Equal(id == 32773 ? 0 : 1, GetCalcHasBeenAddedSinceLastShowResults(theDocument));
        }
    }

    [Fact]
    public void ToolTipGoesThroughTheMainFrame()
    {
        var app = Host.Start();
        var child = (CCalculuxChildWindow*)CreateChildWindowObject();
        // The child is created under the frame. Tooltip text for id 32776 then comes back as
        // "#32776" with result 1, and id 0 returns 0.
        AfxCreateWindow(child, WinKind.Frame, FrameHwnd(app), 0, "child", null);
        var s = (ATL.CString*)@new(4);
        Assert.Equal(1, ChildWindowGetToolTipText(child, 32776, s));
        Assert.Equal("#32776", AfxGetString(s));
        Assert.Equal(0, ChildWindowGetToolTipText(child, 0, s));
        var lone = (CCalculuxChildWindow*)CreateChildWindowObject();
        // A child object with no window of its own returns 0 and leaves the earlier text in s
        // unchanged.
        Assert.Equal(0, ChildWindowGetToolTipText(lone, 32777, s));
        Assert.Equal("#32776", AfxGetString(s));
    }

    [Fact]
    public void FrameMenusToolbarAndWindowCalls()
    {
        var app = Host.Start();
        var frame = (CWnd*)At(app, 32);
        int h = FrameHwnd(app);
        // The frame starts without a menu. The 0x10 flag appends pop as a submenu of bar, and each
        // CMenu wrapper keeps its handle at offset 4.
        Assert.True(WndGetMenu(frame) == null);
        int bar = CreateMenu(), pop = CreateMenu();
        AppendMenuA(pop, 0, 32776, AfxAnsi("a"));
        AppendMenuA(pop, 0, 32777, AfxAnsi("b"));
        AppendMenuA(bar, 0x10, (uint)pop, AfxAnsi("m"));
        SetMenu(h, bar);
        CMenu* m = WndGetMenu(frame);
        Assert.Equal(bar, At(m, 4));
        CMenu* p = MenuGetSubMenu(m, 0);
        Assert.Equal(pop, At(p, 4));
        // Deleting 32777 succeeds once and then returns 0. ModifyMenu then changes 32776 into
        // 32779 with the text "c".
        Assert.Equal(1, MenuDeleteMenu(p, 32777, 0));
        Assert.Equal(0, MenuDeleteMenu(p, 32777, 0));
        Assert.Equal(1, MenuModifyMenu(p, 32776, 1, 32779, AfxAnsi("c")));
        WndDrawMenuBar(frame);
        var tb = (CToolBarCtrl*)@new(84);
        int th = AfxCreateWindow(tb, WinKind.Toolbar, h, 7, "tb", null);
        var buttons = (byte*)@new(40);
        // Message 1044 receives two 20-byte button entries, whose command ids sit at offsets 4 and
        // 24. Hiding 32777 returns 1, and hiding the unknown id 5 returns 0.
        At(buttons, 4) = 32776; At(buttons, 24) = 32777;
        SendMessageA(th, 1044, 2, (int)buttons);
        Assert.Equal(1, ToolBarHideButton(tb, 32777, 1));
        Assert.Equal(0, ToolBarHideButton(tb, 5, 1));
        WndSetRedraw(frame, 0);
        WndShowScrollBar(frame, 3, 1);
        // SetRedraw(0) and ShowScrollBar(3) are recorded on the frame's window as Redraw false and
        // ScrollBars 3.
        Assert.Equal((false, 3), (AfxWin(h).Redraw, AfxWin(h).ScrollBars));
        // The renamed item 32779 is refused as a command and dumped as grayed, and the hidden
        // toolbar button is listed.
        string o = Host.Run("menu 32779", "show", "quit");
        Assert.StartsWith("refused menu 32779\n", o);
        Assert.Contains("hidden 32777", o);
        Assert.Contains("menu 32779=grayed", o);
    }

    [Fact]
    public void FileOpenOnRealAndMissingFilesAndAssignHelpers()
    {
        string path = Path.GetTempFileName();
        var f = (CxIOFile*)@new(12);
        // A successful open stores a non-zero handle at offset 4 and the byte 1 at offset 8.
        // Opening the same object again returns false and keeps the first handle.
        Assert.True(CxIOFileOpen(f, AfxAnsi(path), AfxAnsi("rb")));
        int fp = At(f, 4);
        Assert.NotEqual(0, fp);
        Assert.Equal(1, *((byte*)f + 8));
        Assert.False(CxIOFileOpen(f, AfxAnsi(path), AfxAnsi("rb")));
        Assert.Equal(fp, At(f, 4));
        Assert.True(CxIOFileOpen((CxIOFile*)@new(12), AfxAnsi(path + ".a"), AfxAnsi("a+")));
        var g = (CxIOFile*)@new(12);
        // Opening a missing file in read mode fails and leaves both fields zero. Assigning then
        // copies both the handle and the byte, and returns the target.
        Assert.False(CxIOFileOpen(g, AfxAnsi(path + ".missing"), AfxAnsi("rb")));
        Assert.Equal((0, 0), (At(g, 4), (int)*((byte*)g + 8)));
        Assert.True(CxIOFileAssign(g, f) == g);
        Assert.Equal((fp, 1), (At(g, 4), (int)*((byte*)g + 8)));
        var a = (CxMemFile*)@new(24); var b = (CxMemFile*)@new(24);
        // CxMemFileAssign copies every int from offset 4 through 20, and the loop checks each of
        // them.
        for (int i = 4; i < 24; i += 4) At(b, i) = i;
        CxMemFileAssign(a, b);
        for (int i = 4; i < 24; i += 4) Assert.Equal(i, At(a, i));
        var x = (CxFile*)@new(4);
        Assert.True(CxFileAssign(x, (CxFile*)b) == x);
        File.Delete(path); File.Delete(path + ".a");
    }

    static int[] Popped(uint size, int n) => Enumerable.Range(0, n).Select(_ => (int)@new(size)).OrderBy(q => q).ToArray();

    [Fact]
    public void ListReleasesFreeEveryNode()
    {
        Host.Start();
        foreach (var release in new Action<IntPtr>[] {
            l => ListMICalculationRelease((CListMICalculation*)l), l => ListGROnFreePointRelease((CListGROnFreePointCalculation*)l),
            l => ListMLCalculationRelease((CListMLCalculation*)l), l => ListTICalculationRelease((CListTICalculation*)l) })
        {
            byte* list = (byte*)@new(28);
            int n1 = (int)@new(12), n2 = (int)@new(12), e1 = (int)@new(40), e2 = (int)@new(40);
            // Each node keeps its next pointer at 0, its previous pointer at 4 and its element at
            // 8. The list keeps its head at 4, its tail at 8 and its count at 12. Release must
            // zero all three list fields and free both the elements and the nodes.
            At((void*)n1, 0) = n2; At((void*)n2, 4) = n1; At((void*)n1, 8) = e1; At((void*)n2, 8) = e2;
            At(list, 4) = n1; At(list, 8) = n2; At(list, 12) = 2;
            release((IntPtr)list);
            Assert.Equal((0, 0, 0), (At(list, 4), At(list, 8), At(list, 12)));
            Assert.Equal(0, ListMICalculation_GetCount((CListMICalculation*)list));
            Assert.Equal(new[] { e1, e2 }.OrderBy(q => q), Popped(40, 2));
            Assert.Equal(new[] { n1, n2 }.OrderBy(q => q), Popped(12, 2));
        }
        foreach (var release in new Action<IntPtr>[] {
            l => ReleaseList((std.bi*)l), l => ReleaseList((std.bo*)l), l => ReleaseList((std.bq*)l),
            l => ReleaseList((std.bz*)l), l => ReleaseList((std.bm*)l) })
        {
            byte* list = (byte*)@new(12);
            int[] nodes = Enumerable.Range(0, 4).Select(_ => (int)@new(12)).ToArray();
            // The four nodes form a ring through their first word. The list keeps the first node
            // at offset 4 and a count of 3 at offset 8. Release frees all four nodes and zeroes
            // both fields.
            for (int i = 0; i < 4; i++) At((void*)nodes[i], 0) = nodes[(i + 1) % 4];
            At(list, 4) = nodes[0]; At(list, 8) = 3;
            release((IntPtr)list);
            Assert.Equal((0, 0), (At(list, 4), At(list, 8)));
            // Releasing the emptied list again frees nothing more, since Popped still gets back
            // exactly the four nodes.
            release((IntPtr)list);
            Assert.Equal(nodes.OrderBy(q => q), Popped(12, 4));
        }
    }
}
