/// <summary>
/// Luminaire details, project luminaires, application fields, calculation presentation, cost and
/// about box: constructors, virtuals, message maps and the model helpers these classes call.
/// </summary>
internal unsafe partial class Module1
{
    private static AFX_MSGMAP* s_lumCartesianPageMap, s_lumDescriptionPageMap, s_lumDetailsSheetMap,
        s_lumDimensionsPageMap, s_lumIsoCandelaPageMap, s_lumPolarPageMap, s_lumQualityFigPageMap,
        s_projLumMap, s_replaceProjLumMap, s_applFieldDefAthleticPageMap,
        s_applFieldDefBaseballPageMap, s_applFieldDefPageMap, s_applFieldDefSheetMap,
        s_applFieldDefSoftballPageMap, s_calcPresDefGeneralPageMap, s_calcPresDefIsoValuePageMap,
        s_calcPresDefPresFormsPageMap, s_calcPresDefQualityFigPageMap, s_calcPresDefSheetMap,
        s_costCalcDlgMap, s_aboutDlgMap;

    // ---- luminaire details sheet ----

    internal static void LumDetailsSheet_Construct(CLumDetailsSheet* self, CCalculuxDocument* doc)
    {
        // The sheet takes the project's luminaire data (+864) into +512 and the luminaire type
        // (+860) into +516.
        byte* project = (byte*)DocumentGetProject(doc);
        *(int*)((byte*)self + 512) = *(int*)(project + 864);
        *(int*)((byte*)self + 516) = *(int*)(project + 860);
    }

    internal static int LumDetailsSheet_OnOK(CLumDetailsSheet* self)
    {
        // The sheet stores its edits into the luminaire type kept at +516 and reports success with
        // 1.
        CLumDetailsSheet_StoreLumType(self, (CLumType*)*(int*)((byte*)self + 516));
        return 1;
    }

    internal static void LumDimensionsPage_Construct(CLumDimensionsPage* self, CCalculuxDocument* doc) =>
        *(int*)((byte*)self + 3460) = *(int*)((byte*)DocumentGetProject(doc) + 864);

    /// <summary>Adds an entry with TEXT and DATA to the combo bound at CTL.</summary>
    internal static void AddEntry(void* ctl, sbyte* text, int data)
    {
        // The control's window handle is at +32. The first message's result is used as the item
        // index for the second, so DATA is attached to the entry that was just added.
        int hWnd = *(int*)((byte*)ctl + 32);
        SendMessageA(hWnd, 337, (uint)SendMessageA(hWnd, 323, 0, (int)text), data);
    }

    internal static int LumDimensionsPage_OnInitDialog(CLumDimensionsPage* self)
    {
        AfxUpdateData((CWnd*)self, 0);
        // Both shape combos get the entries 1, 2 and 3 with data equal to the shape number, the
        // range EnableShapeEdits accepts.
        for (int shape = 1; shape <= 3; shape++)
        {
            sbyte* digit = AfxAnsi(shape.ToString());
            AddEntry((byte*)self + 2676, digit, shape);
            AddEntry((byte*)self + 3068, digit, shape);
        }
        return 1;
    }

    internal static int LumDimensionsPage_OnSetActive(CLumDimensionsPage* self)
    {
        int r = PropertyPageOnSetActive((CPropertyPage*)self);
        // The page reloads only when the base activation returns nonzero. The shape codes are read
        // as shorts: outer at lumDat +572, lit at +556.
        if (r != 0)
        {
            CLumDat* lumDat = (CLumDat*)*(int*)((byte*)self + 3460);
            CLumDimensionsPage_LoadOuterShape(self, lumDat);
            CLumDimensionsPage_LoadLitShape(self, lumDat);
            CLumDimensionsPage_LoadAngle(self, lumDat);
            LumDimensionsPage_EnableOuterShapeEdits(self, (ELumShape)(*(short*)((byte*)lumDat + 572)));
            LumDimensionsPage_EnableLitShapeEdits(self, (ELumShape)(*(short*)((byte*)lumDat + 556)));
        }
        return r;
    }

