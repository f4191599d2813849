// Stand-in for the user and the screen: the message pump of the host. It reads one user action a
// line (open, type, click, pick, cell, select, key, page, menu, msg, ok, cancel, show, quit) and
// prints what a screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

internal unsafe partial class Module1
{
    private static bool s_quit;

    /// <summary>Empties the window table, menus, wrappers, open stack, focus and wait count.</summary>
    internal static void HostReset()
    {
        s_windows.Clear(); s_menus.Clear(); s_wrappers.Clear(); s_open.Clear(); s_icons.Clear();
        s_dcPen.Clear(); s_dcSelected.Clear();
        s_nextHandle = 1; s_focus = 0; s_waitCount = 0; s_quit = false; s_paintTarget = null;
        s_curMsg = 0; s_curHwnd = 0;
        s_arrowCursor = s_cursor = AfxNewHandle();
        s_out = s_out ?? Console.Out;
    }

    internal static int HostRun(TextReader input, TextWriter output)
    {
        s_in = input; s_out = output; s_quit = false;
        AfxLoop(() => false);
        output.Flush();
        return 0;
    }

    /// <summary>Reads and runs lines until DONE holds, `quit` or the end of input.</summary>
    internal static void AfxLoop(Func<bool> done)
    {
        while (!s_quit && !done())
        {
            string line = s_in.ReadLine();
            if (line == null) { s_quit = true; break; }
            if (line.Trim() == "quit") { s_quit = true; break; }
            if (line.Trim() == "") continue;
            if (!HostLine(line)) s_out.WriteLine("? " + line);
        }
    }

