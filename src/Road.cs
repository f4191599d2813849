// Road area: the road profile and requirement, the quality figures, the road schemes editor, the
// road lists and the progress monitor of the road layer.
using System;
using PPS.Spreadsheet;

internal unsafe partial class Module1
{
    /// <summary>
    /// This is a shared progress monitor pointer; the monitor functions below take their monitor as
    /// an argument and never read this field.
    /// </summary>
    internal static CProgressMonitor* dlp;
    /// <summary>The schemes editor whose Cancel must store its sheet
    /// (RoadLayer_StoreSchemesAndUpdateViews); 0 when none is open.</summary>
    internal static CSchemesEditorDlg* openSchemesEditor;

    /// <summary>
    /// Each map is built on its first request and then reused.
    /// </summary>
    private static AFX_MSGMAP* s_profileOptPageMap, s_profileQualityFigPageMap, s_profileSheetMap, s_qualityFiguresMap,
        s_schemesEditorDlgMap;

    // ---- model ----

    /// <summary>The road requirement (+820), the scheme list with one scheme (+824), the current
    /// scheme of the drawing (+828, none) and the profile's requirement slot (+312).</summary>
    internal static void RoadModel_Construct(CCalculuxProject* project)
    {
        byte* p = (byte*)project;
        // The requirement is 960 bytes, the size that stl and ProfileQualityFigPage_Construct
        // copy. The project's +820 and the profile slot at +312 both point to this one block, so a
        // change made through one is seen through the other.
        int req = (int)@new(960);
        // The list is 12 bytes, laid out as a block of pointers at +0, a current index at +4 and a
        // count at +8; its +4 is not written here. The 756-byte scheme covers the last field that
        // Fill and nbd use, at +712 + 4·10 = +752.
        byte* list = (byte*)@new(12), scheme = (byte*)@new(756);
        *(short*)scheme = 6;
        *(int*)list = (int)@new(4);
        **(int**)list = (int)scheme;
        *(int*)(list + 8) = 1;
        *(int*)(p + 820) = req;
        *(int*)(p + 824) = (int)list;
        *(int*)(p + 312) = req;
    }

    /// <summary>
    /// The first four bytes of a profile hold its requirement pointer.
    /// </summary>
    private static byte* RoadReq(int aProfile) => (byte*)*(int*)aProfile;
    /// <summary>
    /// The usage type is the short at +62 of the requirement.
    /// </summary>
    internal static EReqUsageType srv(int aProfile) => (EReqUsageType)(*(short*)(RoadReq(aProfile) + 62));

    /// <summary>1 when a requirement 48..55 (the product rows) is asked for.</summary>
    internal static int srx(int aProfile)
    {
        // Entries are 16 bytes apart from +64, so indexes 48..55 run from +832 to the entry at
        // +944, which ends exactly at the block's 960 bytes.
        for (int i = 48; i <= 55; i++)
            if (Requirement_GetFrequency((CRequirement*)(RoadReq(aProfile) + 64 + 16 * i)) != 0) return 1;
        return 0;
    }