    internal static int LumDimensionsPage_OnKillActive(CLumDimensionsPage* self)
    {
        // The checks short-circuit at the first failure. Returning 0 keeps the page active, and
        // the angle is stored only when all three pass.
        if (CLumDimensionsPage_ValidateOuterShape(self, 1) == 0 || CLumDimensionsPage_ValidateLitShape(self, 1) == 0
            || CLumDimensionsPage_ValidateAngle(self, 1) == 0)
            return 0;
        CLumDimensionsPage_StoreAngle(self, (CLumDat*)*(int*)((byte*)self + 3460));
        return 1;
    }

    /// <summary>Enables the edits a shape uses: the first for shapes 1..3, the second for 2 and 3, the third for 3.</summary>
    private static void EnableShapeEdits(byte* page, int first, int second, int third, ELumShape shape)
    {
        int s = (int)shape;
        // Example: shape 2 enables the first and second edits and disables the third. Shape 0 or
        // any code above 3 disables all three.
        WndEnableWindow((CWnd*)(page + first), s >= 1 && s <= 3 ? 1 : 0);
        WndEnableWindow((CWnd*)(page + second), s == 2 || s == 3 ? 1 : 0);
        WndEnableWindow((CWnd*)(page + third), s == 3 ? 1 : 0);
    }

    /// <summary>
    /// The outer shape edits sit at +700, +560 and +840. The lit shape edits follow at +1388, +1248
    /// and +1528.
    /// </summary>
    internal static void LumDimensionsPage_EnableOuterShapeEdits(CLumDimensionsPage* page, ELumShape shape) => EnableShapeEdits((byte*)page, 700, 560, 840, shape);

    internal static void LumDimensionsPage_EnableLitShapeEdits(CLumDimensionsPage* page, ELumShape shape) => EnableShapeEdits((byte*)page, 1388, 1248, 1528, shape);

    /// <summary>
    /// The angle is a double at lumDat +848.
    /// </summary>
    internal static void CLumDat_SetAngle(CLumDat* lumDat, double angle) => *(double*)((byte*)lumDat + 848) = angle;

    /// <summary>
    /// Links the luminaire data into the luminaire type at +140.
    /// </summary>
    internal static void CLumType_SetLumDat(CLumType* lumType, int lumDat) => *(int*)((byte*)lumType + 140) = lumDat;

    // ---- project luminaire dialogs ----

    internal static void ProjLum_Construct(CProjLum* self, CCalculuxDocument* doc)
    {
        // The dialog keeps the room (project +800) at +876 and the luminaire type (+860) at +880.
        byte* project = (byte*)DocumentGetProject(doc);
        *(int*)((byte*)self + 876) = *(int*)(project + 800);
        *(int*)((byte*)self + 880) = *(int*)(project + 860);
    }

    internal static void ProjLum_ReadBlockCounts(CProjLum* self)
    {
        *(int*)((byte*)self + 884) = WndGetDlgItemInt((CWnd*)self, 14013);
        *(int*)((byte*)self + 888) = WndGetDlgItemInt((CWnd*)self, 14014);
    }

    internal static void ProjLum_GenerateBlock(CProjLum* self)
    {
        int nw, nl;
        float rot;
        byte* p = (byte*)self;
        // The requested number comes from item 14003. GenerateBlock returns the counts along width
        // and length and a rotation.
        int n = WndGetDlgItemInt((CWnd*)self, 14003);
        // On failure nothing is stored, and the two count fields keep their earlier values.
        if (GenerateBlock((CRoom*)*(int*)(p + 876), (CLumType*)*(int*)(p + 880), n, &nw, &nl, &rot) == 0)
            return;
        *(int*)(p + 884) = nw;
        *(int*)(p + 888) = nl;
        *(float*)(p + 892) = rot;
        // The generated counts are written back into the same items that ProjLum_ReadBlockCounts
        // reads.
        WndSetDlgItemInt(self, 14013, nw, 1);
        WndSetDlgItemInt(self, 14014, nl, 1);
    }

    internal static void ome(CProjLum* self) => DialogEndDialog((CDialog*)self, 1);

    internal static void ReplaceProjLum_Construct(CReplaceProjLum* self, CCalculuxDocument* doc)
    {
        // The type sits at +632 and the data at +636, which ond pairs on OK.
        byte* project = (byte*)DocumentGetProject(doc);
        *(int*)((byte*)self + 632) = *(int*)(project + 860);
        *(int*)((byte*)self + 636) = *(int*)(project + 864);
    }