    internal static bool TryInt(string s, out int v)
    {
        if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            return int.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v);
        return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
    }

    internal static string Rest(string line, int fields)
    {
        int i = 0;
        for (int k = 0; k < fields; k++)
        {
            while (i < line.Length && line[i] == ' ') i++;
            while (i < line.Length && line[i] != ' ') i++;
        }
        return i < line.Length ? line.Substring(i + 1) : "";
    }

    private static Win TopWindow() => s_open.Count > 0 ? s_open[s_open.Count - 1] : null;

    /// <summary>The window a control line addresses: the active page's subtree first, then the top window's.</summary>
    private static Win AfxControl(int id)
    {
        Win top = TopWindow();
        if (top == null)
        {
            Win f = AfxMainFrame();
            return AfxFindChild(f, id);
        }
        if (top.Kind == WinKind.PropSheet && top.Active >= 0)
        {
            Win c = AfxFindChild(AfxPageWindow(top, top.Active), id);
            if (c != null) return c;
            return top.Children.Find(x => x.Id == id && x.Kind != WinKind.Page);
        }
        return AfxFindChild(top, id);
    }

    private static bool AfxUsable(Win w)
    {
        for (Win x = w; x != null; x = AfxWin(x.Parent)) if (!x.Enabled) return false;
        return w != null;
    }

    private static bool HostLine(string line)
    {
        string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int id = 0, n = 0;
        switch (f[0])
        {
            case "open": return f.Length == 2 && HostOpen(f[1], line);
            case "type":
            case "click":
            case "pick":
            case "cell":
            case "select":
            case "key":
            {
                if (f.Length < 2 || !TryInt(f[1], out id)) return false;
                if ((f[0] == "click") && (id == 1 || id == 2) && TopWindow() != null) return HostLine(id == 1 ? "ok" : "cancel");
                Win c = AfxControl(id);
                if (f[0] == "key" && c == null) c = s_windows.Values.OrderBy(x => x.Handle).LastOrDefault(x => x.Id == id);
                if (!AfxUsable(c)) { s_out.WriteLine("refused " + line); return true; }
                if (c.Kind == WinKind.Sheet && (f[0] == "cell" || f[0] == "select" || f[0] == "key"))
                    return SheetHostLine(c, f, line);
                switch (f[0])
                {
                    case "type":
                        c.Text = Rest(line, 2);
                        AfxNotify(c, 768); AfxNotify(c, 512);
                        return true;
                    case "click":
                        if (c.Kind == WinKind.Radio)
                        {
                            foreach (var o in AfxWin(c.Parent).Children) if (o.Kind == WinKind.Radio) o.Check = 0;
                            c.Check = 1;
                        }
                        else if (c.Kind == WinKind.Check || c.Kind == WinKind.Ctl) c.Check = c.Check == 0 ? 1 : 0;
                        AfxNotify(c, 0);
                        return true;
                    case "pick":
                        if (f.Length != 3 || !TryInt(f[2], out n)) return false;
                        if (c.Kind != WinKind.Combo && c.Kind != WinKind.List || n < 0 || n >= c.Items.Count)
                        { s_out.WriteLine("refused " + line); return true; }
                        c.Sel = n;
                        AfxNotify(c, 1);
                        return true;
                    case "key":
                        if (f.Length != 3 || !TryInt(f[2], out n)) return false;
                        // Sends only WM_KEYDOWN, with lParam 1 (repeat count 1). A real keypress
                        // also brings WM_KEYUP and, through TranslateMessage, WM_CHAR, and neither
                        // is sent here.
                        AfxDispatch(c.Handle, 256, (uint)n, 1);
                        return true;
                }
                return false;
            }
            case "page":
            {
                Win top = TopWindow();
                if (f.Length != 2 || !TryInt(f[1], out n)) return false;
                if (top == null || top.Kind != WinKind.PropSheet || n == top.Active || n < 0 || n >= top.Pages.Length
                    || !AfxActivatePage(top, n))
                    s_out.WriteLine("refused " + line);
                return true;
            }
            case "menu":
                if (f.Length != 2 || !TryInt(f[1], out id)) return false;
                HostMenu(id, line);
                return true;
            case "msg":
            {
                if (f.Length != 4 || !TryInt(f[1], out int wm) || !TryInt(f[3], out int lp)) return false;
                Win target = TopWindow();
                if (target != null && target.Kind == WinKind.PropSheet) target = AfxPageWindow(target, target.Active);
                target = target ?? s_windows.Values.OrderBy(x => x.Handle).LastOrDefault(x => x.Kind == WinKind.View) ?? AfxMainFrame();
                int wp;
                if (f[2].StartsWith("#"))
                {
                    if (!TryInt(f[2].Substring(1), out int cid)) return false;
                    wp = AfxFindChild(target, cid)?.Handle ?? 0;
                }
                else if (!TryInt(f[2], out wp)) return false;
                s_out.WriteLine("= " + AfxDispatch(target.Handle, (uint)wm, (uint)wp, lp));
                // Under Windows, a WM_DESTROY sent by hand only runs the handler; here a view that
                // receives it is then destroyed as well.
                if (wm == 2 && target.Kind == WinKind.View) AfxDestroyWindow(target.Handle);
                return true;
            }
            case "ok":
            case "cancel":
            {
                Win top = TopWindow();
                if (top == null || f.Length != 1) return false;
                AfxDispatch(top.Handle, 273, f[0] == "ok" ? 1u : 2u, AfxFindChild(top, f[0] == "ok" ? 1 : 2)?.Handle ?? 0, out bool handled);
                if (!handled && !top.Ended)
                {
                    if (f[0] == "ok") AfxDefaultOK(top); else DialogEndDialog((CDialog*)top.Owner, 2);
                }
                return true;
            }
            case "show":
                if (f.Length != 1) return false;
                HostShow();
                return true;
        }
        return false;
    }

    private static bool HostOpen(string name, string line)
    {
        ClassRecord rec = AfxFindRecord(name);
        if (rec == null || rec.Kind == 3) return false;
        if (rec.Kind == 4 && rec.Command != 0) { HostMenu((int)rec.Command, line); return true; }
        void* obj = @new(rec.Size);
        if (rec.Construct != null) rec.Construct(obj, theDocument);
        if (rec.Kind == 4)
        {
            Win frame = AfxMainFrame();
            Win child = frame?.Children.Find(x => x.Kind == WinKind.Frame);
            Win v = AfxWin(AfxCreateWindow(obj, WinKind.View, child?.Handle ?? 0, 0, rec.Name, rec.GetMessageMap));
            v.Rec = rec;
            return true;
        }
        AfxDoModal(obj, rec);
        return true;
    }

    private static MenuItem AfxMenuTreeItem(Win frame, int id) =>
        frame == null || frame.Menu == 0 ? null : AfxMenuItem(frame.Menu, (uint)id, 0, out _);

    /// <summary>A menu command: update pass, then WM_COMMAND routed through the top dialog when its
    /// menu holds the command, the open views (newest first), the document, the child frame, the
    /// main frame and the application.</summary>
    private static void HostMenu(int id, string line)
    {
        Win frame = AfxMainFrame(), top = TopWindow();
        MenuItem it = AfxMenuTreeItem(top, id);
        Win dlg = it != null ? top : null;
        if ((it ?? AfxMenuTreeItem(frame, id)) is MenuItem item && item.State != 0) { s_out.WriteLine("refused " + line); return; }
        var targets = new List<(IntPtr self, IntPtr map)>();
        if (dlg != null && dlg.GetMap != null) targets.Add(((IntPtr)dlg.Owner, (IntPtr)dlg.GetMap((void*)dlg.Owner)));
        foreach (var v in s_windows.Values.Where(x => x.Kind == WinKind.View).OrderByDescending(x => x.Handle))
            targets.Add(((IntPtr)v.Owner, (IntPtr)(v.GetMap == null ? AfxBaseMap() : v.GetMap((void*)v.Owner))));
        if (theDocument != null) targets.Add(((IntPtr)theDocument, (IntPtr)DocumentGetMessageMap(theDocument)));
        Win child = frame?.Children.Find(x => x.Kind == WinKind.Frame);
        foreach (var w in new[] { child, frame })
            if (w != null && w.GetMap != null) targets.Add(((IntPtr)w.Owner, (IntPtr)w.GetMap((void*)w.Owner)));
        // The int at offset 4 of the module state is taken as the application pointer; when it is
        // 0 the route ends at the main frame.
        int app = *(int*)((byte*)AfxGetModuleState() + 4);
        if (app != 0) targets.Add(((IntPtr)app, (IntPtr)AppGetMessageMap((CCalculuxApp*)app)));
        foreach (var t in targets) if (AfxUpdateCommand((void*)t.self, (AFX_MSGMAP*)t.map, (uint)id)) break;
        foreach (var t in targets)
        {
            uint savedMsg = s_curMsg; s_curMsg = 273;
            try
            {
                AfxDispatchTo((void*)t.self, (AFX_MSGMAP*)t.map, 273, (uint)id, 0, out bool handled);
                if (handled) return;
            }
            finally { s_curMsg = savedMsg; }
        }
        s_out.WriteLine("unhandled " + id);
    }

    private static void HostShow()
    {
        Win top = TopWindow();
        var list = new List<Win>();
        if (top == null)
        {
            top = AfxMainFrame();
            s_out.WriteLine($"[{top?.Name}]");
            Collect(top, list);
        }
        else if (top.Kind == WinKind.PropSheet)
        {
            s_out.WriteLine($"[{top.Name}] page {top.Active} {top.Rec.Pages[top.Active]}");
            var pageList = new List<Win>();
            Collect(AfxPageWindow(top, top.Active), pageList);
            list.AddRange(Sorted(pageList));
            list.AddRange(Sorted(top.Children.Where(x => x.Kind != WinKind.Page).ToList()));
            top = null;
        }
        else
        {
            s_out.WriteLine($"[{top.Name}]");
            Collect(top, list);
        }
        foreach (var w in top == null ? list : Sorted(list)) ShowWindow(w);
        Win menuOwner = TopWindow() ?? AfxMainFrame();
        if (menuOwner != null && menuOwner.Menu != 0)
        {
            var states = new SortedDictionary<int, string>();
            CollectMenu(menuOwner.Menu, states);
            if (states.Count > 0) s_out.WriteLine("menu " + string.Join(" ", states.Select(kv => $"{kv.Key}={kv.Value}")));
        }
        if (s_cursor != s_arrowCursor) s_out.WriteLine("cursor " + s_cursor);
        if (s_waitCount != 0) s_out.WriteLine("wait " + s_waitCount);
    }

    private static void CollectMenu(int hMenu, SortedDictionary<int, string> states)
    {
        if (!s_menus.TryGetValue(hMenu, out var items)) return;
        foreach (var it in items)
        {
            if (it.Popup != 0) CollectMenu(it.Popup, states);
            else if (it.State != 0) states[it.Id] = (it.State & 1) != 0 ? "grayed" : "disabled";
        }
    }

    private static void Collect(Win w, List<Win> list)
    {
        if (w == null) return;
        foreach (var c in w.Children) { list.Add(c); Collect(c, list); }
    }

    private static List<Win> Sorted(List<Win> list) => list.OrderBy(x => x.Id).ToList();

    private static void ShowWindow(Win w)
    {
        if (w.Kind == WinKind.View) AfxPaint(w);
        if (w.Kind == WinKind.Sheet) { SheetShow(w, s_out); return; }
        var s = $"{w.Id} {WinKind.Names[w.Kind]} \"{w.Text}\"";
        if (w.Kind == WinKind.Check || w.Kind == WinKind.Radio || w.Check != 0) s += " check " + w.Check;
        if (w.Kind == WinKind.Combo || w.Kind == WinKind.List || w.Kind == WinKind.Toolbar)
            s += " sel " + w.Sel + " items " + string.Join("|", w.Items);
        if (!w.Enabled) s += " disabled";
        if (s_focus == w.Handle) s += " focus";
        if (!w.Redraw) s += " noredraw";
        if (w.ScrollBars != 0) s += " scroll " + w.ScrollBars;
        if (w.Hidden.Count > 0) s += " hidden " + string.Join(",", w.Hidden);
        s_out.WriteLine(s);
        foreach (var d in w.Drawing) s_out.WriteLine("  " + d);
    }
}
