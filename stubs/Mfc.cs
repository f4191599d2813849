// Stand-in for the MFC library: module state, DDX, message maps and their dispatch, dialogs and
// property sheets run modally over the window table, and the MFC members the program calls
// (PropertyPageOnSetActive, DialogEndDialog, WndDefault, PropertySheetPressButton, ...).
using System;
using System.Collections.Generic;

internal unsafe partial class Module1
{
    private static AFX_MODULE_STATE* s_moduleState;
    private static AFX_MSGMAP* s_baseMap;
    private static readonly Dictionary<int, int> s_wrappers = new Dictionary<int, int>();
    private static readonly Dictionary<string, int> s_runtimeClasses = new Dictionary<string, int>();
    internal static readonly List<Win> s_open = new List<Win>();
    internal static int s_waitCount;
    private static uint s_curMsg;
    private static int s_curHwnd;

    internal static AFX_MODULE_STATE* AfxGetModuleState()
    {
        if (s_moduleState == null)
        {
            s_moduleState = (AFX_MODULE_STATE*)@new(16);
            int instance = AfxNewHandle();
            *(int*)((byte*)s_moduleState + 8) = instance;
            *(int*)((byte*)s_moduleState + 12) = instance;
        }
        return s_moduleState;
    }

    /// <summary>
    /// Name and type are ignored, so every lookup gets the module's own resource handle, whereas
    /// MFC searches the loaded resource modules for the one that holds the resource.
    /// </summary>
    internal static int AfxFindResourceHandle(sbyte* name, int type) => *(int*)((byte*)AfxGetModuleState() + 12);

    // ---- message maps ----

    internal static AFX_MSGMAP_ENTRY On(uint nMessage, uint nCode, uint nID, uint nLastID, int nSig, void* pfn) =>
        new AFX_MSGMAP_ENTRY { nMessage = nMessage, nCode = nCode, nID = nID, nLastID = nLastID, nSig = nSig, pfn = pfn };

    /// <summary>Builds a map once into arena blocks (entries end with an all-zero one) and caches it.</summary>
    internal static AFX_MSGMAP* AfxMakeMap(ref AFX_MSGMAP* cache, void* baseMap, params AFX_MSGMAP_ENTRY[] e)
    {
        if (cache != null) return cache;
        var entries = (AFX_MSGMAP_ENTRY*)@new((uint)(sizeof(AFX_MSGMAP_ENTRY) * (e.Length + 1)));
        for (int i = 0; i < e.Length; i++) entries[i] = e[i];
        var map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
        map->pfnGetBaseMap = baseMap;
        map->lpEntries = entries;
        return cache = map;
    }

    /// <summary>The shared empty map: the MFC and Clx base classes handle nothing by map.</summary>
    internal static AFX_MSGMAP* AfxBaseMap() => AfxMakeMap(ref s_baseMap, null);

    /// <summary>AfxBaseMap as the base-map getter of an own map.</summary>
    internal static void* AfxBase => (void*)(delegate*<AFX_MSGMAP*>)&AfxBaseMap;