    internal static void ond(CReplaceProjLum* self)
    {
        CLumType_SetLumDat((CLumType*)*(int*)((byte*)self + 632), *(int*)((byte*)self + 636));
        DialogEndDialog((CDialog*)self, 1);
    }

    // ---- application fields and calculation presentation ----

    internal static int ApplFieldDefPage_OnInitDialog(CApplFieldDefPage* self)
    {
        AfxUpdateData((CWnd*)self, 0);
        // The table list gives a count at +0 and a pointer to its slots at +4. Each table pointer
        // serves as the entry's text and also as its data.
        CListRTable* list = Preferences_GetTableList(DocumentGetPreferences(theDocument));
        int count = *(int*)list;
        int* slots = (int*)*(int*)((byte*)list + 4);
        for (int i = 0; i < count; i++) AddEntry((byte*)self + 3804, (sbyte*)slots[i], slots[i]);
        return 1;
    }

    /// <summary>
    /// Each handler of this kind only marks its page modified.
    /// </summary>
    internal static void onq(CApplFieldDefAthleticPage* page) => CPropertyPage_SetModified((CPropertyPage*)page, 1);

    internal static void oog(CApplFieldDefBaseballPage* page) => CPropertyPage_SetModified((CPropertyPage*)page, 1);

    internal static void oox(CApplFieldDefPage* page) => CPropertyPage_SetModified((CPropertyPage*)page, 1);

    internal static void opz(CApplFieldDefSoftballPage* page) => CPropertyPage_SetModified((CPropertyPage*)page, 1);

    internal static void oqy(CCalcPresDefIsoValuePage* page) => CPropertyPage_SetModified((CPropertyPage*)page, 1);

    internal static void CalcPresDefSheet_Construct(CCalcPresDefSheet* self, CCalculuxDocument* doc) =>
        CalcPresDefSheet_SetPreferences(self, DocumentGetPreferences(doc));

    /// <summary>Copies the preferences; the copy gets its own slot block, the R-tables stay shared.</summary>
    internal static CPreferences* tjp(CPreferences* self, CPreferences* source)
    {
        // The first 96 bytes are copied, including the count at +72 and the slot pointer at +76.
        // That pointer is then replaced with a new array.
        byte* d = (byte*)self, s = (byte*)source;
        for (int i = 0; i < 96; i++) d[i] = s[i];
        int count = *(int*)(s + 72);
        int* slots = null;
        // With count 0 or less the copy gets a null slot block. With count 2 the new block is 8
        // bytes holding the same two table pointers.
        if (count > 0)
        {
            slots = (int*)@new((uint)count * 4);
            for (int i = 0; i < count; i++) slots[i] = ((int*)*(int*)(s + 76))[i];
        }
        *(int*)(d + 76) = (int)slots;
        return self;
    }

    internal static void Preferences_Destruct(CPreferences* self)
    {
        // Frees only the slot array; the tables it points to are left alone.
        if (*(int*)((byte*)self + 76) != 0) delete(*(int*)((byte*)self + 76));
    }

    /// <summary>The R-tables the start ships (no preferences file is read): C1 (Q0 0.10) and C2 (Q0 0.07).</summary>
    internal static void Preferences_InitTableList(CPreferences* prefs)
    {
        // Two 4-byte slots and two 32-byte tables. Each table keeps its name at +0 and its Q0
        // value as a float at +28.
        int* slots = (int*)@new(8);
        for (int i = 0; i < 2; i++)
        {
            byte* table = (byte*)@new(32);
            table[0] = (byte)'C';
            table[1] = (byte)('1' + i);
            *(float*)(table + 28) = i == 0 ? 0.10f : 0.07f;
            slots[i] = (int)table;
        }
        *(int*)((byte*)prefs + 76) = (int)slots;
        *(int*)((byte*)prefs + 72) = 2;
    }

    // ---- message maps ----

