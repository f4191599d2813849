// Stand-in for the Win32 API calls the program makes: rectangles, window text and messages,
// menus, icons, message boxes and the GDI drawing calls (recorded for `show`) over the window table.
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class MenuItem
{
    internal int Id, State, Popup;
    internal string Text;
}

internal unsafe partial class Module1
{
    internal static readonly Dictionary<int, List<MenuItem>> s_menus = new Dictionary<int, List<MenuItem>>();
    internal static readonly Dictionary<int, int> s_dcPen = new Dictionary<int, int>();
    internal static readonly Dictionary<int, int> s_dcSelected = new Dictionary<int, int>();
    internal static readonly Dictionary<int, int> s_icons = new Dictionary<int, int>();
    internal static Win s_paintTarget;
    internal static int s_cursor, s_arrowCursor, s_focus;

    internal static int SetRect(tagRECT* r, int l, int t, int rt, int b)
    {
        int* p = (int*)r; p[0] = l; p[1] = t; p[2] = rt; p[3] = b;
        return 1;
    }

    internal static int OffsetRect(tagRECT* r, int dx, int dy)
    {
        int* p = (int*)r; p[0] += dx; p[1] += dy; p[2] += dx; p[3] += dy;
        return 1;
    }

    internal static int SetRectEmpty(tagRECT* r) => SetRect(r, 0, 0, 0, 0);

    internal static int InvalidateRect(int hWnd, tagRECT* r, int erase)
    {
        if (hWnd == 0) foreach (var w in s_windows.Values) w.Invalid = true;
        else if (AfxWin(hWnd) is Win win) win.Invalid = true;
        return 1;
    }

    internal static int UpdateWindow(int hWnd)
    {
        Win w = AfxWin(hWnd);
        if (w == null) return 0;
        if (w.Invalid) { AfxPaint(w); w.Invalid = false; }
        return 1;
    }

    /// <summary>Paints a window: its Drawing is cleared, then WM_PAINT with a new HDC records each drawing call.</summary>
    internal static void AfxPaint(Win w)
    {
        w.Drawing.Clear();
        Win saved = s_paintTarget;
        s_paintTarget = w;
        try { AfxDispatch(w.Handle, 15, (uint)AfxNewHandle(), 0); }
        finally { s_paintTarget = saved; }
    }

    internal static void AfxRecord(string name, params object[] args)
    {
        if (s_paintTarget == null) return;
        var sb = new StringBuilder(name);
        foreach (var a in args) sb.Append(' ').Append(a is uint u ? "0x" + u.ToString("X") : a.ToString());
        s_paintTarget.Drawing.Add(sb.ToString());
    }

    internal static int SetCursor(int hCursor) { int old = s_cursor; s_cursor = hCursor; return old; }

    /// <summary>
    /// Only records the handle. Windows would also send WM_KILLFOCUS to the old window and
    /// WM_SETFOCUS to the new one, so no focus handler runs here.
    /// </summary>
    internal static int SetFocus(int hWnd) { int old = s_focus; s_focus = hWnd; return old; }

    internal static int ShowScrollBar(int hWnd, int nBar, int bShow)
    {
        Win w = AfxWin(hWnd);
        if (w == null) return 0;
        int bits = nBar == 0 ? 1 : nBar == 1 ? 2 : nBar == 3 ? 3 : 0;
        w.ScrollBars = bShow != 0 ? w.ScrollBars | bits : w.ScrollBars & ~bits;
        return 1;
    }

    internal static int CreateMenu() { int h = AfxNewHandle(); s_menus[h] = new List<MenuItem>(); return h; }

    internal static int AppendMenuA(int hMenu, uint flags, uint id, sbyte* text)
    {
        if (!s_menus.TryGetValue(hMenu, out var items)) return 0;
        bool popup = (flags & 0x10) != 0;
        items.Add(new MenuItem { Id = popup ? 0 : (int)id, Popup = popup ? (int)id : 0, State = (int)(flags & 3), Text = text == null ? "" : new string(text) });
        return 1;
    }

    internal static int SetMenu(int hWnd, int hMenu) { Win w = AfxWin(hWnd); if (w == null) return 0; w.Menu = hMenu; return 1; }

