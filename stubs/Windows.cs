// Stand-in for the Windows window manager: a table of windows (HWND = small int) with the state
// the program's calls read and write: id, parent, kind, text, check, items, selection, flags.
using System.Collections.Generic;
using System.IO;

internal static class WinKind
{
    internal const int Ctl = 0, Static = 1, Button = 2, Check = 3, Radio = 4, Edit = 5, NumEdit = 6, Combo = 7,
        List = 8, Sheet = 9, Monitor = 10, Dialog = 11, PropSheet = 12, Page = 13, View = 14, Frame = 15, Toolbar = 16;
    internal static readonly string[] Names = { "ctl", "static", "button", "check", "radio", "edit", "numedit", "combo",
        "list", "sheet", "monitor", "dialog", "propsheet", "page", "view", "frame", "toolbar" };
}

internal sealed unsafe class Win
{
    internal int Handle, Id, Parent, Kind, Owner;
    internal string Name;
    internal ClassRecord Rec;
    internal delegate*<void*, AFX_MSGMAP*> GetMap;
    internal string Text = "";
    internal int Check, Sel = -1, Menu, ScrollBars;
    internal bool Enabled = true, Redraw = true, Invalid;
    internal readonly List<string> Items = new List<string>();
    internal readonly List<int> Data = new List<int>();
    internal readonly List<string> Drawing = new List<string>();
    internal readonly SortedSet<int> Hidden = new SortedSet<int>();
    internal bool Ended, Activated;
    internal int Result;
    internal void*[] Pages;
    internal int Active;
    internal readonly List<Win> Children = new List<Win>();
}

internal unsafe partial class Module1
{
    internal static readonly Dictionary<int, Win> s_windows = new Dictionary<int, Win>();
    internal static int s_nextHandle = 1;
    internal static TextReader s_in;
    internal static TextWriter s_out;

    /// <summary>
    /// Handles count up from 1 and are never reused, unlike Windows, whose window handles are
    /// opaque values that can come back after a window is destroyed.
    /// </summary>
    internal static int AfxNewHandle() => s_nextHandle++;

    internal static Win AfxWin(int hWnd) => hWnd != 0 && s_windows.TryGetValue(hWnd, out var w) ? w : null;

    /// <summary>Makes a window; writes its handle at owner + 32 when there is an owner.</summary>
    internal static int AfxCreateWindow(void* owner, int kind, int parent, int id, string name, delegate*<void*, AFX_MSGMAP*> getMap)
    {
        var w = new Win { Handle = AfxNewHandle(), Kind = kind, Parent = parent, Id = id, Name = name, Owner = (int)owner, GetMap = getMap };
        s_windows[w.Handle] = w;
        AfxWin(parent)?.Children.Add(w);
        if (owner != null) *(int*)((byte*)owner + 32) = w.Handle;
        if (kind == WinKind.PropSheet)
        {
            AfxCreateWindow(null, WinKind.Button, w.Handle, 1, null, null);
            AfxCreateWindow(null, WinKind.Button, w.Handle, 2, null, null);
            int apply = AfxCreateWindow(null, WinKind.Button, w.Handle, 0x3021, null, null);
            AfxWin(apply).Enabled = false;
        }
        return w.Handle;
    }

    /// <summary>Removes a window and its descendants, zeroing each owner's +32.</summary>
    internal static void AfxDestroyWindow(int hWnd)
    {
        Win w = AfxWin(hWnd);
        if (w == null) return;
        foreach (var c in w.Children.ToArray()) AfxDestroyWindow(c.Handle);
        AfxWin(w.Parent)?.Children.Remove(w);
        s_windows.Remove(hWnd);
        if (w.Owner != 0 && *(int*)(w.Owner + 32) == hWnd) *(int*)(w.Owner + 32) = 0;
    }

    /// <summary>The child with this id in WIN's subtree, breadth first.</summary>
    internal static Win AfxFindChild(Win w, int id)
    {
        if (w == null) return null;
        foreach (var c in w.Children) if (c.Id == id) return c;
        foreach (var c in w.Children) { var f = AfxFindChild(c, id); if (f != null) return f; }
        return null;
    }
}