    /// <summary>
    /// The whole 960 bytes are copied over the requirement that the profile and project share.
    /// </summary>
    internal static void stl(int aProfile, CRoadReq* aReq) => Buffer.MemoryCopy(aReq, RoadReq(aProfile), 960, 960);
    /// <summary>
    /// The profile holds shorts at +4..+14, then four 12-byte float lists at +16, +28, +40 and +52,
    /// and a lum-type list at +64.
    /// </summary>
    internal static int RoadProfile_GetOptimiseLumType(int p) => *(short*)(p + 4);
    internal static int RoadProfile_GetOptimiseRow9(int p) => *(short*)(p + 6);
    internal static int RoadProfile_GetOptimiseRow10(int p) => *(short*)(p + 8);
    internal static int RoadProfile_GetOptimiseRow11(int p) => *(short*)(p + 10);
    internal static int RoadProfile_GetOptimiseRow12(int p) => *(short*)(p + 12);
    internal static int RoadProfile_GetValue14(int p) => *(short*)(p + 14);
    internal static void RoadProfile_SetOptimiseLumType(int p, short v) => *(short*)(p + 4) = v;
    internal static void RoadProfile_SetOptimiseRow9(int p, short v) => *(short*)(p + 6) = v;
    internal static void RoadProfile_SetOptimiseRow10(int p, short v) => *(short*)(p + 8) = v;
    internal static void RoadProfile_SetOptimiseRow11(int p, short v) => *(short*)(p + 10) = v;
    internal static void RoadProfile_SetOptimiseRow12(int p, short v) => *(short*)(p + 12) = v;
    internal static void RoadProfile_SetValue14(int p, short v) => *(short*)(p + 14) = v;
    internal static CListFloat* RoadProfile_GetRow9Candidates(int p) => (CListFloat*)(p + 16);
    internal static CListFloat* RoadProfile_GetRow10Candidates(int p) => (CListFloat*)(p + 28);
    internal static CListFloat* RoadProfile_GetRow11Candidates(int p) => (CListFloat*)(p + 40);
    internal static CListFloat* RoadProfile_GetRow12Candidates(int p) => (CListFloat*)(p + 52);
    internal static CListLumType* RoadProfile_GetLumTypeCandidates(int p) => (CListLumType*)(p + 64);
    /// <summary>
    /// Each setter copies the source into the profile's own list with kcf, so the profile never
    /// shares the caller's block.
    /// </summary>
    internal static void RoadProfile_SetRow9Candidates(int p, CListFloat* l) => kcf((cw*)RoadProfile_GetRow9Candidates(p), (cw*)l);
    internal static void RoadProfile_SetRow10Candidates(int p, CListFloat* l) => kcf((cw*)RoadProfile_GetRow10Candidates(p), (cw*)l);
    internal static void RoadProfile_SetRow11Candidates(int p, CListFloat* l) => kcf((cw*)RoadProfile_GetRow11Candidates(p), (cw*)l);
    internal static void RoadProfile_SetRow12Candidates(int p, CListFloat* l) => kcf((cw*)RoadProfile_GetRow12Candidates(p), (cw*)l);
    internal static void RoadProfile_SetLumTypeCandidates(int p, CListLumType* l) => ListLumTypeBase_Copy((cv*)RoadProfile_GetLumTypeCandidates(p), (cv*)l);
    /// <summary>
    /// The result is 1 when the project has at least one calculation.
    /// </summary>
    internal static int syb(int aProject) => ProjectGetCalculationCount((CCalculuxProject*)aProject) > 0 ? 1 : 0;

    // ---- lists: +0 block of count 4-byte items, +4 int, +8 count ----

    internal static void ListFloatBase_RemoveAll(cw* self)
    {
        // The block is freed and then all three words are cleared, so a later copy or free starts
        // from an empty list.
        delete(*(int*)self);
        *(int*)self = *(int*)((byte*)self + 4) = *(int*)((byte*)self + 8) = 0;
    }

    internal static void kcf(cw* self, cw* aSrc)
    {
        // A self-copy returns early; without this, the source block would be freed before it is
        // read.
        if (self == aSrc) return;
        // The old block is freed before the new one is allocated.
        delete(*(int*)self);
        int n = *(int*)((byte*)aSrc + 8);
        *(int*)self = 0;
        // With an empty source no block is allocated, so +0 stays 0 and the count becomes 0.
        if (n > 0)
        {
            *(int*)self = (int)@new((uint)(4 * n));
            // Each item is 4 bytes, so a source of 5 items copies 20 bytes.
            Buffer.MemoryCopy((void*)*(int*)aSrc, (void*)*(int*)self, 4 * n, 4 * n);
        }
        *(int*)((byte*)self + 8) = n;
    }

    internal static int ListFloatBase_GetCount(cw* self) => *(int*)((byte*)self + 8);
    /// <summary>
    /// Lum-type lists use the same layout of 4-byte items and reuse the float list code.
    /// </summary>
    internal static void ListLumTypeBase_RemoveAll(cv* self) => ListFloatBase_RemoveAll((cw*)self);
    internal static void ListLumTypeBase_Copy(cv* self, cv* aSrc) => kcf((cw*)self, (cw*)aSrc);
    internal static int ListLumTypeBase_GetCount(cv* self) => ListFloatBase_GetCount((cw*)self);

    // ---- progress monitor: +0 title, +4 position, +8 name, +12 flags (1 shown, 2 cancelled) ----

    internal static CProgressMonitor* qaj(CProgressMonitor* m)
    {
        // All four words are cleared: no title, position 0, no name, and neither the shown nor the
        // cancelled flag. m is returned so the call can be chained.
        for (int i = 0; i < 4; i++) ((int*)m)[i] = 0;
        return m;
    }

