/*
 * Builds and caches the message maps that route control notifications of the obstacle, shape and
 * obtrusive-light windows to their handlers, and implements those handlers as reads and writes at
 * fixed byte offsets into dialog and model objects. The obstacle toolbox keeps the project's
 * obstacles in a singly linked chain and marks one as current. Each obstacle dialog binds to that
 * current obstacle when it is constructed, fills eight number edits from it, and on OK checks
 * every edit before writing the values and the chosen radio back. Shape dialogs create a page that
 * points at the project's shape, take over its point list, and show or add points through a list
 * box. The obtrusive-light list numbers the calculations of three lists in one sheet column.
 */
using System.Globalization;

/// <summary>Obstacles, shapes and obtrusive light: the obstacle dialogs and toolbox, the shape
/// dialogs and the page they forward to, the obtrusive-light list, sheet and pages.</summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// The cached map of each window class stays null until its MessageMap method first builds it,
    /// and is reused on every later call.
    /// </summary>
    private static AFX_MSGMAP* s_obstacleHalfPillarDlgMap, s_obstaclePillarDlgMap, s_obstaclePolyBlockDlgMap,
        s_obstaclesDlgMap, s_obtrusiveLightListDlgMap, s_obtrusiveLightMIPageMap,
        s_obtrusiveLightMLPageMap, s_obtrusiveLightSheetMap, s_obtrusiveLightTIPageMap,
        s_obtrusiveLightULRPageMap, s_shapeArcDlgMap, s_shapePointsDlgMap, s_shapePolygonDlgMap;

    /// <summary>
    /// Makes one entry that sends notification code CODE from control ID to PFN; the id is both
    /// ends of the range, so the entry matches that one control only.
    /// </summary>
    private static AFX_MSGMAP_ENTRY Cmd(uint code, uint id, void* pfn) => On(273, code, id, id, 1, pfn);

    /// <summary>An obstacle dialog's map: BN_CLICKED of the four radios, EN_KILLFOCUS of the
    /// eight shared number edits (in the order of their offsets 688..1668), BN_CLICKED of IDOK.</summary>
    private static AFX_MSGMAP* ObstacleDlgMap(ref AFX_MSGMAP* cache, int firstRadio, int[] edits, void* onRadio, void* onEdit, void* onOk)
    {
        // The map is built once per dialog class, so every later call returns the cache and
        // ignores its other arguments; each class must always pass the same ids.
        if (cache != null) return cache;
        // There are 13 slots: radios at 0..3, edits at 4..11 and OK at 12.
        var e = new AFX_MSGMAP_ENTRY[13];
        // The four radios must have consecutive ids starting at firstRadio, for example 4635..4638
        // for the half-pillar dialog, and all of them share one handler.
        for (int i = 0; i < 4; i++) e[i] = Cmd(0, (uint)(firstRadio + i), onRadio);
        // Only the first eight ids of EDITS are read, so the array must hold at least eight.
        for (int i = 0; i < 8; i++) e[4 + i] = Cmd(512, (uint)edits[i], onEdit);
        e[12] = Cmd(0, 1, onOk);
        return AfxMakeMap(ref cache, AfxBase, e);
    }

    /// <summary>
    /// The edit ids follow the edits' offsets, so 4606 is the edit at +688 and 4642 the one at +688
    /// + 140·7 = +1668.
    /// </summary>
    internal static AFX_MSGMAP* ObstacleHalfPillarDlg_MessageMap() => ObstacleDlgMap(ref s_obstacleHalfPillarDlgMap, 4635, new[] { 4606, 4609, 4612, 4615, 4622, 4625, 4641, 4642 },
        (void*)(delegate*<CObstacleHalfPillarDlg*, void>)&ObstacleHalfPillarDlg_OnClickedRadio, (void*)(delegate*<CObstacleHalfPillarDlg*, void>)&ObstacleHalfPillarDlg_OnKillFocusValue, (void*)(delegate*<CObstacleHalfPillarDlg*, void>)&ObstacleHalfPillarDlg_OnOK);

    internal static AFX_MSGMAP* ObstaclePillarDlg_MessageMap() => ObstacleDlgMap(ref s_obstaclePillarDlgMap, 4587, new[] { 4558, 4561, 4567, 4570, 4573, 4577, 4593, 4595 },
        (void*)(delegate*<CObstaclePillarDlg*, void>)&ObstaclePillarDlg_OnClickedRadio, (void*)(delegate*<CObstaclePillarDlg*, void>)&ObstaclePillarDlg_OnKillFocusValue, (void*)(delegate*<CObstaclePillarDlg*, void>)&ObstaclePillarDlg_OnOK);

    internal static AFX_MSGMAP* ObstaclePolyBlockDlg_MessageMap() => ObstacleDlgMap(ref s_obstaclePolyBlockDlgMap, 4680, new[] { 4654, 4657, 4660, 4663, 4670, 4673, 4686, 4687 },
        (void*)(delegate*<CObstaclePolyBlockDlg*, void>)&ObstaclePolyBlockDlg_OnClickedRadio, (void*)(delegate*<CObstaclePolyBlockDlg*, void>)&ObstaclePolyBlockDlg_OnKillFocusValue, (void*)(delegate*<CObstaclePolyBlockDlg*, void>)&ObstaclePolyBlockDlg_OnOK);

    /// <summary>
    /// The toolbox has a delete button at 4501 and four add buttons at 4502..4505, each with its
    /// own handler.
    /// </summary>
    internal static AFX_MSGMAP* ObstaclesDlg_MessageMap() => AfxMakeMap(ref s_obstaclesDlgMap, AfxBase,
        Cmd(0, 4501, (void*)(delegate*<CObstaclesDlg*, void>)&ObstaclesDlg_OnClickedDelete), Cmd(0, 4502, (void*)(delegate*<CObstaclesDlg*, void>)&ObstaclesDlg_OnClickedAddType0),
        Cmd(0, 4503, (void*)(delegate*<CObstaclesDlg*, void>)&ObstaclesDlg_OnClickedAddType1), Cmd(0, 4504, (void*)(delegate*<CObstaclesDlg*, void>)&ObstaclesDlg_OnClickedAddType2),
        Cmd(0, 4505, (void*)(delegate*<CObstaclesDlg*, void>)&ObstaclesDlg_OnClickedAddType3));

    /// <summary>
    /// These five maps have no entries of their own, so every message reaches only what AfxBase
    /// handles.
    /// </summary>
    internal static AFX_MSGMAP* ObtrusiveLightListDlg_MessageMap() => AfxMakeMap(ref s_obtrusiveLightListDlgMap, AfxBase);
    internal static AFX_MSGMAP* ObtrusiveLightMIPage_MessageMap() => AfxMakeMap(ref s_obtrusiveLightMIPageMap, AfxBase);
    internal static AFX_MSGMAP* ObtrusiveLightMLPage_MessageMap() => AfxMakeMap(ref s_obtrusiveLightMLPageMap, AfxBase);
    internal static AFX_MSGMAP* ObtrusiveLightTIPage_MessageMap() => AfxMakeMap(ref s_obtrusiveLightTIPageMap, AfxBase);
    internal static AFX_MSGMAP* ObtrusiveLightULRPage_MessageMap() => AfxMakeMap(ref s_obtrusiveLightULRPageMap, AfxBase);

    internal static AFX_MSGMAP* ObtrusiveLightSheet_MessageMap() => AfxMakeMap(ref s_obtrusiveLightSheetMap, AfxBase,
        Cmd(0, 1, (void*)(delegate*<CObtrusiveLightSheet*, void>)&ObtrusiveLightSheet_PressNext), Cmd(0, 2, (void*)(delegate*<CObtrusiveLightSheet*, void>)&ObtrusiveLightSheet_PressFinish));

    /// <summary>
    /// The arc dialog gives each of its five edits its own kill-focus handler and also handles a
    /// click on 4205.
    /// </summary>
    internal static AFX_MSGMAP* ShapeArcDlg_MessageMap() => AfxMakeMap(ref s_shapeArcDlgMap, AfxBase,
        Cmd(512, 4207, (void*)(delegate*<CShapeArcDlg*, void>)&ShapeArcDlg_OnKillFocusValue72), Cmd(512, 4203, (void*)(delegate*<CShapeArcDlg*, void>)&ShapeArcDlg_OnKillFocusValue56),
        Cmd(512, 4199, (void*)(delegate*<CShapeArcDlg*, void>)&ShapeArcDlg_OnKillFocusValue40), Cmd(512, 4193, (void*)(delegate*<CShapeArcDlg*, void>)&ShapeArcDlg_OnKillFocusX),
        Cmd(512, 4196, (void*)(delegate*<CShapeArcDlg*, void>)&ShapeArcDlg_OnKillFocusY), Cmd(0, 4205, (void*)(delegate*<CShapeArcDlg*, void>)&ShapeArcDlg_OnClickedFlag80));

    /// <summary>
    /// The points dialog handles notification 1 of its point list 4170 and a click on 4226.
    /// </summary>
    internal static AFX_MSGMAP* ShapePointsDlg_MessageMap() => AfxMakeMap(ref s_shapePointsDlgMap, AfxBase,
        Cmd(1, 4170, (void*)(delegate*<CShapePointsDlg*, void>)&ShapePointsDlg_OnSelChangePointList), Cmd(0, 4226, (void*)(delegate*<CShapePointsDlg*, void>)&ShapePointsDlg_OnClickedFlag84));

    /// <summary>
    /// The polygon dialog handles its point list 4215, one edit 4217 and two buttons 4219 and 4232.
    /// </summary>
    internal static AFX_MSGMAP* ShapePolygonDlg_MessageMap() => AfxMakeMap(ref s_shapePolygonDlgMap, AfxBase,
        Cmd(1, 4215, (void*)(delegate*<CShapePolygonDlg*, void>)&ShapePolygonDlg_OnSelChangePointList), Cmd(512, 4217, (void*)(delegate*<CShapePolygonDlg*, void>)&ShapePolygonDlg_OnKillFocusValue40),
        Cmd(0, 4219, (void*)(delegate*<CShapePolygonDlg*, void>)&ShapePolygonDlg_OnClickedFlag84), Cmd(0, 4232, (void*)(delegate*<CShapePolygonDlg*, void>)&ShapePolygonDlg_OnClickedFlag80));

    /// <summary>The record of an obstacle dialog: they share their constructor and OnInitDialog.</summary>
    private static ClassRecord ObstacleDlgRecord(string name, uint size, delegate*<void*, CDataExchange*, void> ddx, delegate*<void*, AFX_MSGMAP*> map) =>
        new ClassRecord { Name = name, Kind = 1, Size = size, DoDataExchange = ddx, GetMessageMap = map,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CObstacleDlg*, CCalculuxDocument*, void>)&ObstacleDlg_Construct,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CObstacleDlg*, int>)&ObstacleDlg_OnInitDialog,
            Kinds = new[] { 1, WinKind.Button, 2, WinKind.Button } };

    // ---- obstacle dialogs (o = the obstacle at +120; edit i at +688 + 140·i, value at o + 8 + 4·i) ----

    /// <summary>The index of the first checked radio goes to the obstacle's +4; none checked: unchanged.</summary>
    internal static void mhz(CObstacleDlg* self)
    {
        // The obstacle pointer was stored by ObstacleDlg_Construct and is held as a 32-bit int.
        int o = *(int*)((byte*)self + 120);
        // When there is no current obstacle, the radios are not read and nothing is written.
        if (o == 0) return;
        // The radios sit 84 bytes apart from +1808, so radio i is at +1808 + 84·i and the fourth
        // is at +2060. The first checked radio wins and the loop stops there.
        for (int i = 0; i < 4; i++)
            if (ClxRadioButton_GetCheck((CClxRadioButton*)((byte*)self + 1808 + 84 * i)) != 0) { *(int*)(o + 4) = i; return; }
    }

    /// <summary>Stores each edit that holds a number; the others are skipped silently.</summary>
    internal static void mia(CObstacleDlg* self)
    {
        int o = *(int*)((byte*)self + 120);
        if (o == 0) return;
        // Edit i at +688 + 140·i maps to the float at o + 8 + 4·i; for example, edit 3 at +1108
        // goes into o + 20.
        for (int i = 0; i < 8; i++)
        {
            var edit = (CClxNumEdit*)((byte*)self + 688 + 140 * i);
            // A failed check leaves that float as it was, so only some of the values may change.
            if (rnu(edit, 0) != 0) *(float*)(o + 8 + 4 * i) = rnw(edit);
        }
    }

    /// <summary>OK: the first edit that is not a number shows its message and keeps the dialog open.</summary>
    internal static void mif(CObstacleDlg* self)
    {
        // All eight edits are checked before anything is written, so one bad edit leaves the
        // obstacle untouched.
        for (int i = 0; i < 8; i++)
            if (rnu((CClxNumEdit*)((byte*)self + 688 + 140 * i), 1) == 0) return;
        // The values are stored first and then the radio; both steps return early when there is no
        // obstacle.
        mia(self);
        mhz(self);
        // The dialog closes with result 1 only after all eight edits have passed.
        DialogEndDialog((CDialog*)self, 1);
    }

    /// <summary>
    /// The dialog binds to whichever obstacle is current in the project (+844) at construction
    /// time. When that is 0, the dialog's reads and writes are skipped.
    /// </summary>
    internal static void ObstacleDlg_Construct(CObstacleDlg* self, CCalculuxDocument* doc) =>
        *(int*)((byte*)self + 120) = *(int*)((byte*)DocumentGetProject(doc) + 844);

    internal static int ObstacleDlg_OnInitDialog(CObstacleDlg* self)
    {
        ClxDialog_OnInitDialog((CClxDialog*)self);
        int o = *(int*)((byte*)self + 120);
        // Without an obstacle, the edits keep whatever the base initialisation left in them.
        if (o != 0)
            for (int i = 0; i < 8; i++) rnv((CClxNumEdit*)((byte*)self + 688 + 140 * i), *(float*)(o + 8 + 4 * i));
        return 1;
    }

    // ---- obstacle toolbox (p = the project at +736: +840 the chain, +844 the current obstacle) ----

    internal static void ObstaclesDlg_Construct(CObstaclesDlg* self, CCalculuxDocument* doc) =>
        *(int*)((byte*)self + 736) = (int)DocumentGetProject(doc);

    /// <summary>A new obstacle of the type, appended to the chain and made current.</summary>
    internal static void mlw(CObstaclesDlg* self, EObstacleType aType)
    {
        // This is the project stored by ObstaclesDlg_Construct.
        int p = *(int*)((byte*)self + 736);
        // The 280-byte obstacle gets only its type at +0 here; none of its other fields, including
        // its own link at +40, is written.
        int o = (int)@new(280);
        *(int*)o = (int)aType;
        // The walk goes from the head at +840 through each obstacle's next link at +40 until it
        // reaches an empty link, so the new obstacle is appended last. With an empty chain it
        // becomes the head.
        int* link = (int*)(p + 840);
        while (*link != 0) link = (int*)(*link + 40);
        *link = o;
        *(int*)(p + 844) = o;
    }

    /// <summary>Deletes the current obstacle (none: nothing); the first one becomes current.</summary>
    internal static void ObstaclesDlg_DeleteCurrentObstacle(CObstaclesDlg* self)
    {
        int p = *(int*)((byte*)self + 736);
        int cur = *(int*)(p + 844);
        // With no current obstacle nothing is freed and the current stays 0.
        if (cur == 0) return;
        // The walk looks for the link that points at cur; if cur is not in the chain, it stops on
        // the empty last link.
        int* link = (int*)(p + 840);
        while (*link != 0 && *link != cur) link = (int*)(*link + 40);
        // Only a link found to hold cur is redirected to cur's successor, which unlinks it.
        if (*link == cur) *link = *(int*)(cur + 40);
        // The polyline is freed before the obstacle, because it is reached through the obstacle.
        CPolyLine* line = Obstacle_GetPolyLine((CObstacle*)cur);
        if (line != null) delete(line);
        // After the free, the head of the chain becomes current, or 0 when the chain is now empty.
        delete(cur);
        *(int*)(p + 844) = *(int*)(p + 840);
    }

    // ---- obtrusive light ----

    internal static void ObtrusiveLightListDlg_Construct(CObtrusiveLightListDlg* self, CCalculuxDocument* doc) =>
        *(int*)((byte*)self + 504) = (int)DocumentGetProject(doc);

    /// <summary>One row per calculation, MI then ML then TI; column 1 numbers it within its list.</summary>
    internal static void mmp(CObtrusiveLightListDlg* self)
    {
        var sheet = (CClxSpreadSheet*)((byte*)self + 208);
        // This is the project stored by ObtrusiveLightListDlg_Construct.
        int p = *(int*)((byte*)self + 504);
        // The MI and TI lists are reached through pointers at +852 and +856, while the ML list
        // sits inside the project at +488 and is passed by address.
        int[] counts = { ListMICalculation_GetCount((CListMICalculation*)*(int*)(p + 852)), ListMLCalculation_GetCount((CListMLCalculation*)(p + 488)), ListTICalculation_GetCount((CListTICalculation*)*(int*)(p + 856)) };
        // Row numbers run on across all three lists; with counts 2, 0 and 3, rows 1..5 get 1, 2,
        // 1, 2, 3 in column 1.
        int row = 0;
        foreach (int count in counts)
            for (int n = 1; n <= count; n++) ryh(sheet, 1, ++row, n);
    }

    /// <summary>
    /// The focus goes to the window handle at +32 of the sheet member at +208.
    /// </summary>
    internal static void mmr(CObtrusiveLightListDlg* self) => SetFocus(*(int*)((byte*)self + 208 + 32));

    // ---- shapes (the dialogs' CListD3 at +120, its count at +124) ----

    internal static D3* ListD3_GetAt(CListD3* self, int aIndex) => (D3*)(*(int*)self + 12 * aIndex);

    /// <summary>
    /// The points dialog's list box member is at +1176.
    /// </summary>
    internal static void ShapePointsDlg_AddPointToList(CShapePointsDlg* self, D3* aPoint) => ShapeListAdd((byte*)self + 1176, aPoint);

    /// <summary>
    /// The points dialog shows the selected point in its edits at +896 and +1036.
    /// </summary>
    internal static void ner(CShapePointsDlg* self) => ShapeListShow((byte*)self, 1176, 896, 1036);

    /// <summary>
    /// The polygon dialog's list box member is at +1568.
    /// </summary>
    internal static void ShapePolygonDlg_AddPointToList(CShapePolygonDlg* self, D3* aPoint) => ShapeListAdd((byte*)self + 1568, aPoint);

    /// <summary>
    /// The polygon dialog shows the selected point in its edits at +1148 and +1288.
    /// </summary>
    internal static void ShapePolygonDlg_ShowSelectedPoint(CShapePolygonDlg* self) => ShapeListShow((byte*)self, 1568, 1148, 1288);

    /// <summary>Adds a point's coordinates as a line of the list box at LIST.</summary>
    private static void ShapeListAdd(byte* list, D3* aPoint)
    {
        // A D3 is read as three consecutive floats x, y and z.
        float* d = (float*)aPoint;
        // The invariant culture always writes a period as the decimal sign, with two decimals; for
        // example, (1.5, 2, -0.25) becomes "1.50 2.00 -0.25".
        sbyte* text = AfxAnsi(string.Format(CultureInfo.InvariantCulture, "{0:F2} {1:F2} {2:F2}", d[0], d[1], d[2]));
        // The text goes to the list box whose window handle is at +32 of the list member.
        SendMessageA(*(int*)(list + 32), 384, 0, (int)text);
        // The ANSI buffer is freed as soon as the send returns.
        delete(text);
    }

    /// <summary>Shows the selected point of the dialog's list (+120) in its x and y edits.</summary>
    private static void ShapeListShow(byte* self, int list, int editX, int editY)
    {
        // The selected index comes from the list box's window handle.
        int sel = SendMessageA(*(int*)(self + list + 32), 392, 0, 0);
        // A negative index, or one at or past the point count at +124, returns without touching
        // the edits, so the list box lines must match the CListD3 order.
        if (sel < 0 || sel >= *(int*)(self + 124)) return;
        // Items are 12 bytes apart in the block at +0 of the CListD3, so index 2 is read at block
        // + 24.
        float* d = (float*)ListD3_GetAt((CListD3*)(self + 120), sel);
        // Only x and y are shown; z is not displayed.
        rnv((CClxNumEdit*)(self + editX), d[0]);
        rnv((CClxNumEdit*)(self + editY), d[1]);
    }

    /// <summary>The shapes page a shape dialog forwards to: +140 = the project's shape.</summary>
    internal static CShapesPage* ShapesPage_Create(CCalculuxProject* p)
    {
        // Only +140 of the 144-byte page is written here.
        byte* page = (byte*)@new(144);
        *(int*)(page + 140) = *(int*)((byte*)p + 848);
        return (CShapesPage*)page;
    }

    /// <summary>
    /// Each construction creates a fresh page for the dialog.
    /// </summary>
    internal static void ShapeArcDlg_Construct(CShapeArcDlg* self, CCalculuxDocument* doc) =>
        ShapeArcDlg_SetParentPage(self, ShapesPage_Create(DocumentGetProject(doc)));

    /// <summary>The page, and the shape's point list (the dialog shares its array).</summary>
    internal static void ShapePointsDlg_Construct(CShapePointsDlg* self, CCalculuxDocument* doc)
    {
        CShapesPage* page = ShapesPage_Create(DocumentGetProject(doc));
        ShapePointsDlg_SetParentPage(self, page);
        // The 16 bytes at +88 of the shape are copied over the dialog's CListD3 at +120, including
        // the count at +124 that ShapeListShow uses as its bound.
        System.Buffer.MemoryCopy((byte*)*(int*)((byte*)page + 140) + 88, (byte*)self + 120, 16, 16);
    }

    internal static void ShapePolygonDlg_Construct(CShapePolygonDlg* self, CCalculuxDocument* doc)
    {
        CShapesPage* page = ShapesPage_Create(DocumentGetProject(doc));
        ShapePolygonDlg_SetParentPage(self, page);
        // This is the same copy as in the points dialog, so both dialogs read one and the same
        // shape point array.
        System.Buffer.MemoryCopy((byte*)*(int*)((byte*)page + 140) + 88, (byte*)self + 120, 16, 16);
    }

    /// <summary>
    /// The point list is filled only after the base initialisation has run.
    /// </summary>
    internal static int ShapePointsDlg_OnInitDialog(CShapePointsDlg* self) { ClxDialog_OnInitDialog((CClxDialog*)self); ShapePointsDlg_FillPointList(self); return 1; }

    internal static int ShapePolygonDlg_OnInitDialog(CShapePolygonDlg* self) { ClxDialog_OnInitDialog((CClxDialog*)self); ShapePolygonDlg_FillPointList(self); return 1; }

    // ---- CShapesPage setters (s = the page's shape at +140) ----

    private static byte* PageShape(int aPage) => (byte*)*(int*)(aPage + 140);

    /// <summary>
    /// Every setter writes through the page's shape pointer. The fields at +72 and +40 are doubles,
    /// and those at +56, +28 and +32 are floats.
    /// </summary>
    internal static void ShapesPage_SetShapeValue72(int aPage, double aValue) => *(double*)(PageShape(aPage) + 72) = aValue;
    internal static void nhu(int aPage, double aValue) => *(double*)(PageShape(aPage) + 40) = aValue;
    internal static void ShapesPage_SetShapeValue56(int aPage, float aValue) => *(float*)(PageShape(aPage) + 56) = aValue;
    internal static void ShapesPage_SetShapePointX(int aPage, float aValue) => *(float*)(PageShape(aPage) + 28) = aValue;
    internal static void ShapesPage_SetShapePointY(int aPage, float aValue) => *(float*)(PageShape(aPage) + 32) = aValue;
    /// <summary>
    /// The state is truncated to a short at +80, whereas nhp below writes a full int at +84.
    /// </summary>
    internal static void nhr(int aPage, int aState) => *(short*)(PageShape(aPage) + 80) = (short)aState;
    internal static void nhp(int aPage, int aState) => *(int*)(PageShape(aPage) + 84) = aState;
}
