/*
 * Exercises the plan view: menu 32776 opens it, and the tests compare the drawing calls printed by
 * show, the document's extent vectors at theDocument + 112 and + 124, and fields of the object at
 * View + 88 against worked values. The view, its object array and its scale fields are reached
 * through chains of 4-byte pointers from Project + 896 and + 880, so every helper rereads them on
 * each call. Open starts the host and opens the view before any other commands.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public unsafe class DrawingTests
{
    /// <summary>
    /// Mem is the handle at View + 112; Blit is the expected 400 × 300 WHITENESS (0xFF0062) fill of
    /// it.
    /// </summary>
    static int Mem => *(int*)(View + 112);
    static string Blit => $"  BitBlt {Mem} 0 0 400 300 0 0 0 0xFF0062";
    static byte* Project => (byte*)*(int*)((byte*)Module1.theDocument + 100);
    static byte* View => (byte*)*(int*)(Project + 896);
    static byte* Dm => (byte*)*(int*)(View + 88);
    /// <summary>
    /// Object ids start at 1, so id n is entry n - 1 of the pointer array at Project + 880.
    /// </summary>
    static byte* Obj(int id) => (byte*)((int*)*(int*)(Project + 880))[id - 1];
    static float F(byte* p, int off) => *(float*)(p + off);
    static float[] V3(byte* p) => new[] { F(p, 0), F(p, 4), F(p, 8) };
    static float[] Doc(int off) => V3((byte*)Module1.theDocument + off);

    static string Open(params string[] more)
    {
        Host.Start();
        return Host.Run(new[] { "menu 32776" }.Concat(more).ToArray());
    }

    [Fact]
    public void OpenBuildsObjectsExtentAndFitOnce()
    {
        string o = Open("show");
        // 59648 is AFX_IDW_PANE_FIRST; after the fill, Mem is copied 1:1 with SRCCOPY (0xCC0020)
        // onto the handle at View + 96.
        Assert.Contains("59648 view \"\"\n" + Blit
            + $"\n  StretchBlt {*(int*)(View + 96)} 0 0 400 300 {Mem} 0 0 400 300 0xCC0020\n", o);
        Assert.Equal(14, *(int*)(Project + 884));
        // The default extent runs x from -8.25 to 8.25 and y from 24 to -24, so fitting 48 units
        // into 300 pixels gives the scale 300 / 48 = 6.25 checked below.
        Assert.Equal(new[] { -8.25f, 24f, 9f }, Doc(112));
        Assert.Equal(new[] { 8.25f, -24f, -0.9f }, Doc(124));
        Assert.Equal(1, *(int*)(Dm + 48));
        // The field at 56 is 4 / 6.25 = 0.64; the zoom test keeps its product with the scale at 4.
        Assert.Equal(new[] { 6.25f, 6.25f, 6.25f, 0.64f }, new[] { F(Dm, 64), F(Dm, 8), F(Dm, 12), F(Dm, 56) });
        Assert.Equal(300f, F(Obj(14), 204));
        byte* view = View;
        // Opening again keeps the same view block and prints one view window, not two.
        o = Host.Run("menu 32776", "show");
        Assert.True(view == View);
        Assert.Single(o.Split('\n'), l => l.StartsWith("59648"));
    }

    [Fact]
    public void OpenReadsRoomAndLuminairesFromTheProject()
    {
        Host.Start();
        int* list = (int*)Module1.@new(8);
        float* pos = (float*)Module1.@new(24);
        // list holds a count of 2 and a pointer to two points, (0, 0, 0) and (4, 8, 8).
        pos[3] = 4; pos[4] = 8; pos[5] = 8;
        list[0] = 2; list[1] = (int)pos;
        *(int*)(Project + 888) = (int)list;
        string o = Host.Run("menu 32776", "show");
        Assert.Equal(6.25f, F(Dm, 64));
        // At scale 6.25 with (0, 0) at pixel (200, 150), point (4, 8) lands at (200 + 25, 150 -
        // 50) = (225, 100); each ellipse spans 4 pixels either side of its centre.
        Assert.Contains(Blit + $"\n  SetDCPenColor {Mem} 0x662770\n  Ellipse {Mem} 196 154 204 146\n  Ellipse {Mem} 221 104 229 96\n  StretchBlt", o);
        Host.Start();
        // With points (30, -40, -5) and (-20, 40, 12), each extent reaches 4 past the outermost
        // point: x from -24 to 34, y from 44 to -44, z from 16 to -9.
        pos[0] = 30; pos[1] = -40; pos[2] = -5; pos[3] = -20; pos[4] = 40; pos[5] = 12;
        *(int*)(Project + 888) = (int)list;
        Host.Run("menu 32776");
        Assert.Equal(new[] { -24f, 44f, 16f }, Doc(112));
        Assert.Equal(new[] { 34f, -44f, -9f }, Doc(124));
        Host.Start();
        // Room values typed in the room sheet carry into the next open, changing the extent to y
        // 30 and x 20.
        Host.Run("open CRoomSheet", "type 4418 20", "type 4417 30", "type 4416 3", "ok", "menu 32776");
        Assert.Equal(new[] { -8.25f, 30f, 9f }, Doc(112));
        Assert.Equal(new[] { 20f, -24f, -0.9f }, Doc(124));
        Assert.Equal(new[] { 5.875f, 3f, 4.05f }, V3((byte*)*(int*)(Dm + 4) + 32));
    }

    [Fact]
    public void OnlyLeftAndBottomViewsDrawTheRoadScheme()
    {
        string o = Open("menu 32904", "show");
        // 8.333334 is 400 / 48, a fit across the width; the polygon is 82 pixels tall, from 109 to
        // 191 around row 150.
        Assert.Equal(8.333334f, F(Dm, 64));
        Assert.Contains(Blit + $"\n  SetDCPenColor {Mem} 0x921320\n  Polygon {Mem} 4 400 191 0 191 0 109 400 109\n", o);
        o = Open("menu 32902", "show");
        Assert.Equal(6.25f, F(Dm, 64));
        Assert.Contains($"  Polygon {Mem} 4 148 0 252 0 252 300 148 300\n", o);
        // After the schemes editor is cancelled the polygon narrows from 104 to 82 pixels, and a
        // later open starts the x extent at -6.5 rather than -8.25.
        Assert.Contains($"  Polygon {Mem} 4 159 0 241 0 241 300 159 300\n", Host.Run("open CSchemesEditorDlg", "cancel", "show"));
        Host.Start();
        Host.Run("open CSchemesEditorDlg", "cancel", "menu 32776");
        Assert.Equal(new[] { -6.5f, 24f, 9f }, Doc(112));
        // 32905 draws no polygon and leaves 5 at Dm + 48, where a plain open left 1.
        Assert.DoesNotContain("Polygon", Open("menu 32905", "show"));
        Assert.Equal(5, *(int*)(Dm + 48));
    }

    [Fact]
    public void ZoomScalesTheManagerAndClampsAt1000()
    {
        Open("menu 32908");
        // Each 32908 doubles the scale and halves the field at 56, keeping their product at 4:
        // 6.25 → 12.5 and 0.64 → 0.32; two 32909 then go 12.5 → 6.25 → 3.125.
        Assert.Equal(new[] { 12.5f, 12.5f, 0.32f }, new[] { F(Dm, 64), F(Dm, 8), F(Dm, 56) });
        Host.Run("menu 32909", "menu 32909");
        Assert.Equal(3.125f, F(Dm, 64));
        // Eight doublings from 6.25 would reach 1600, but the scale stops at 1000, where 4 / 1000
        // = 0.004.
        Open("menu 32908", "menu 32908", "menu 32908", "menu 32908", "menu 32908", "menu 32908", "menu 32908", "menu 32908");
        Assert.Equal(1000f, F(Dm, 64));
        Assert.Equal(0.004f, F(Dm, 56), 6);
    }

    [Fact]
    public void SelectAllHighlightsAndPickClearsEveryState()
    {
        string plain = Open("show");
        // 57642 is ID_EDIT_SELECT_ALL; it sets the flag at offset 8 of all 14 objects, while the
        // drawing stays the same apart from the handle after StretchBlt, which the regex removes.
        string o = Host.Run("menu 57642", "show");
        for (int id = 1; id <= 14; id++) Assert.Equal(1, *(int*)(Obj(id) + 8));
        Assert.Equal(Regex.Replace(plain, "StretchBlt \\d+", ""), Regex.Replace(o, "StretchBlt \\d+", ""));
        // 513 is WM_LBUTTONDOWN, and 9830600 = 150 × 65536 + 200 packs the point (200, 150); the
        // handler returns 0 and clears the flag on every object.
        Assert.Equal("= 0\n", Host.Run("msg 513 0 9830600"));
        for (int id = 1; id <= 14; id++) Assert.Equal(0, *(int*)(Obj(id) + 8));
    }

    [Fact]
    public void PlusAndMinusKeysMoveTheTableCounterOthersLeaveIt()
    {
        // 107 and 109 are the numeric-pad plus and minus keys: one plus gives 1, two minus give
        // -1, and 13 (Enter) leaves it there.
        Open("key 59648 107");
        Assert.Equal(1, *(int*)(Obj(13) + 324));
        Host.Run("key 59648 109", "key 59648 109", "key 59648 13");
        Assert.Equal(-1, *(int*)(Obj(13) + 324));
    }

    [Fact]
    public void CopyKeepsACopyOfTheSelectedPolarOnly()
    {
        // 57634 is ID_EDIT_COPY; with nothing selected it stores no copy at Project + 892.
        Open("show", "menu 57634");
        Assert.Equal(0, *(int*)(Project + 892));
        Host.Run("menu 57642", "menu 57634");
        byte* copy = (byte*)*(int*)(Project + 892);
        // After select all the copy is a separate block, yet it carries object 14's id, its
        // selected flag and the 300 at offset 204.
        Assert.True(copy != Obj(14));
        Assert.Equal(new[] { 14, 1 }, new[] { *(int*)copy, *(int*)(copy + 8) });
        Assert.Equal(300f, F(copy, 204));
    }

    [Fact]
    public void CloseFreesTheViewAndReopenUsesTheSameObjects()
    {
        Open();
        int objects = *(int*)(Project + 880);
        // 2 is WM_DESTROY: the view window drops out of show and Project + 896 is cleared; opening
        // CPlanView then builds a new view over the same object array.
        Assert.DoesNotContain("59648", Host.Run("msg 2 0 0", "show"));
        Assert.Equal(0, *(int*)(Project + 896));
        Assert.Contains("59648 view", Host.Run("open CPlanView", "show"));
        Assert.True(View != null);
        Assert.Equal(objects, *(int*)(Project + 880));
    }
}