    /// <summary>
    /// Only the flags are cleared; the name pointer is not freed here.
    /// </summary>
    internal static void ProgressMonitor_Destruct(CProgressMonitor* m) => ((int*)m)[3] = 0;

    /// <summary>
    /// The title is set, the position reset to 0 and the shown bit set, while the cancelled bit is
    /// left as it was.
    /// </summary>
    internal static void ProgressMonitor_Show(CProgressMonitor* m, int aTitleId)
    {
        ((int*)m)[0] = aTitleId; ((float*)m)[1] = 0; ((int*)m)[3] |= 1;
    }

    /// <summary>
    /// Only the pointer is stored, so the caller's string must stay alive while the monitor uses
    /// it.
    /// </summary>
    internal static void ProgressMonitor_SetName(CProgressMonitor* m, sbyte* aName) => ((int*)m)[2] = (int)aName;
    internal static void ProgressMonitor_Hide(CProgressMonitor* m) => ((int*)m)[3] &= ~1;

    /// <summary>
    /// The position is clamped to 0..1, so 1.3 is stored as 1 and -0.2 as 0. The result is 0 once
    /// the cancelled bit 2 is set and 1 otherwise; nothing in this code sets that bit.
    /// </summary>
    internal static int qao(CProgressMonitor* m, float aPos)
    {
        ((float*)m)[1] = Math.Max(0f, Math.Min(1f, aPos));
        return (((int*)m)[3] & 2) != 0 ? 0 : 1;
    }

    /// <summary>
    /// The int is taken as the address of the characters, with no conversion.
    /// </summary>
    internal static sbyte* String_GetChars(int aText) => (sbyte*)aText;

    // ---- maps ----

    internal static AFX_MSGMAP* ProfileOptPage_MessageMap() => AfxMakeMap(ref s_profileOptPageMap, AfxBase);
    /// <summary>
    /// These maps have no entries, so only AfxBase handles their messages.
    /// </summary>
    internal static AFX_MSGMAP* ProfileSheet_MessageMap() => AfxMakeMap(ref s_profileSheetMap, AfxBase);
    internal static AFX_MSGMAP* QualityFigures_MessageMap() => AfxMakeMap(ref s_qualityFiguresMap, AfxBase);

    /// <summary>
    /// Notification 1 of control 13070 goes to the R-table selection handler.
    /// </summary>
    internal static AFX_MSGMAP* ProfileQualityFigPage_MessageMap() => AfxMakeMap(ref s_profileQualityFigPageMap, AfxBase,
        On(273, 1, 13070, 13070, 1, (void*)(delegate*<CProfileQualityFigPage*, void>)&ProfileQualityFigPage_OnSelChangeRTable));

    /// <summary>
    /// The map routes ids 2, 1 and 27609 and three window messages. The non-client button entry
    /// uses signature 4, which passes a uint and a CPoint.
    /// </summary>
    internal static AFX_MSGMAP* SchemesEditorDlg_MessageMap() => AfxMakeMap(ref s_schemesEditorDlgMap, AfxBase,
        On(273, 0, 2, 2, 1, (void*)(delegate*<CSchemesEditorDlg*, void>)&SchemesEditorDlg_OnCancel),
        On(273, 0, 1, 1, 1, (void*)(delegate*<CSchemesEditorDlg*, void>)&SchemesEditorDlg_OnOK),
        On(16, 0, 0, 0, 1, (void*)(delegate*<CSchemesEditorDlg*, void>)&SchemesEditorDlg_OnClose),
        On(161, 0, 0, 0, 4, (void*)(delegate*<CSchemesEditorDlg*, uint, CPoint, void>)&SchemesEditorDlg_OnNcLButtonDown),
        On(278, 0, 0, 0, 1, (void*)(delegate*<CSchemesEditorDlg*, void>)&SchemesEditorDlg_OnInitMenu),
        On(273, 0, 27609, 27609, 1, (void*)(delegate*<CSchemesEditorDlg*, void>)&SchemesEditorDlg_OnDeleteSchemes));

    // ---- CProfileQualityFigPage ----