    internal static int GetMenu(int hWnd)
    {
        Win w = AfxWin(hWnd);
        if (w == null) return 0;
        // A dialog with no menu gets an empty one created here, whereas Windows' GetMenu returns
        // NULL for it.
        if (w.Menu == 0 && w.Kind == WinKind.Dialog) w.Menu = CreateMenu();
        return w.Menu;
    }

    internal static int GetSubMenu(int hMenu, int nPos) =>
        s_menus.TryGetValue(hMenu, out var items) && nPos >= 0 && nPos < items.Count ? items[nPos].Popup : 0;

    /// <summary>The item at a position (flags 0x400) or with a command id, searched through popups.</summary>
    internal static MenuItem AfxMenuItem(int hMenu, uint pos, uint flags, out List<MenuItem> owner)
    {
        owner = null;
        if (!s_menus.TryGetValue(hMenu, out var items)) return null;
        if ((flags & 0x400) != 0) { owner = items; return pos < items.Count ? items[(int)pos] : null; }
        foreach (var it in items)
        {
            if (it.Popup == 0 && it.Id == (int)pos) { owner = items; return it; }
            if (it.Popup != 0 && AfxMenuItem(it.Popup, pos, flags, out owner) is MenuItem found) return found;
        }
        return null;
    }

    internal static int ModifyMenuA(int hMenu, uint pos, uint flags, uint newId, sbyte* text)
    {
        MenuItem it = AfxMenuItem(hMenu, pos, flags, out _);
        if (it == null) return 0;
        it.Id = (int)newId; it.State = (int)(flags & 3);
        if (text != null) it.Text = new string(text);
        return 1;
    }

    internal static int DeleteMenu(int hMenu, uint pos, uint flags)
    {
        MenuItem it = AfxMenuItem(hMenu, pos, flags, out var owner);
        if (it == null) return 0;
        // Only the entry is removed and a popup's item list stays in s_menus, whereas Windows'
        // DeleteMenu also destroys the submenu.
        owner.Remove(it);
        return 1;
    }

    internal static int DrawMenuBar(int hWnd) => (AfxWin(hWnd)?.Menu ?? 0) != 0 ? 1 : 0;

    internal static int AfxCopyText(string text, sbyte* buf, int max)
    {
        if (max <= 0) return 0;
        byte[] b = Encoding.Default.GetBytes(text ?? "");
        int n = Math.Min(b.Length, max - 1);
        for (int i = 0; i < n; i++) buf[i] = (sbyte)b[i];
        buf[n] = 0;
        return n;
    }

    internal static int SendMessageA(int hWnd, uint msg, uint wParam, int lParam)
    {
        Win w = AfxWin(hWnd);
        if (w == null) return 0;
        if (msg >= 320 && msg < 352 && w.Kind == WinKind.Ctl) w.Kind = WinKind.Combo;
        if (msg >= 384 && msg < 416 && w.Kind == WinKind.Ctl) w.Kind = WinKind.List;
        int i = (int)wParam;
        switch (msg)
        {
            case 11: w.Redraw = wParam != 0; if (w.Redraw) w.Invalid = true; return 0;
            case 12: w.Text = lParam == 0 ? "" : new string((sbyte*)lParam); return 1;
            case 13: return AfxCopyText(w.Text, (sbyte*)lParam, (int)wParam);
            case 240: return w.Check;
            case 241: w.Check = (int)wParam; return 0;
            case 323: case 384:
                w.Items.Add(lParam == 0 ? "" : new string((sbyte*)lParam)); w.Data.Add(0);
                return w.Items.Count - 1;
            case 324: case 386:
                if (i < 0 || i >= w.Items.Count) return -1;
                w.Items.RemoveAt(i); w.Data.RemoveAt(i);
                if (w.Sel == i) w.Sel = -1; else if (w.Sel > i) w.Sel--;
                return w.Items.Count;
            case 326: case 395: return w.Items.Count;
            case 327: case 392: return w.Sel;
            case 334: case 390:
                if (i >= 0 && i < w.Items.Count) { w.Sel = i; return i; }
                w.Sel = -1; return -1;
            case 331: case 388: w.Items.Clear(); w.Data.Clear(); w.Sel = -1; return 0;
            case 336: case 409: return i >= 0 && i < w.Items.Count ? w.Data[i] : -1;
            case 337: case 410: if (i < 0 || i >= w.Items.Count) return -1; w.Data[i] = lParam; return 0;
            case 393: if (i < 0 || i >= w.Items.Count) return -1; return AfxCopyText(w.Items[i], (sbyte*)lParam, int.MaxValue);
            case 394: return i >= 0 && i < w.Items.Count ? Encoding.Default.GetByteCount(w.Items[i]) : -1;
            // Reads only the command id at +4 of each 20-byte button record. Bitmap, state, style
            // and string are ignored, and the id itself becomes the item text.
            case 1044:
                for (int k = 0; k < i; k++)
                {
                    int id = *(int*)(lParam + 20 * k + 4);
                    w.Items.Add(id.ToString()); w.Data.Add(id);
                }
                return 1;
            case 1028:
                if (!w.Data.Contains(i)) return 0;
                if ((lParam & 0xFFFF) != 0) w.Hidden.Add(i); else w.Hidden.Remove(i);
                return 1;
            default: return AfxDispatch(hWnd, msg, wParam, lParam);
        }
    }

