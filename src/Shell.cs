using System;
using System.Runtime.InteropServices;

/// <summary>The product selector the application keeps in a GCHandle at +168: one bit per question
/// (1 qee, 2 qej, 4 qel). A new one holds no product.</summary>
internal sealed class CCalculuxProductSelector
{
    internal int Products;
}

internal unsafe partial class Module1
{
    /// <summary>The one document: the host routes `menu` lines to it and passes it to record constructors.</summary>
    internal static CCalculuxDocument* theDocument;

    internal static int Main(string[] args)
    {
        CCalculuxApp* app = CalculuxApp_Start();
        HostRun(Console.In, Console.Out);
        FreeGCHandle((mm*)((byte*)app + 168));
        return 0;
    }

    /// <summary>The application's start-up: the application object, its product selector and
    /// preferences, the main frame, the document and the child window. The licence state at +172
    /// is not written: the application starts unlicensed.</summary>
    internal static CCalculuxApp* CalculuxApp_Start()
    {
        HostReset();
        CCalculuxApp* app = (CCalculuxApp*)@new(1028);
        *(int*)((byte*)AfxGetModuleState() + 4) = (int)app;
        *(int*)((byte*)app + 168) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new CCalculuxProductSelector()));
        *(int*)((byte*)app + 164) = (int)@new(96);
        Preferences_InitTableList((CPreferences*)*(int*)((byte*)app + 164));
        CCalculuxMainFrame* frame = (CCalculuxMainFrame*)@new(84);
        AfxCreateWindow(frame, WinKind.Frame, 0, 0, "CCalculuxMainFrame", (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CCalculuxMainFrame*, AFX_MSGMAP*>)&MainFrameGetMessageMap);
        *(int*)((byte*)app + 32) = (int)frame;
        theDocument = (CCalculuxDocument*)CreateDocumentObject();
        CObject* child = CreateChildWindowObject();
        AfxCreateWindow(child, WinKind.Frame, *(int*)((byte*)frame + 32), 0, "CCalculuxChildWindow",
            (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CCalculuxChildWindow*, AFX_MSGMAP*>)&ChildWindowGetMessageMap);
        return app;
    }

    /// <summary>The project and, in its slots +800..+919, the model objects the dialogs edit.</summary>
    internal static CCalculuxProject* Project_Construct()
    {
        byte* project = (byte*)@new(1024);
        // ---- room ----
        *(int*)(project + 800) = (int)@new(116);

        // ---- road ----
        RoadModel_Construct((CCalculuxProject*)project);

        // ---- obstacles ----
        *(int*)(project + 848) = (int)@new(104);
        *(int*)(project + 852) = (int)@new(28);
        *(int*)(project + 856) = (int)@new(28);

        // ---- luminaires ----
        *(int*)(project + 860) = (int)@new(144);
        *(int*)(project + 864) = (int)@new(912);

        // ---- drawing ----

        return (CCalculuxProject*)project;
    }

    private static AFX_MSGMAP* s_appMap, s_childWindowMap, s_mainFrameMap, s_documentMap;

    /// <summary>The application's map: no entries.</summary>
    internal static AFX_MSGMAP* AppMessageMap() => AfxMakeMap(ref s_appMap, AfxBase);

    /// <summary>The child frame's map: no entries.</summary>
    internal static AFX_MSGMAP* ChildWindowMessageMap() => AfxMakeMap(ref s_childWindowMap, AfxBase);

    /// <summary>The main frame's map: no entries.</summary>
    internal static AFX_MSGMAP* MainFrameMessageMap() => AfxMakeMap(ref s_mainFrameMap, AfxBase);

    /// <summary>The document's map; command ids 32771..32778 are chosen (the resource header is missing).</summary>
    internal static AFX_MSGMAP* DocumentMessageMap() => AfxMakeMap(ref s_documentMap, AfxBase,
        On(273, 0xFFFFFFFF, 32771, 32771, 2, (void*)(delegate*<CCalculuxDocument*, CCmdUI*, void>)&DocumentOnUpdateNoOp1),
        On(273, 0xFFFFFFFF, 32772, 32772, 2, (void*)(delegate*<CCalculuxDocument*, CCmdUI*, void>)&DocumentOnUpdateNoOp2),
        On(273, 0, 32773, 32773, 1, (void*)(delegate*<CCalculuxDocument*, void>)&DocumentCommandHandler1),
        On(273, 0, 32774, 32774, 1, (void*)(delegate*<CCalculuxDocument*, void>)&DocumentCommandHandler2),
        On(273, 0, 32775, 32775, 1, (void*)(delegate*<CCalculuxDocument*, void>)&DocumentCommandHandler3),
        On(273, 0, 32776, 32776, 1, (void*)(delegate*<CCalculuxDocument*, void>)&DocumentShowPlanView),
        On(273, 0, 32777, 32777, 1, (void*)(delegate*<CCalculuxDocument*, void>)&DocumentRefresh),
        On(273, 0, 32778, 32778, 1, (void*)(delegate*<CCalculuxDocument*, void>)&DocumentRunIfProductEnabled));

    /// <summary>The child frame's constructor: the zeroed block is its state.</summary>
    internal static CCalculuxChildWindow* qeu(CCalculuxChildWindow* self) => self;

    /// <summary>The document's constructor: the road layer (+88), the second layer (+92), the project (+100).</summary>
    internal static CCalculuxDocument* qfy(CCalculuxDocument* self)
    {
        byte* roadLayer = (byte*)@new(8), secondLayer = (byte*)@new(8);
        *(int*)(roadLayer + 4) = (int)self;
        *(int*)(secondLayer + 4) = (int)self;
        *(int*)((byte*)self + 88) = (int)roadLayer;
        *(int*)((byte*)self + 92) = (int)secondLayer;
        *(int*)((byte*)self + 100) = (int)Project_Construct();
        return self;
    }
}