    internal static void ProfileQualityFigPage_Construct(CProfileQualityFigPage* self, CCalculuxDocument* doc)
    {
        // The page keeps the profile at +2000.
        int profile = (int)ProjectGetRoadProfile(DocumentGetProject(doc));
        *(int*)((byte*)self + 2000) = profile;
        // The page works on a copy of the requirement at +2004, so offsets match the requirement
        // plus 2004: +2008 is its +4, +2066 is the usage type at +62, and +2068 + 16·i is entry i
        // at +64.
        Buffer.MemoryCopy(RoadReq(profile), (byte*)self + 2004, 960, 960);
    }

    internal static int ProfileQualityFigPage_OnInitDialog(CProfileQualityFigPage* self)
    {
        byte* p = (byte*)self;
        AfxUpdateData((CWnd*)self, 0);
        // The combo at +648 gets the entries 0, 1 and 2, each with the same text and data; mqu
        // accepts only these values.
        for (int u = 0; u < 3; u++) AddEntry(p + 648, AfxAnsi(u.ToString()), u);
        int app = *(int*)((byte*)AfxGetModuleState() + 4);
        byte* tables = (byte*)Preferences_GetTableList((CPreferences*)*(int*)(app + 164));
        // The table list holds its count at +0 and an array pointer at +4; each item is used both
        // as the entry text and as its data.
        for (int i = 0; i < *(int*)tables; i++)
        {
            int t = ((int*)*(int*)(tables + 4))[i];
            AddEntry(p + 1040, (sbyte*)t, t);
        }
        // The table at copy +2004 and the value at copy +2008 are put into their controls after
        // the combos are filled.
        ProfileQualityFigPage_ShowUsageType(self);
        rqw((CClxComboBox*)(p + 1040), *(int*)(p + 2004));
        rnv((CClxNumEdit*)(p + 1432), *(float*)(p + 2008));
        var sh = (CClxSpreadSheet*)(p + 1704);
        // The sheet has 6 columns and 52 rows when qej(app) is nonzero, otherwise 44 rows.
        ClxSpreadSheet_Create(sh, 6, qej(app) != 0 ? 52 : 44, 1, 1, (ESSSelectionType)3, (ESSResizeType)1, (CWnd*)self);
        ryb(sh, 1, (ESSCellType)1);
        ryb(sh, 2, (ESSCellType)3);
        ryb(sh, 3, (ESSCellType)3);
        // Columns 4..6 all get cell type 2 and the same settings.
        for (int c = 4; c <= 6; c++)
        {
            ryb(sh, c, (ESSCellType)2);
            sin(sh, c, 2);
            sil(sh, c, 0, 99999.9921875);
        }
        ProfileQualityFigPage_FillRequirementTable(self);
        return 1;
    }

    internal static void ProfileQualityFigPage_Update(CProfileQualityFigPage* self, int id, int hint, int d1, int d2)
    {
        // Only hint 1 with d1 equal to 2 or 3 restyles row d2. The pointer is moved back 140 bytes
        // before it is used as the page.
        if (hint == 1 && (d1 == 2 || d1 == 3)) ProfileQualityFigPage_UpdateRowStyles((CProfileQualityFigPage*)((byte*)self - 140), d2);
    }

    internal static int mqu(CProfileQualityFigPage* self, int aGiveMsg)
    {
        int u = rra((CClxComboBox*)((byte*)self + 648));
        // A selection outside 0..2, such as -1 when nothing is selected, is refused and nothing is
        // stored. Otherwise the value lands at +2066, the copy's usage type that srv reads once
        // the copy is stored.
        if (u < 0 || u > 2) return 0;
        *(short*)((byte*)self + 2066) = (short)u;
        return 1;
    }

    internal static int mqw(CProfileQualityFigPage* self, int aGiveMsg)
    {
        *(int*)((byte*)self + 2004) = rra((CClxComboBox*)((byte*)self + 1040));
        return 1;
    }

    internal static int mqy(CProfileQualityFigPage* self, int aGiveMsg)
    {
        var e = (CClxNumEdit*)((byte*)self + 1432);
        // The value is stored only when the check passes; aGiveMsg is passed through to the check.
        if (rnu(e, aGiveMsg) == 0) return 0;
        *(float*)((byte*)self + 2008) = rnw(e);
        return 1;
    }