    internal static AFX_MSGMAP* CLumCartesianPage_MessageMap() => AfxMakeMap(ref s_lumCartesianPageMap, AfxBase);
    internal static AFX_MSGMAP* CLumDescriptionPage_MessageMap() => AfxMakeMap(ref s_lumDescriptionPageMap, AfxBase);
    internal static AFX_MSGMAP* LumDetailsSheet_MessageMap() => AfxMakeMap(ref s_lumDetailsSheetMap, AfxBase);
    internal static AFX_MSGMAP* CLumIsoCandelaPage_MessageMap() => AfxMakeMap(ref s_lumIsoCandelaPageMap, AfxBase);
    internal static AFX_MSGMAP* CLumPolarPage_MessageMap() => AfxMakeMap(ref s_lumPolarPageMap, AfxBase);
    internal static AFX_MSGMAP* LumQualityFigPage_MessageMap() => AfxMakeMap(ref s_lumQualityFigPageMap, AfxBase);
    internal static AFX_MSGMAP* ApplFieldDefSheet_MessageMap() => AfxMakeMap(ref s_applFieldDefSheetMap, AfxBase);
    internal static AFX_MSGMAP* CalcPresDefGeneralPage_MessageMap() => AfxMakeMap(ref s_calcPresDefGeneralPageMap, AfxBase);
    internal static AFX_MSGMAP* CalcPresDefPresFormsPage_MessageMap() => AfxMakeMap(ref s_calcPresDefPresFormsPageMap, AfxBase);
    internal static AFX_MSGMAP* CalcPresDefQualityFigPage_MessageMap() => AfxMakeMap(ref s_calcPresDefQualityFigPageMap, AfxBase);
    internal static AFX_MSGMAP* CalcPresDefSheet_MessageMap() => AfxMakeMap(ref s_calcPresDefSheetMap, AfxBase);
    internal static AFX_MSGMAP* CostCalcDlg_MessageMap() => AfxMakeMap(ref s_costCalcDlgMap, AfxBase);

    /// <summary>
    /// Two notification entries on controls 7007 and 7006 go to the outer and lit shape change
    /// handlers.
    /// </summary>
    internal static AFX_MSGMAP* LumDimensionsPage_MessageMap() => AfxMakeMap(ref s_lumDimensionsPageMap, AfxBase,
        On(273, 1, 7007, 7007, 1, (void*)(delegate*<CLumDimensionsPage*, void>)&CLumDimensionsPage_OnOuterShapeChange),
        On(273, 1, 7006, 7006, 1, (void*)(delegate*<CLumDimensionsPage*, void>)&CLumDimensionsPage_OnLitShapeChange));

    /// <summary>
    /// Both count edits have change handlers, 14002 has its own command and control 1 goes to
    /// ProjLum_RunIfApplicationActive.
    /// </summary>
    internal static AFX_MSGMAP* ProjLum_MessageMap() => AfxMakeMap(ref s_projLumMap, AfxBase,
        On(273, 768, 14013, 14013, 1, (void*)(delegate*<CProjLum*, void>)&ProjLum_OnFirstInputChanged),
        On(273, 768, 14014, 14014, 1, (void*)(delegate*<CProjLum*, void>)&ProjLum_OnSecondInputChanged),
        On(273, 0, 14002, 14002, 1, (void*)(delegate*<CProjLum*, void>)&ProjLum_OnCommand),
        On(273, 0, 1, 1, 1, (void*)(delegate*<CProjLum*, void>)&ProjLum_RunIfApplicationActive));

    internal static AFX_MSGMAP* ReplaceProjLum_MessageMap() => AfxMakeMap(ref s_replaceProjLumMap, AfxBase,
        On(273, 0, 1, 1, 1, (void*)(delegate*<CReplaceProjLum*, void>)&ReplaceProjLum_RunIfApplicationActive));