    /// <summary>
    /// The same id always gives the same handle, and hInst is ignored. A name with no icon resource
    /// never fails here, unlike Windows, which returns NULL.
    /// </summary>
    internal static HICON__* LoadIconA(int hInst, sbyte* name)
    {
        int id = (int)name;
        if (!s_icons.TryGetValue(id, out int h)) s_icons[id] = h = AfxNewHandle();
        return (HICON__*)h;
    }

    /// <summary>
    /// Prints the text and ignores caption and owner. Only type 4 (MB_YESNO) reads an answer line,
    /// giving IDYES (6) for yes and IDNO (7) otherwise. Every other type returns IDOK (1) at once,
    /// even types that have no OK button.
    /// </summary>
    internal static int MessageBoxA(int hWnd, sbyte* text, sbyte* caption, uint type)
    {
        s_out.WriteLine("message " + (text == null ? "" : new string(text)));
        if ((type & 15) != 4) return 1;
        string answer = s_in?.ReadLine();
        return answer != null && answer.Trim() == "yes" ? 6 : 7;
    }

    internal static HDC__* CreateCompatibleDC(HDC__* hdc) => (HDC__*)AfxNewHandle();

    internal static int CreateCompatibleBitmap(int hdc, int w, int h) => AfxNewHandle();

    internal static int Ellipse(int hdc, int x1, int y1, int x2, int y2) { AfxRecord("Ellipse", hdc, x1, y1, x2, y2); return 1; }

    internal static int Polygon(int hdc, tagPOINT* pts, int n)
    {
        var args = new List<object> { hdc, n };
        for (int i = 0; i < n; i++) { args.Add(((int*)pts)[2 * i]); args.Add(((int*)pts)[2 * i + 1]); }
        AfxRecord("Polygon", args.ToArray());
        return 1;
    }

    internal static uint SetDCPenColor(int hdc, uint color)
    {
        AfxRecord("SetDCPenColor", hdc, color);
        s_dcPen.TryGetValue(hdc, out int old);
        s_dcPen[hdc] = (int)color;
        return (uint)old;
    }

    internal static int BitBlt(int hdc, int x, int y, int w, int h, HDC__* src, int xs, int ys, uint rop)
    {
        AfxRecord("BitBlt", hdc, x, y, w, h, (int)src, xs, ys, rop);
        return 1;
    }

    internal static int StretchBlt(int hdc, int x, int y, int w, int h, HDC__* src, int xs, int ys, int ws, int hs, uint rop)
    {
        AfxRecord("StretchBlt", hdc, x, y, w, h, (int)src, xs, ys, ws, hs, rop);
        return 1;
    }

    /// <summary>
    /// Leaves the points unchanged, as if device and logical coordinates were the same, whereas
    /// Windows converts them through the DC's mapping mode.
    /// </summary>
    internal static int DPtoLP(int hdc, tagPOINT* pts, int n) => 1;

    /// <summary>
    /// Index 24 gives -1 and every other index 0, whereas Windows returns the device's actual
    /// values.
    /// </summary>
    internal static int GetDeviceCaps(int hdc, int index) => index == 24 ? -1 : 0;
}