    internal static void mrb(CProfileQualityFigPage* self, eReqIndex aIndex, int aRow)
    {
        var sh = (CClxSpreadSheet*)((byte*)self + 1704);
        // The entry is at +2068 + 16·index, so index 3 is at +2116.
        byte* e = (byte*)self + 2068 + 16 * (int)aIndex;
        ryh(sh, 1, aRow, (int)aIndex);
        ryh(sh, 2, aRow, Requirement_GetFrequency((CRequirement*)e));
        ryh(sh, 3, aRow, *(short*)(e + 2));
        // Columns 4..6 show the floats at entry +4, +8 and +12.
        for (int c = 4; c <= 6; c++) ClxSpreadSheet_SetFloatValue(sh, c, aRow, *(float*)(e + 4 * (c - 3)));
        ProfileQualityFigPage_UpdateRowStyles(self, aRow);
    }

    /// <summary>Stores a row; a frequency or dependence other than 0 or 1 is refused.</summary>
    internal static int mrd(CProfileQualityFigPage* self, int aGiveMsg, eReqIndex aIndex, int aRow)
    {
        var sh = (CClxSpreadSheet*)((byte*)self + 1704);
        int f = ryi(sh, 2, aRow), d = ryi(sh, 3, aRow);
        // The test (x & ~1) != 0 rejects every value except 0 and 1, such as 2 or -1. The message
        // shows a bad frequency ahead of a bad dependence, and nothing is stored when a row is
        // refused.
        if ((f & ~1) != 0 || (d & ~1) != 0)
        {
            if (aGiveMsg != 0)
                MessageBoxA(*(int*)((byte*)self + 32), AfxAnsi("13060 " + ((f & ~1) != 0 ? f : d)), null, 0x30);
            return 0;
        }
        byte* e = (byte*)self + 2068 + 16 * (int)aIndex;
        *(short*)e = (short)f;
        *(short*)(e + 2) = (short)d;
        // The floats go back to entry +4..+12, and unset cells are stored as 0.
        for (int c = 4; c <= 6; c++) *(float*)(e + 4 * (c - 3)) = SheetGetFloat(sh, c, aRow);
        return 1;
    }

    /// <summary>The read partner of ClxSpreadSheet_SetFloatValue: the cell's value, 0 when
    /// unset.</summary>
    internal static float SheetGetFloat(CClxSpreadSheet* sh, int col, int row) =>
        SheetStore(sh).Cells.TryGetValue((col, row), out Cell c) && c.HasValue ? (float)c.Value : 0f;

    // ---- CQualityFigures ----

    internal static void QualityFigures_Construct(CQualityFigures* self, CCalculuxDocument* doc) =>
        *(int*)((byte*)self + 672) = *(int*)ProjectGetRoadProfile(DocumentGetProject(doc));

    internal static int QualityFigures_OnInitDialog(CQualityFigures* self)
    {
        ClxDialog_OnInitDialog((CClxDialog*)self);
        var sh = (CClxSpreadSheet*)((byte*)self + 376);
        // The sheet has one row for each of the 56 requirement entries and five columns.
        ClxSpreadSheet_Create(sh, 5, 56, 1, 1, (ESSSelectionType)3, (ESSResizeType)1, (CWnd*)self);
        // Columns 1 and 2 get cell type 3, and columns 3..5 get type 2.
        for (int c = 1; c <= 5; c++) ryb(sh, c, (ESSCellType)(c < 3 ? 3 : 2));
        for (int r = 1; r <= 56; r++)
        {
            // The requirement pointer at +672 is the profile's first word. Row r reads +48 + 16·r,
            // which is entry r - 1 of the +64 table: row 1 reads +64 and row 56 reads +944.
            byte* e = (byte*)*(int*)((byte*)self + 672) + 48 + 16 * r;
            ryh(sh, 1, r, *(short*)e);
            ryh(sh, 2, r, *(short*)(e + 2));
            for (int c = 3; c <= 5; c++)
            {
                // Columns 3..5 map to the floats at entry +4..+12.
                ClxSpreadSheet_SetFloatValue(sh, c, r, *(float*)(e + 4 * (c - 2)));
                ryc(sh, c, r, (EClxStyle)1);
            }
        }
        // The columns are updated before the buttons.
        QualityFigures_UpdateColumns(self);
        QualityFigures_UpdateButtons(self);
        return 1;
    }