internal unsafe partial class Module1
{
    private static int AppProduct(CCalculuxApp* app, int bit) => (GetProductSelector(app).Products & bit) != 0 ? 1 : 0;

    internal static int qee(int app) => AppProduct((CCalculuxApp*)app, 1);

    internal static int qej(int app) => AppProduct((CCalculuxApp*)app, 2);

    internal static int qel(CCalculuxApp* app) => AppProduct(app, 4);

    /// <summary>The tool tip of command aID: string aID (shown `#aID`); a separator (0) gives 0.</summary>
    internal static int MainFrameGetToolTipText(CCalculuxMainFrame* frame, uint aID, ATL.CString* aTipText)
    {
        if (aID == 0) return 0;
        AfxSetString(aTipText, "#" + aID);
        return 1;
    }

    /// <summary>Every view of the document redraws (CDocument::UpdateAllViews).</summary>
    internal static void DocumentRedrawViews(CCalculuxDocument* self, int aHint) => DocumentUpdateAllViews((int)self, 0, aHint, 0);

    /// <summary>The licensed run: of the calculation the first commit holds the preparation only.</summary>
    internal static void qik(CCalculuxDocument* self)
    {
        if (DocumentPrepareCalculation(self) != 0) DocumentRedrawViews(self, 0);
    }

    /// <summary>Show results: clears the calculation-added flag.</summary>
    internal static void qgv(CCalculuxDocument* self)
    {
        SetCalcHasBeenAddedSinceLastShowResults(self, 0);
        DocumentRedrawViews(self, 0);
    }

    internal static void qgt(CCalculuxDocument* self) => DocumentRedrawViews(self, 0);

    internal static void qhh(CCalculuxDocument* self) => DocumentRedrawViews(self, 0);