    /// <summary>
    /// Controls 8074..8078 each get their own change handler, and 8252 reports the table selection.
    /// </summary>
    internal static AFX_MSGMAP* ApplFieldDefPage_MessageMap() => AfxMakeMap(ref s_applFieldDefPageMap, AfxBase,
        On(273, 0, 8074, 8074, 1, (void*)(delegate*<CApplFieldDefPage*, void>)&ApplFieldDefPage_OnChange1),
        On(273, 0, 8075, 8075, 1, (void*)(delegate*<CApplFieldDefPage*, void>)&ApplFieldDefPage_OnChange2),
        On(273, 0, 8076, 8076, 1, (void*)(delegate*<CApplFieldDefPage*, void>)&ApplFieldDefPage_OnChange3),
        On(273, 0, 8077, 8077, 1, (void*)(delegate*<CApplFieldDefPage*, void>)&ApplFieldDefPage_OnChange4),
        On(273, 0, 8078, 8078, 1, (void*)(delegate*<CApplFieldDefPage*, void>)&ApplFieldDefPage_OnChange5),
        On(273, 1, 8252, 8252, 1, (void*)(delegate*<CApplFieldDefPage*, void>)&ApplFieldDefPage_OnTableSelected));

    internal static AFX_MSGMAP* ApplFieldDefAthleticPage_MessageMap() => AfxMakeMap(ref s_applFieldDefAthleticPageMap, AfxBase,
        On(273, 0, 8231, 8231, 1, (void*)(delegate*<CApplFieldDefAthleticPage*, void>)&ApplFieldDefAthleticPage_OnChange1),
        On(273, 0, 8230, 8230, 1, (void*)(delegate*<CApplFieldDefAthleticPage*, void>)&ApplFieldDefAthleticPage_OnChange2),
        On(273, 0, 8229, 8229, 1, (void*)(delegate*<CApplFieldDefAthleticPage*, void>)&ApplFieldDefAthleticPage_OnChange3));

    internal static AFX_MSGMAP* ApplFieldDefBaseballPage_MessageMap() => AfxMakeMap(ref s_applFieldDefBaseballPageMap, AfxBase,
        On(273, 0, 8208, 8208, 1, (void*)(delegate*<CApplFieldDefBaseballPage*, void>)&ApplFieldDefBaseballPage_OnChange1),
        On(273, 0, 8207, 8207, 1, (void*)(delegate*<CApplFieldDefBaseballPage*, void>)&ApplFieldDefBaseballPage_OnChange2),
        On(273, 0, 8206, 8206, 1, (void*)(delegate*<CApplFieldDefBaseballPage*, void>)&ApplFieldDefBaseballPage_OnChange3));

    internal static AFX_MSGMAP* ApplFieldDefSoftballPage_MessageMap() => AfxMakeMap(ref s_applFieldDefSoftballPageMap, AfxBase,
        On(273, 0, 8184, 8184, 1, (void*)(delegate*<CApplFieldDefSoftballPage*, void>)&ApplFieldDefSoftballPage_OnChange1),
        On(273, 0, 8183, 8183, 1, (void*)(delegate*<CApplFieldDefSoftballPage*, void>)&ApplFieldDefSoftballPage_OnChange2),
        On(273, 0, 8182, 8182, 1, (void*)(delegate*<CApplFieldDefSoftballPage*, void>)&ApplFieldDefSoftballPage_OnChange3));

    /// <summary>
    /// Three controls and one edit notification all lead to the same handler.
    /// </summary>
    internal static AFX_MSGMAP* CalcPresDefIsoValuePage_MessageMap() => AfxMakeMap(ref s_calcPresDefIsoValuePageMap, AfxBase,
        On(273, 0, 8026, 8026, 1, (void*)(delegate*<CCalcPresDefIsoValuePage*, void>)&CalcPresDefIsoValuePage_OnChange),
        On(273, 0, 8027, 8027, 1, (void*)(delegate*<CCalcPresDefIsoValuePage*, void>)&CalcPresDefIsoValuePage_OnChange),
        On(273, 0, 8028, 8028, 1, (void*)(delegate*<CCalcPresDefIsoValuePage*, void>)&CalcPresDefIsoValuePage_OnChange),
        On(273, 768, 8022, 8022, 1, (void*)(delegate*<CCalcPresDefIsoValuePage*, void>)&CalcPresDefIsoValuePage_OnChange));

    internal static AFX_MSGMAP* AboutDlgMessageMap() => AfxMakeMap(ref s_aboutDlgMap, AfxBase,
        On(32, 0, 0, 0, 3, (void*)(delegate*<CAboutDlg*, CWnd*, uint, uint, int>)&AboutDlgOnSetCursor));
}