    /// <summary>Column 2 shows when a frequency is on, columns 3..5 when a row has both on.</summary>
    internal static void QualityFigures_UpdateColumns(CQualityFigures* self)
    {
        var sh = (CClxSpreadSheet*)((byte*)self + 376);
        int freq = 0, both = 0;
        for (int r = 1; r <= 56; r++)
        {
            // Rows whose column 1 is 0 are skipped. For example, if only row 5 has 1 in column 1
            // and 0 in column 2, column 2 shows and columns 3..5 stay hidden.
            if (ryi(sh, 1, r) == 0) continue;
            freq = 1;
            if (ryi(sh, 2, r) != 0) both = 1;
        }
        QualityFigures_ShowColumn(self, 2, freq);
        for (int c = 3; c <= 5; c++) QualityFigures_ShowColumn(self, c, both);
    }

    internal static void QualityFigures_UpdateButtons(CQualityFigures* self)
    {
        // The buttons at +208 and +292 are enabled only while the sheet reports a selection.
        int e = ClxSpreadSheet_GetSelection((CClxSpreadSheet*)((byte*)self + 376)) != 0 ? 1 : 0;
        WndEnableWindow((CWnd*)((byte*)self + 208), e);
        WndEnableWindow((CWnd*)((byte*)self + 292), e);
    }

    // ---- CSchemesEditorDlg and its sheet ----

    internal static void SchemesEditorDlg_Construct(CSchemesEditorDlg* self, CCalculuxDocument* doc)
    {
        *(int*)((byte*)self + 1236) = *(int*)((byte*)doc + 88);
        // The editor registers itself so that RoadLayer_StoreSchemesAndUpdateViews can store its
        // sheet. A later editor replaces this registration.
        openSchemesEditor = self;
    }

    internal static int SchemesEditorDlg_OnInitDialog(CSchemesEditorDlg* self)
    {
        ClxDialog_OnInitDialog((CClxDialog*)self);
        *(int*)((byte*)self + 124) = GetMenu(*(int*)((byte*)self + 32));
        var sh = (CClxSpreadSheet*)((byte*)self + 776);
        // The sheet address is captured as an int by the click callback.
        int s = (int)sh;
        SheetStore(sh).Click = (c, r) => SchemesSpreadSheet_OnCellClicked((CSchemesSpreadSheet*)s, c, r);
        // The wait cursor covers only the fill; the menu and buttons are then updated in the same
        // order as after a delete.
        SchemesEditorDlg_BeginWaitCursor(self);
        SchemesEditorDlg_Fill(self);
        SchemesEditorDlg_EndWaitCursor(self);
        SchemesEditorDlg_OnInitMenu(self);
        SchemesEditorDlg_UpdateButtonState(self);
        return 1;
    }

    /// <summary>
    /// The list's block at +0 holds one scheme pointer per index.
    /// </summary>
    private static byte* RoadScheme(byte* list, int i) => (byte*)((int*)*(int*)list)[i];