    /// <summary>The road layer's pass before a calculation: the progress monitor steps through the
    /// project's calculations (+284) by name; a cancel stops it through RoadLayer_ReportError's
    /// silent code 3.</summary>
    internal static int msq(int roadLayer, int parent)
    {
        RoadLayer_ShowProgress((CRoadLayer*)roadLayer, (CWnd*)parent);
        CCalculuxProject* project = (CCalculuxProject*)*(int*)(*(int*)(roadLayer + 4) + 100);
        int n = ProjectGetCalculationCount(project), r = 1, i = 0;
        for (int node = *(int*)((byte*)project + 284 + 4); node != 0 && r != 0; node = *(int*)node)
        {
            int calc = *(int*)(node + 8);
            SetProgressName(String_GetChars(*(int*)(calc + 20)));
            r = ReportProgress((float)++i / n);
            if (r == 0) RoadLayer_ReportError((CRoadLayer*)roadLayer, 3, (CCalc*)calc);
        }
        if (i == 0) r = ReportProgress(1f);
        RoadLayer_HideProgress((CRoadLayer*)roadLayer, (CWnd*)parent);
        return r;
    }

    internal static int qay(int layer, int parent) => msq(layer, parent);

    /// <summary>Frees a CPtrList-style list (+4 head, +8 tail, +12 count; node +0 next, +8 element).</summary>
    private static void PtrListRelease(byte* self)
    {
        for (int node = *(int*)(self + 4); node != 0;)
        {
            int next = *(int*)node;
            delete(*(int*)(node + 8));
            delete(node);
            node = next;
        }
        *(int*)(self + 4) = *(int*)(self + 8) = *(int*)(self + 12) = 0;
    }

    internal static void ListGROnFreePointCalculation_DeleteAll(cr* self) => PtrListRelease((byte*)self);
    internal static void ListMICalculation_DeleteAll(CListMICalculation* self) => PtrListRelease((byte*)self);
    internal static void ListMLCalculation_DeleteAll(CListMLCalculation* self) => PtrListRelease((byte*)self);
    internal static void ListTICalculation_DeleteAll(CListTICalculation* self) => PtrListRelease((byte*)self);

    /// <summary>Frees a std list (+4 sentinel, +8 size): each node after the sentinel, then the sentinel.</summary>
    private static void StdListRelease(byte* self, delegate*<byte*, int, void> free)
    {
        int head = *(int*)(self + 4);
        if (head == 0) return;
        for (int node = *(int*)head; node != head;)
        {
            int next = *(int*)node;
            free(self, node);
            node = next;
        }
        free(self, head);
        *(int*)(self + 4) = *(int*)(self + 8) = 0;
    }

    private static void FreeBi(byte* l, int n) => DeallocateNode((std.dy*)l, (std.dx._Node*)n, 1);
    private static void FreeBm(byte* l, int n) => DeallocateNode((std.ec*)l, (std.eb._Node*)n, 1);
    private static void FreeBo(byte* l, int n) => DeallocateNode((std.ee*)l, (std.ed._Node*)n, 1);
    private static void FreeBq(byte* l, int n) => DeallocateNode((std.eg*)l, (std.ef._Node*)n, 1);
    private static void FreeBz(byte* l, int n) => DeallocateNode((std.eo*)l, (std.en._Node*)n, 1);

    internal static void StdListBi_Tidy(std.bi* self) => StdListRelease((byte*)self, &FreeBi);
    internal static void StdListBm_Tidy(std.bm* self) => StdListRelease((byte*)self, &FreeBm);
    internal static void StdListBo_Tidy(std.bo* self) => StdListRelease((byte*)self, &FreeBo);
    internal static void StdListBq_Tidy(std.bq* self) => StdListRelease((byte*)self, &FreeBq);
    internal static void StdListBz_Tidy(std.bz* self) => StdListRelease((byte*)self, &FreeBz);

    internal static D3* D3_Assign(D3* self, D3* other)
    {
        *self = *other;
        return self;
    }
}