    /// <summary>Finds the first entry of MAP or its base maps for the message; null if none.</summary>
    internal static AFX_MSGMAP_ENTRY* AfxFindEntry(AFX_MSGMAP* map, uint msg, uint wParam, bool update)
    {
        for (; map != null; map = map->pfnGetBaseMap == null ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)())
        {
            for (AFX_MSGMAP_ENTRY* e = map->lpEntries; e != null && e->pfn != null; e++)
            {
                // Messages other than WM_COMMAND match on the message alone, so a WM_NOTIFY entry
                // here answers any control and notification code, unlike MFC, which checks both.
                if (e->nMessage != msg) continue;
                if (msg == 273)
                {
                    uint code = update ? 0xFFFFFFFF : wParam >> 16, id = wParam & 0xFFFF;
                    if (e->nCode == code && e->nID <= id && id <= e->nLastID) return e;
                }
                else if (!update) return e;
            }
        }
        return null;
    }

    /// <summary>Calls the handler of SELF's map for the message; HANDLED tells whether one matched.</summary>
    internal static int AfxDispatchTo(void* self, AFX_MSGMAP* map, uint msg, uint wParam, int lParam, out bool handled)
    {
        AFX_MSGMAP_ENTRY* e = AfxFindEntry(map, msg, wParam, false);
        handled = e != null;
        // An unmatched message gets no DefWindowProc here: only WM_SETCURSOR (32) reaches
        // WndDefault, and every other message yields 0.
        if (e == null) return msg == 32 ? WndDefault(null) : 0;
        void* f = e->pfn;
        short x = (short)(lParam & 0xFFFF), y = (short)((lParam >> 16) & 0xFFFF);
        switch (e->nSig)
        {
            case 1: ((delegate*<void*, void>)f)(self); return 0;
            case 3:
                Win w = AfxWin((int)wParam);
                return ((delegate*<void*, CWnd*, uint, uint, int>)f)(self, w == null ? null : (CWnd*)w.Owner, (uint)(lParam & 0xFFFF), (uint)lParam >> 16);
            case 4:
                CPoint pt; ((int*)&pt)[0] = x; ((int*)&pt)[1] = y;
                ((delegate*<void*, uint, CPoint, void>)f)(self, wParam, pt); return 0;
            case 5: ((delegate*<void*, uint, uint, uint, void>)f)(self, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16); return 0;
            case 9: ((delegate*<void*, uint, void>)f)(self, wParam & 0xFFFF); return 0;
            case 10: return ((delegate*<void*, uint, int, int>)f)(self, wParam, lParam);
            // A handler with any other signature is never called and the message yields 0, whereas
            // MFC dispatches all its signatures.
            default: return 0;
        }
    }

    /// <summary>Sends a message to a window through its owner's message map.</summary>
    internal static int AfxDispatch(int hWnd, uint msg, uint wParam, int lParam) => AfxDispatch(hWnd, msg, wParam, lParam, out _);

    internal static int AfxDispatch(int hWnd, uint msg, uint wParam, int lParam, out bool handled)
    {
        handled = false;
        Win w = AfxWin(hWnd);
        if (w == null) return 0;
        uint savedMsg = s_curMsg; int savedHwnd = s_curHwnd;
        s_curMsg = msg; s_curHwnd = hWnd;
        try
        {
            AFX_MSGMAP* map = w.GetMap == null || w.Owner == 0 ? AfxBaseMap() : w.GetMap((void*)w.Owner);
            return AfxDispatchTo((void*)w.Owner, map, msg, wParam, lParam, out handled);
        }
        finally { s_curMsg = savedMsg; s_curHwnd = savedHwnd; }
    }

    /// <summary>A control's notification: WM_COMMAND to its parent, lParam its handle.</summary>
    internal static int AfxNotify(Win ctl, uint code) => AfxDispatch(ctl.Parent, 273, (uint)ctl.Id | (code << 16), ctl.Handle);

    /// <summary>Runs the CN_UPDATE_COMMAND_UI entry for ID in MAP, if any; true when one ran.</summary>
    internal static bool AfxUpdateCommand(void* self, AFX_MSGMAP* map, uint id)
    {
        AFX_MSGMAP_ENTRY* e = AfxFindEntry(map, 273, id, true);
        if (e == null) return false;
        CCmdUI* ui = (CCmdUI*)@new(40);
        *(int*)((byte*)ui + 4) = (int)id;
        ((delegate*<void*, CCmdUI*, void>)e->pfn)(self, ui);
        delete(ui);
        return true;
    }

    // ---- DDX ----

    internal static int AfxUpdateData(CWnd* dlg, int bSave)
    {
        Win w = AfxWin(*(int*)((byte*)dlg + 32));
        // The result is 1 even when the exchange fails, because an exception from DoDataExchange
        // propagates after pDX is freed, while MFC's UpdateData catches a failed validation and
        // returns FALSE.
        if (w?.Rec?.DoDataExchange == null) return 1;
        CDataExchange* pDX = (CDataExchange*)@new(8);
        *(int*)pDX = bSave; *(int*)((byte*)pDX + 4) = (int)dlg;
        try { w.Rec.DoDataExchange(dlg, pDX); }
        finally { delete(pDX); }
        return 1;
    }

    internal static void DDX_Control(CDataExchange* pDX, int id, CWnd* ctl)
    {
        if (*(int*)((byte*)ctl + 32) != 0) return;
        Win dlg = AfxWin(*(int*)(*(int*)((byte*)pDX + 4) + 32));
        if (dlg == null) return;
        Win c = dlg.Children.Find(x => x.Id == id);
        if (c == null)
        {
            int kind = WinKind.Ctl;
            int[] kinds = dlg.Rec?.Kinds;
            for (int i = 0; kinds != null && i + 1 < kinds.Length; i += 2) if (kinds[i] == id) kind = kinds[i + 1];
            c = AfxWin(AfxCreateWindow(null, kind, dlg.Handle, id, null, null));
        }
        c.Owner = (int)ctl;
        *(int*)((byte*)ctl + 32) = c.Handle;
    }

    // ---- records, dialogs and sheets ----

    internal static ClassRecord AfxFindRecord(string name)
    {
        foreach (var r in ClassRecords) if (r.Name == name) return r;
        return null;
    }

    /// <summary>The window a dispatch runs for, else the top open window, else the main frame.</summary>
    internal static Win AfxCurrentWindow()
    {
        if (s_curHwnd != 0 && AfxWin(s_curHwnd) is Win w) return w;
        if (s_open.Count > 0) return s_open[s_open.Count - 1];
        return AfxMainFrame();
    }

    internal static Win AfxMainFrame()
    {
        int app = *(int*)((byte*)AfxGetModuleState() + 4);
        return app == 0 || *(int*)(app + 32) == 0 ? null : AfxWin(*(int*)(*(int*)(app + 32) + 32));
    }

    /// <summary>Runs a dialog or property sheet modally: its window, its initialisation, then a nested
    /// loop over the input lines until it is ended. Returns its result (2 when input ends first).</summary>
    internal static int AfxDoModal(void* obj, ClassRecord rec)
    {
        Win parent = AfxCurrentWindow();
        int kind = rec.Kind == 2 ? WinKind.PropSheet : WinKind.Dialog;
        Win w = AfxWin(AfxCreateWindow(obj, kind, parent?.Handle ?? 0, 0, rec.Name, rec.GetMessageMap));
        w.Rec = rec;
        s_open.Add(w);
        if (kind == WinKind.Dialog)
        {
            if (rec.OnInitDialog != null) rec.OnInitDialog(obj); else ClxDialog_OnInitDialog((CClxDialog*)obj);
        }
        else
        {
            w.Pages = new void*[rec.Pages.Length];
            for (int i = 0; i < rec.Pages.Length; i++)
            {
                ClassRecord pr = AfxFindRecord(rec.Pages[i]);
                void* p = @new(pr.Size);
                if (pr.Construct != null) pr.Construct(p, theDocument);
                w.Pages[i] = p;
            }
            if (rec.OnInitDialog != null) rec.OnInitDialog(obj);
            w.Active = -1;
            AfxActivatePage(w, 0);
        }
        if (!w.Ended) AfxLoop(() => w.Ended || !s_windows.ContainsKey(w.Handle));
        if (!w.Ended) w.Result = 2;
        s_open.Remove(w);
        AfxDestroyWindow(w.Handle);
        s_out.WriteLine($"end {rec.Name} {w.Result}");
        return w.Result;
    }

    internal static ClassRecord AfxPageRecord(Win sheet, int i) => AfxFindRecord(sheet.Rec.Pages[i]);

    internal static Win AfxPageWindow(Win sheet, int i)
    {
        void* p = sheet.Pages[i];
        return AfxWin(*(int*)((byte*)p + 32));
    }

    /// <summary>Switches SHEET to page N: OnKillActive of the active one (0 refuses), the page's
    /// window and OnInitDialog on its first activation, OnSetActive.</summary>
    internal static bool AfxActivatePage(Win sheet, int n)
    {
        if (sheet.Active >= 0 && !AfxKillActive(sheet)) return false;
        void* p = sheet.Pages[n];
        ClassRecord pr = AfxPageRecord(sheet, n);
        sheet.Active = n;
        bool first = *(int*)((byte*)p + 32) == 0;
        if (first) AfxWin(AfxCreateWindow(p, WinKind.Page, sheet.Handle, 0, pr.Name, pr.GetMessageMap)).Rec = pr;
        int saved = s_curHwnd;
        s_curHwnd = *(int*)((byte*)p + 32);
        try
        {
            if (first && pr.OnInitDialog != null) pr.OnInitDialog(p);
            else if (first) AfxUpdateData((CWnd*)p, 0);
            if (pr.OnSetActive != null) pr.OnSetActive(p); else PropertyPageOnSetActive((CPropertyPage*)p);
        }
        finally { s_curHwnd = saved; }
        return true;
    }

    internal static bool AfxKillActive(Win sheet)
    {
        void* p = sheet.Pages[sheet.Active];
        ClassRecord pr = AfxPageRecord(sheet, sheet.Active);
        return (pr.OnKillActive != null ? pr.OnKillActive(p) : AfxUpdateData((CWnd*)p, 1)) != 0;
    }

    /// <summary>The OK of a dialog or sheet whose map has no IDOK entry.</summary>
    internal static void AfxDefaultOK(Win w)
    {
        void* obj = (void*)w.Owner;
        if (w.Kind == WinKind.Dialog)
        {
            int ok = w.Rec.OnOK != null ? w.Rec.OnOK(obj) : AfxUpdateData((CWnd*)obj, 1);
            if (ok != 0 && !w.Ended) DialogEndDialog((CDialog*)obj, 1);
            return;
        }
        if (!AfxKillActive(w)) return;
        for (int i = 0; i < w.Pages.Length; i++)
        {
            ClassRecord pr = AfxPageRecord(w, i);
            if (*(int*)((byte*)w.Pages[i] + 32) == 0 || pr.OnOK == null) continue;
            if (pr.OnOK(w.Pages[i]) == 0) { w.Active = i; return; }
        }
        if (w.Rec.OnOK != null && w.Rec.OnOK(obj) == 0) return;
        if (!w.Ended) DialogEndDialog((CDialog*)obj, 1);
    }

    // ---- MFC members under short names ----

    /// <summary>CPropertyPage::OnSetActive.</summary>
    internal static int PropertyPageOnSetActive(CPropertyPage* p)
    {
        Win w = AfxWin(*(int*)((byte*)p + 32));
        if (w != null && !w.Activated) w.Activated = true;
        else AfxUpdateData((CWnd*)p, 0);
        return 1;
    }

    /// <summary>CDialog::EndDialog.</summary>
    internal static void DialogEndDialog(CDialog* d, int nResult)
    {
        Win w = AfxWin(*(int*)((byte*)d + 32));
        if (w == null) return;
        w.Ended = true; w.Result = nResult;
    }

    /// <summary>CWnd::Default: WM_SETCURSOR sets the arrow cursor.</summary>
    internal static int WndDefault(CWnd* w)
    {
        // Only WM_SETCURSOR gets default handling here, whereas MFC's Default passes every current
        // message on to DefWindowProc.
        if (s_curMsg == 32) s_cursor = s_arrowCursor;
        return 0;
    }

    /// <summary>CPropertySheet::PressButton: 1 next page, 2 finish.</summary>
    internal static int PropertySheetPressButton(CPropertySheet* s, int nButton)
    {
        Win w = AfxWin(*(int*)((byte*)s + 32));
        if (w == null) return 0;
        if (nButton == 1)
            return w.Active + 1 < w.Pages.Length && AfxActivatePage(w, w.Active + 1) ? 1 : 0;
        if (nButton == 2) { AfxDefaultOK(w); return 1; }
        // Back, OK, Apply, Cancel and Help (0 and 3 to 6) do nothing in this stub and give 0.
        return 0;
    }

    /// <summary>CWnd::EnableWindow.</summary>
    internal static int WndEnableWindow(CWnd* w, int bEnable)
    {
        Win win = AfxWin(*(int*)((byte*)w + 32));
        if (win == null) return 0;
        int was = win.Enabled ? 0 : 1;
        win.Enabled = bEnable != 0;
        return was;
    }

    /// <summary>EnableMenuItem; a missing command is appended (the menu template is absent).</summary>
    internal static int EnableMenuItem(int hMenu, uint nID, uint nEnable)
    {
        if (!s_menus.ContainsKey(hMenu)) return -1;
        MenuItem it = AfxMenuItem(hMenu, nID, nEnable, out _);
        if (it == null)
        {
            // Win32 returns -1 for an item the menu lacks, but here a missing item is appended
            // unless it is addressed by position (MF_BYPOSITION, 0x400).
            if ((nEnable & 0x400) != 0) return -1;
            s_menus[hMenu].Add(it = new MenuItem { Id = (int)nID, Text = "" });
        }
        int old = it.State;
        it.State = (int)(nEnable & 3);
        return old;
    }

    /// <summary>BeginWaitCursor / EndWaitCursor.</summary>
    internal static void CmdTargetBeginWaitCursor(CCmdTarget* t) => s_waitCount++;

    internal static void CmdTargetEndWaitCursor(CCmdTarget* t) { if (s_waitCount > 0) s_waitCount--; }

    private static int AfxWrapper(int handle)
    {
        if (handle == 0) return 0;
        if (!s_wrappers.TryGetValue(handle, out int p))
        {
            p = (int)@new(8);
            *(int*)(p + 4) = handle;
            s_wrappers[handle] = p;
        }
        return p;
    }

    /// <summary>CMenu::FromHandle.</summary>
    internal static CMenu* MenuFromHandle(int hMenu) => (CMenu*)AfxWrapper(hMenu);

    /// <summary>CDC::Attach.</summary>
    internal static int DCAttach(CDC* dc, HDC__* h)
    {
        *(int*)((byte*)dc + 4) = (int)h; *(int*)((byte*)dc + 8) = (int)h;
        return h != null ? 1 : 0;
    }

    /// <summary>CDC::SelectGdiObject: the wrapper of the object it replaces.</summary>
    internal static CGdiObject* DCSelectGdiObject(int hdc, void* hObj)
    {
        s_dcSelected.TryGetValue(hdc, out int old);
        s_dcSelected[hdc] = (int)hObj;
        return (CGdiObject*)AfxWrapper(old);
    }

    /// <summary>CGdiObject::Attach.</summary>
    internal static int GdiObjectAttach(CGdiObject* o, void* h)
    {
        *(int*)((byte*)o + 4) = (int)h;
        return h != null ? 1 : 0;
    }

    /// <summary>CMDIChildWnd::GetMDIFrame: the owner of the child frame's parent window.</summary>
    internal static CMDIFrameWnd* MDIChildWndGetMDIFrame(CMDIChildWnd* c)
    {
        // This takes one parent step, while MFC takes two, going through the MDI client window
        // that is the child's parent.
        Win w = AfxWin(*(int*)((byte*)c + 32));
        Win p = w == null ? null : AfxWin(w.Parent);
        return p == null ? null : (CMDIFrameWnd*)p.Owner;
    }

    /// <summary>CFrameWnd::~CFrameWnd: destroys the frame's window.</summary>
    internal static void FrameWndDestructor(CFrameWnd* f) => AfxDestroyWindow(*(int*)((byte*)f + 32));

    internal static void MDIFrameWndDestructor(CMDIFrameWnd* f) => FrameWndDestructor((CFrameWnd*)f);

    private static CRuntimeClass* AfxRuntimeClass(string name, int size)
    {
        if (!s_runtimeClasses.TryGetValue(name, out int p))
        {
            // Only the name and object size are filled in, and the schema, creation function and
            // base-class link stay zero, so unlike MFC's records these can neither create an
            // object nor trace derivation.
            p = (int)@new(24);
            *(int*)p = (int)AfxAnsi(name);
            *(int*)(p + 4) = size;
            s_runtimeClasses[name] = p;
        }
        return (CRuntimeClass*)p;
    }

    internal static CRuntimeClass* CMDIChildWndRuntimeClass() => AfxRuntimeClass("CMDIChildWnd", 220);

    internal static CRuntimeClass* CDocumentRuntimeClass() => AfxRuntimeClass("CDocument", 100);

    internal static CRuntimeClass* CMDIFrameWndRuntimeClass() => AfxRuntimeClass("CMDIFrameWnd", 84);

    internal static CRuntimeClass* CWndRuntimeClass() => AfxRuntimeClass("CWnd", 84);

    /// <summary>CDocument::UpdateAllViews: every view window but the sender's repaints.</summary>
    internal static void DocumentUpdateAllViews(int pDoc, int pSender, int lHint, int pHint)
    {
        // Every view window in the program repaints, whatever document it shows, and lHint and
        // pHint are ignored, whereas MFC calls OnUpdate only on this document's views and passes
        // both hints.
        foreach (var w in new List<Win>(s_windows.Values))
            if (w.Kind == WinKind.View && (pSender == 0 || w.Owner != pSender)) AfxPaint(w);
    }
}