    /// <summary>Builds the sheet from the project's schemes: one column per scheme from column 4.</summary>
    internal static void SchemesEditorDlg_Fill(CSchemesEditorDlg* self)
    {
        var sheet = (CSchemesSpreadSheet*)((byte*)self + 776);
        var sh = (CClxSpreadSheet*)sheet;
        // The document is reached through +1236 and then +4. The list at +824 and the requirement
        // at +820 are the ones that RoadModel_Construct created.
        byte* project = (byte*)DocumentGetProject((CCalculuxDocument*)*(int*)(*(int*)((byte*)self + 1236) + 4));
        byte* list = (byte*)*(int*)(project + 824);
        int profile = (int)ProjectGetRoadProfile((CCalculuxProject*)project), n = *(int*)(list + 8);
        SchemesSpreadSheet_Init(sheet, (CCalculuxProject*)project, (CRoadProfile*)profile, (CRoadReq*)*(int*)(project + 820),
            (CListRoadScheme*)list, *(int*)(list + 4), self);
        SchemesSpreadSheet_LoadProfileSettings(sheet);
        // Columns 1..3 are fixed, and scheme i goes in column 4 + i, so 2 schemes give 5 columns.
        // The 68 rows reach the last row that is filled, 58 + 10.
        ClxSpreadSheet_Create(sh, 3 + n, 68, 1, 1, (ESSSelectionType)3, (ESSResizeType)1, (CWnd*)self);
        for (int i = 0; i < n; i++)
        {
            int c = 4 + i;
            var s = (CRoadScheme*)RoadScheme(list, i);
            SchemesSpreadSheet_SetupSchemeColumn(sheet, c, i);
            ClxSpreadSheet_SetChoiceValue(sh, c, 1, (int)RoadScheme_GetFieldType(s));
            RoadFloat(sh, c, 2, RoadScheme_GetValue4(s));
            RoadFloat(sh, c, 3, RoadScheme_GetValue8(s));
            sij(sh, c, 4, (ESSCellType)1);
            ryh(sh, c, 4, RoadScheme_GetValue12(s));
            RoadFloat(sh, c, 6, RoadScheme_GetQ0(s));
            ClxSpreadSheet_SetChoiceValue(sh, c, 8, (int)RoadScheme_GetInstallationType(s));
            // Rows 9..12 take the floats at scheme +32..+44; nbd reads the same cells back.
            for (int k = 0; k < 4; k++) RoadFloat(sh, c, 9 + k, *(float*)((byte*)s + 32 + 4 * k));
            // Row 13 is filled only for usage type 2; nbd reads it back under the same condition.
            if (srv(profile) == (EReqUsageType)2) ClxSpreadSheet_SetChoiceValue(sh, c, 13, (int)RoadScheme_GetReqLevelType(s));
            // Rows 58..68 hold the floats at scheme +712..+752.
            for (int k = 0; k <= 10; k++) RoadFloat(sh, c, 58 + k, *(float*)((byte*)s + 712 + 4 * k));
        }
        // For a nonzero usage type, the candidate flags are marked in column 2 for row 7 and rows
        // 9..12, using the lists inside the sheet at +352 and +376 + 12·k and the flags at +424
        // and +428 + 4·k.
        if (srv(profile) != 0)
        {
            byte* b = (byte*)sheet;
            SchemesSpreadSheet_UpdateFlagForLumTypeCandidates(sheet, 2, 7, (CListLumType*)(b + 352), (int*)(b + 424));
            for (int k = 0; k < 4; k++) SchemesSpreadSheet_UpdateFlagForFloatCandidates(sheet, 2, 9 + k, (CListFloat*)(b + 376 + 12 * k), (int*)(b + 428 + 4 * k));
            nbr(sheet, 2, 7);
            for (int r = 9; r <= 12; r++) nbr(sheet, 2, r);
        }
        else
        {
            siw(sh, 2, 1);
            siw(sh, 3, 1);
        }
    }

    private static void RoadFloat(CClxSpreadSheet* sh, int c, int r, float v)
    {
        // The cell type is set before the value.
        sij(sh, c, r, (ESSCellType)2);
        ClxSpreadSheet_SetFloatValue(sh, c, r, v);
    }

    internal static void SchemesEditorDlg_EnableButton13065(CSchemesEditorDlg* self, int aEnable) => WndEnableWindow((CWnd*)((byte*)self + 692), aEnable);

    /// <summary>Deletes the flagged schemes (SchemesEditorDlg_Update keeps at least one) and
    /// rebuilds the sheet.</summary>
    internal static void SchemesEditorDlg_OnDeleteSchemes(CSchemesEditorDlg* self)
    {
        var sh = (CClxSpreadSheet*)((byte*)self + 776);
        // The sheet is stored into the model first, so edits to the schemes that remain survive
        // the rebuild.
        SchemesSpreadSheet_StoreToModel((CSchemesSpreadSheet*)sh);
        // The project pointer is read from +296 of the sheet.
        byte* project = (byte*)*(int*)((byte*)sh + 296);
        byte* list = (byte*)*(int*)(project + 824);
        int* items = (int*)*(int*)list;
        // The columns are walked from the last one down to 4, so removing a scheme never shifts a
        // column that has not been checked yet.
        for (int col = sly(sh); col >= 4; col--)
        {
            if (ClxSpreadSheet_GetSelection(sh, col) == 0) continue;
            int i = col - 4, n = *(int*)(list + 8);
            // The scheme is freed and the later pointers move down one slot.
            delete(items[i]);
            for (int k = i; k < n - 1; k++) items[k] = items[k + 1];
            *(int*)(list + 8) = n - 1;
            // The current index drops by one when it was after the removed scheme, becomes 0 when
            // it was that scheme, and is otherwise kept; for example, current 3 with scheme 1
            // removed becomes 2.
            int cur = *(int*)(list + 4);
            *(int*)(list + 4) = cur > i ? cur - 1 : cur == i ? 0 : cur;
        }
        *(int*)(project + 828) = (int)RoadScheme(list, *(int*)(list + 4));
        // The drawing's scheme at +828 has just been re-pointed at the adjusted index, and the
        // sheet is rebuilt from the shortened list.
        SchemesEditorDlg_BeginWaitCursor(self);
        SchemesEditorDlg_Fill(self);
        SchemesEditorDlg_EndWaitCursor(self);
        SchemesEditorDlg_OnInitMenu(self);
        SchemesEditorDlg_UpdateButtonState(self);
    }

    /// <summary>Stores the open schemes editor's sheet into the model; the views redraw.</summary>
    internal static void RoadLayer_StoreSchemesAndUpdateViews(int aRoadLayer)
    {
        // Only a registered editor is stored. Its registration is cleared, so a second call only
        // redraws the views.
        if (openSchemesEditor != null)
        {
            SchemesSpreadSheet_StoreToModel((CSchemesSpreadSheet*)((byte*)openSchemesEditor + 776));
            openSchemesEditor = null;
        }
        // The document comes from +4 of the road layer.
        DocumentUpdateAllViews(*(int*)(aRoadLayer + 4), 0, 0, 0);
    }

    internal static void nbd(CSchemesSpreadSheet* self)
    {
        var sh = (CClxSpreadSheet*)self;
        // The sheet holds the project at +296, the profile at +300 and the scheme list at +308.
        byte* b = (byte*)self, list = (byte*)*(int*)(b + 308);
        bool levels = srv(*(int*)(b + 300)) == (EReqUsageType)2;
        // Column 4 + i is written back into scheme i for every column up to the one sly returns,
        // in the reverse of Fill's row layout.
        for (int col = 4; col <= sly(sh); col++)
        {
            byte* s = RoadScheme(list, col - 4);
            *(short*)s = (short)ClxSpreadSheet_GetChoiceValue(sh, col, 1);
            *(float*)(s + 4) = SheetGetFloat(sh, col, 2);
            *(float*)(s + 8) = SheetGetFloat(sh, col, 3);
            *(short*)(s + 12) = (short)ryi(sh, col, 4);
            *(float*)(s + 20) = SheetGetFloat(sh, col, 6);
            *(short*)(s + 28) = (short)ClxSpreadSheet_GetChoiceValue(sh, col, 8);
            for (int k = 0; k < 4; k++) *(float*)(s + 32 + 4 * k) = SheetGetFloat(sh, col, 9 + k);
            // The level type is read back only for usage type 2, matching Fill.
            if (levels) *(short*)(s + 48) = (short)ClxSpreadSheet_GetChoiceValue(sh, col, 13);
            // After the loop, the current scheme index from the sheet is stored in the list's +4
            // and in the project's +828.
            for (int k = 0; k <= 10; k++) *(float*)(s + 712 + 4 * k) = SheetGetFloat(sh, col, 58 + k);
        }
        *(int*)(list + 4) = SchemesSpreadSheet_GetCurrentSchemeIndex(self);
        *(int*)(*(int*)(b + 296) + 828) = (int)RoadScheme(list, SchemesSpreadSheet_GetCurrentSchemeIndex(self));
    }

    internal static void ncd(CSchemesSpreadSheet* self, int aCol, int aRow)
    {
        var sh = (CClxSpreadSheet*)self;
        // The choice value is read before the cell type changes and is restored afterwards, so the
        // cell keeps its value.
        int saved = ClxSpreadSheet_GetChoiceValue(sh, aCol, aRow);
        sij(sh, aCol, aRow, (ESSCellType)4);
        // The two choices map to the values 0 and 1.
        sxx(sh, aCol, aRow, 1699, 0);
        sxx(sh, aCol, aRow, 1700, 1);
        ClxSpreadSheet_SetChoiceValue(sh, aCol, aRow, saved);
    }

    /// <summary>A scheme header: its zero-based index, marked (font 1) for the current scheme.</summary>
    internal static void nch(CSchemesSpreadSheet* self, int aCol, int aRow, int aSchmCol)
    {
        // The header shows the scheme index, and uses font 1 when that index equals the sheet's
        // current scheme at +444.
        ryh((CClxSpreadSheet*)self, aCol, aRow, aSchmCol);
        ClxSpreadSheet_SetCellFont((CClxSpreadSheet*)self, aCol, aRow, (ESSFontStyle)(aSchmCol == *(int*)((byte*)self + 444) ? 1 : 0));
    }
}
