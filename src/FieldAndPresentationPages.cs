internal unsafe partial class Module1
{
    /// <summary>
    /// Binds each dialog item ID to a control member at a fixed byte offset inside the page. The
    /// offsets must match the page's real layout, so adding or moving a member means re-checking
    /// every offset after it. rsy gets the exchange before any control is bound.
    /// </summary>
    internal static unsafe void LumQualityFigPage_DoDataExchange(CLumQualityFigPage* page, CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        byte* p = (byte*)page;
        // DDX_Control attaches the window with the given ID to the member at that address. Entries
        // are not in offset order (7114 at 1568 comes right after 7122 at 728), so match entries
        // by ID, not by position in the list.
        DDX_Control(pDX, 7123, (CWnd*)(p + 140));
        DDX_Control(pDX, 7133, (CWnd*)(p + 224));
        DDX_Control(pDX, 7132, (CWnd*)(p + 308));
        DDX_Control(pDX, 7131, (CWnd*)(p + 392));
        DDX_Control(pDX, 7124, (CWnd*)(p + 644));
        DDX_Control(pDX, 7122, (CWnd*)(p + 728));
        DDX_Control(pDX, 7114, (CWnd*)(p + 1568));
        DDX_Control(pDX, 7115, (CWnd*)(p + 1400));
        DDX_Control(pDX, 7141, (CWnd*)(p + 1484));
        DDX_Control(pDX, 7116, (CWnd*)(p + 1316));
        DDX_Control(pDX, 7142, (CWnd*)(p + 1232));
        DDX_Control(pDX, 7118, (CWnd*)(p + 896));
        DDX_Control(pDX, 7121, (CWnd*)(p + 980));
        DDX_Control(pDX, 7120, (CWnd*)(p + 1064));
        DDX_Control(pDX, 7126, (CWnd*)(p + 1148));
        DDX_Control(pDX, 7113, (CWnd*)(p + 1652));
        DDX_Control(pDX, 7112, (CWnd*)(p + 1736));
        DDX_Control(pDX, 7111, (CWnd*)(p + 1820));
        DDX_Control(pDX, 7108, (CWnd*)(p + 2576));
        DDX_Control(pDX, 7109, (CWnd*)(p + 2492));
        DDX_Control(pDX, 7140, (CWnd*)(p + 2408));
        // Members of the Clx types are bound through khj overloads instead of DDX_Control. The six
        // statics sit 84 bytes apart, from 2324 down to 1904.
        khj((CClxPropertyPage*)page, pDX, 7110, (CClxStatic*)(p + 2324));
        khj((CClxPropertyPage*)page, pDX, 7127, (CClxStatic*)(p + 2240));
        khj((CClxPropertyPage*)page, pDX, 7130, (CClxStatic*)(p + 2156));
        khj((CClxPropertyPage*)page, pDX, 7143, (CClxStatic*)(p + 2072));
        khj((CClxPropertyPage*)page, pDX, 7129, (CClxStatic*)(p + 1988));
        khj((CClxPropertyPage*)page, pDX, 7135, (CClxStatic*)(p + 1904));
        // Number edits sit 140 bytes apart, from 2660 up to 5460. The button follows at 5600, 140
        // bytes later, and the text edit at 5684, 84 bytes after that.
        khj((CClxPropertyPage*)page, pDX, 7103, (CClxNumEdit*)(p + 2660));
        khj((CClxPropertyPage*)page, pDX, 7089, (CClxNumEdit*)(p + 2800));
        khj((CClxPropertyPage*)page, pDX, 7102, (CClxNumEdit*)(p + 2940));
        khj((CClxPropertyPage*)page, pDX, 7098, (CClxNumEdit*)(p + 3360));
        khj((CClxPropertyPage*)page, pDX, 7088, (CClxNumEdit*)(p + 3500));
        khj((CClxPropertyPage*)page, pDX, 7083, (CClxNumEdit*)(p + 3640));
        khj((CClxPropertyPage*)page, pDX, 7084, (CClxNumEdit*)(p + 3780));
        khj((CClxPropertyPage*)page, pDX, 7085, (CClxNumEdit*)(p + 3920));
        khj((CClxPropertyPage*)page, pDX, 7086, (CClxNumEdit*)(p + 4060));
        khj((CClxPropertyPage*)page, pDX, 7087, (CClxNumEdit*)(p + 4200));
        khj((CClxPropertyPage*)page, pDX, 7090, (CClxNumEdit*)(p + 4340));
        khj((CClxPropertyPage*)page, pDX, 7091, (CClxNumEdit*)(p + 4480));
        khj((CClxPropertyPage*)page, pDX, 7030, (CClxNumEdit*)(p + 4620));
        khj((CClxPropertyPage*)page, pDX, 7092, (CClxNumEdit*)(p + 4760));
        khj((CClxPropertyPage*)page, pDX, 7033, (CClxNumEdit*)(p + 4900));
        khj((CClxPropertyPage*)page, pDX, 7094, (CClxNumEdit*)(p + 5040));
        khj((CClxPropertyPage*)page, pDX, 7097, (CClxNumEdit*)(p + 5180));
        khj((CClxPropertyPage*)page, pDX, 7096, (CClxNumEdit*)(p + 5320));
        khj((CClxPropertyPage*)page, pDX, 7101, (CClxNumEdit*)(p + 5460));
        khj((CClxPropertyPage*)page, pDX, 7107, (CClxButton*)(p + 5600));
        khj((CClxPropertyPage*)page, pDX, 7099, (CClxTxtEdit*)(p + 5684));
    }

    /// <summary>
    /// The page argument is not read. Every call returns the same map from
    /// LumQualityFigPage_MessageMap, so message routing is fixed for the class rather than for each
    /// instance.
    /// </summary>
    internal static unsafe AFX_MSGMAP* LumQualityFigPage_GetMessageMap(CLumQualityFigPage* page)
    {
        return LumQualityFigPage_MessageMap();
    }

    /// <summary>
    /// Follows the same binding scheme as the property pages, but rpi takes the exchange first. All
    /// nine members step by 84 bytes from 120 to 792, although they are not bound in offset order.
    /// </summary>
    internal static unsafe void ProjLum_DoDataExchange(CProjLum* dialog, CDataExchange* pDX)
    {
        rpi((CClxDialog*)dialog, pDX);
        byte* p = (byte*)dialog;
        DDX_Control(pDX, 14002, (CWnd*)(p + 120));
        DDX_Control(pDX, 14006, (CWnd*)(p + 204));
        DDX_Control(pDX, 14005, (CWnd*)(p + 288));
        DDX_Control(pDX, 14004, (CWnd*)(p + 372));
        // ID 1 is the standard Windows IDOK. It is bound here as a plain window at offset 456,
        // alongside the dialog's own items.
        DDX_Control(pDX, 1, (CWnd*)(p + 456));
        DDX_Control(pDX, 14003, (CWnd*)(p + 540));
        DDX_Control(pDX, 14013, (CWnd*)(p + 624));
        DDX_Control(pDX, 14014, (CWnd*)(p + 708));
        DDX_Control(pDX, 14001, (CWnd*)(p + 792));
    }

    /// <summary>
    /// Returns the class-wide map; the dialog pointer plays no part in the result.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ProjLum_GetMessageMap(CProjLum* dialog)
    {
        return ProjLum_MessageMap();
    }

    internal static unsafe void ProjLum_RunIfApplicationActive(CProjLum* dialog)
    {
        // Reads the int at offset 4 of the module state returned by AfxGetModuleState and hands it
        // to qee. ome runs only when qee returns nonzero; otherwise the call has no effect.
        int application = *(int*)((byte*)AfxGetModuleState() + 4);
        if (qee(application) != 0)
        {
            ome(dialog);
        }
    }

    /// <summary>
    /// ProjLum_ReadBlockCounts runs before WndSetDlgItemInt, which then acts on control 14003,
    /// bound at offset 540 in
    /// ProjLum_DoDataExchange.
    /// </summary>
    internal static unsafe void ProjLum_OnFirstInputChanged(CProjLum* dialog)
    {
        ProjLum_ReadBlockCounts(dialog);
        WndSetDlgItemInt(dialog, 14003, 0, 1);
    }

    /// <summary>
    /// Repeats the first-input handler step for step, so both inputs leave item 14003 in the same
    /// state. A change to one handler has to be mirrored in the other to keep the two alike.
    /// </summary>
    internal static unsafe void ProjLum_OnSecondInputChanged(CProjLum* dialog)
    {
        ProjLum_ReadBlockCounts(dialog);
        // Item 14003 receives 0, with 1 as the final argument, only after ProjLum_ReadBlockCounts
        // has returned.
        WndSetDlgItemInt(dialog, 14003, 0, 1);
    }

    /// <summary>
    /// The command does nothing here except call ProjLum_GenerateBlock with the same dialog.
    /// </summary>
    internal static unsafe void ProjLum_OnCommand(CProjLum* dialog)
    {
        ProjLum_GenerateBlock(dialog);
    }

    /// <summary>
    /// Binds five items. The gaps between offsets are uneven (128 from 120 to 248, 132 from 332 to
    /// 464), so members cannot be located by a fixed stride.
    /// </summary>
    internal static unsafe void ReplaceProjLum_DoDataExchange(CReplaceProjLum* dialog, CDataExchange* pDX)
    {
        rpi((CClxDialog*)dialog, pDX);
        byte* p = (byte*)dialog;
        DDX_Control(pDX, 14007, (CWnd*)(p + 120));
        DDX_Control(pDX, 14012, (CWnd*)(p + 248));
        DDX_Control(pDX, 14009, (CWnd*)(p + 332));
        DDX_Control(pDX, 14010, (CWnd*)(p + 464));
        DDX_Control(pDX, 14011, (CWnd*)(p + 548));
    }

    internal static unsafe AFX_MSGMAP* ReplaceProjLum_GetMessageMap(CReplaceProjLum* dialog)
    {
        return ReplaceProjLum_MessageMap();
    }

    /// <summary>
    /// Uses the same gate as ProjLum_RunIfApplicationActive: the int at offset 4 of the module
    /// state goes to qee, and ond runs only on a nonzero result.
    /// </summary>
    internal static unsafe void ReplaceProjLum_RunIfApplicationActive(CReplaceProjLum* dialog)
    {
        int application = *(int*)((byte*)AfxGetModuleState() + 4);
        if (qee(application) != 0)
        {
            ond(dialog);
        }
    }

    /// <summary>
    /// rsy first, then 21 DDX_Control bindings, then a single khj binding for the static at 816.
    /// </summary>
    internal static unsafe void ApplFieldDefAthleticPage_DoDataExchange(CApplFieldDefAthleticPage* page, CDataExchange* apDX)
    {
        rsy((CClxPropertyPage*)page, apDX);
        byte* p = (byte*)page;
        // Consecutive IDs can land far apart (8225 at 144, 8226 at 1152), so neighbouring IDs do
        // not imply neighbouring members.
        DDX_Control(apDX, 8225, (CWnd*)(p + 144));
        DDX_Control(apDX, 8226, (CWnd*)(p + 1152));
        DDX_Control(apDX, 8168, (CWnd*)(p + 228));
        DDX_Control(apDX, 8169, (CWnd*)(p + 1280));
        DDX_Control(apDX, 8227, (CWnd*)(p + 312));
        DDX_Control(apDX, 8231, (CWnd*)(p + 900));
        DDX_Control(apDX, 8230, (CWnd*)(p + 984));
        DDX_Control(apDX, 8229, (CWnd*)(p + 1068));
        DDX_Control(apDX, 8233, (CWnd*)(p + 1980));
        DDX_Control(apDX, 8234, (CWnd*)(p + 2064));
        DDX_Control(apDX, 8236, (CWnd*)(p + 396));
        DDX_Control(apDX, 8235, (CWnd*)(p + 480));
        DDX_Control(apDX, 8237, (CWnd*)(p + 1420));
        DDX_Control(apDX, 8238, (CWnd*)(p + 1560));
        DDX_Control(apDX, 8240, (CWnd*)(p + 2148));
        DDX_Control(apDX, 8241, (CWnd*)(p + 2232));
        DDX_Control(apDX, 8242, (CWnd*)(p + 564));
        DDX_Control(apDX, 8243, (CWnd*)(p + 648));
        DDX_Control(apDX, 8244, (CWnd*)(p + 1700));
        DDX_Control(apDX, 8245, (CWnd*)(p + 1840));
        DDX_Control(apDX, 8246, (CWnd*)(p + 732));
        // This static at 816 sits 84 bytes after the last plain binding at 732.
        khj((CClxPropertyPage*)page, apDX, 8247, (CClxStatic*)(p + 816));
    }

    internal static unsafe AFX_MSGMAP* ApplFieldDefAthleticPage_GetMessageMap(CApplFieldDefAthleticPage* page)
    {
        return ApplFieldDefAthleticPage_MessageMap();
    }

    /// <summary>
    /// All three change handlers call onq with the page, so any of the three notifications triggers
    /// identical work. Giving one control its own reaction means replacing only that handler's
    /// call.
    /// </summary>
    internal static unsafe void ApplFieldDefAthleticPage_OnChange1(CApplFieldDefAthleticPage* page)
    {
        onq(page);
    }

    internal static unsafe void ApplFieldDefAthleticPage_OnChange2(CApplFieldDefAthleticPage* page)
    {
        onq(page);
    }

    internal static unsafe void ApplFieldDefAthleticPage_OnChange3(CApplFieldDefAthleticPage* page)
    {
        onq(page);
    }

    /// <summary>
    /// rsy first, then 21 DDX_Control bindings and four khj bindings: two number edits at 2008 and
    /// 2148, 140 bytes apart, and two statics at 900 and 984.
    /// </summary>
    internal static unsafe void ApplFieldDefBaseballPage_DoDataExchange(CApplFieldDefBaseballPage* page, CDataExchange* apDX)
    {
        rsy((CClxPropertyPage*)page, apDX);
        byte* p = (byte*)page;
        DDX_Control(apDX, 8201, (CWnd*)(p + 144));
        DDX_Control(apDX, 8202, (CWnd*)(p + 1320));
        DDX_Control(apDX, 8163, (CWnd*)(p + 228));
        DDX_Control(apDX, 8165, (CWnd*)(p + 312));
        DDX_Control(apDX, 8164, (CWnd*)(p + 1448));
        DDX_Control(apDX, 8166, (CWnd*)(p + 1588));
        DDX_Control(apDX, 8203, (CWnd*)(p + 396));
        DDX_Control(apDX, 8204, (CWnd*)(p + 480));
        DDX_Control(apDX, 8208, (CWnd*)(p + 1068));
        DDX_Control(apDX, 8207, (CWnd*)(p + 1152));
        DDX_Control(apDX, 8206, (CWnd*)(p + 1236));
        DDX_Control(apDX, 8210, (CWnd*)(p + 2288));
        DDX_Control(apDX, 8211, (CWnd*)(p + 2372));
        DDX_Control(apDX, 8213, (CWnd*)(p + 564));
        DDX_Control(apDX, 8212, (CWnd*)(p + 648));
        DDX_Control(apDX, 8214, (CWnd*)(p + 1728));
        DDX_Control(apDX, 8215, (CWnd*)(p + 1868));
        DDX_Control(apDX, 8217, (CWnd*)(p + 2456));
        DDX_Control(apDX, 8218, (CWnd*)(p + 2540));
        DDX_Control(apDX, 8219, (CWnd*)(p + 732));
        DDX_Control(apDX, 8220, (CWnd*)(p + 816));
        // The number edits land between plain bindings at 1868 and 2288, so these offsets
        // interleave with the DDX_Control list above.
        khj((CClxPropertyPage*)page, apDX, 8221, (CClxNumEdit*)(p + 2008));
        khj((CClxPropertyPage*)page, apDX, 8222, (CClxNumEdit*)(p + 2148));
        khj((CClxPropertyPage*)page, apDX, 8223, (CClxStatic*)(p + 900));
        khj((CClxPropertyPage*)page, apDX, 8224, (CClxStatic*)(p + 984));
    }

    internal static unsafe AFX_MSGMAP* ApplFieldDefBaseballPage_GetMessageMap(CApplFieldDefBaseballPage* page)
    {
        return ApplFieldDefBaseballPage_MessageMap();
    }

    /// <summary>
    /// The three baseball change handlers all forward to oog and behave identically.
    /// </summary>
    internal static unsafe void ApplFieldDefBaseballPage_OnChange1(CApplFieldDefBaseballPage* page)
    {
        oog(page);
    }

    internal static unsafe void ApplFieldDefBaseballPage_OnChange2(CApplFieldDefBaseballPage* page)
    {
        oog(page);
    }

    internal static unsafe void ApplFieldDefBaseballPage_OnChange3(CApplFieldDefBaseballPage* page)
    {
        oog(page);
    }

    /// <summary>
    /// The largest field-definition page has 21 plain bindings, then khj for three radio buttons,
    /// nine number edits, a text edit, three check boxes and a combo box. Item 8254 at 3284 and
    /// combo 8252 at 3804 are the pair that ApplFieldDefPage_OnTableSelected reads and writes.
    /// </summary>
    internal static unsafe void ApplFieldDefPage_DoDataExchange(CApplFieldDefPage* page, CDataExchange* apDX)
    {
        rsy((CClxPropertyPage*)page, apDX);
        byte* p = (byte*)page;
        DDX_Control(apDX, 8053, (CWnd*)(p + 148));
        DDX_Control(apDX, 8082, (CWnd*)(p + 232));
        DDX_Control(apDX, 8083, (CWnd*)(p + 316));
        DDX_Control(apDX, 8084, (CWnd*)(p + 400));
        DDX_Control(apDX, 8085, (CWnd*)(p + 484));
        DDX_Control(apDX, 8086, (CWnd*)(p + 568));
        DDX_Control(apDX, 8087, (CWnd*)(p + 652));
        DDX_Control(apDX, 8088, (CWnd*)(p + 736));
        DDX_Control(apDX, 8089, (CWnd*)(p + 820));
        DDX_Control(apDX, 8090, (CWnd*)(p + 904));
        DDX_Control(apDX, 8091, (CWnd*)(p + 988));
        DDX_Control(apDX, 8092, (CWnd*)(p + 1072));
        DDX_Control(apDX, 8081, (CWnd*)(p + 1156));
        DDX_Control(apDX, 8080, (CWnd*)(p + 1240));
        DDX_Control(apDX, 8079, (CWnd*)(p + 1324));
        DDX_Control(apDX, 8251, (CWnd*)(p + 1408));
        DDX_Control(apDX, 8253, (CWnd*)(p + 1492));
        DDX_Control(apDX, 8074, (CWnd*)(p + 1576));
        DDX_Control(apDX, 8077, (CWnd*)(p + 1660));
        DDX_Control(apDX, 8075, (CWnd*)(p + 1744));
        DDX_Control(apDX, 8078, (CWnd*)(p + 1828));
        // Radio buttons step by 84 bytes, and number edits by 140 from 2164 to 3284. The text edit
        // at 3424 is followed 128 bytes later by the first check box at 3552.
        khj((CClxPropertyPage*)page, apDX, 8076, (CClxRadioButton*)(p + 1912));
        khj((CClxPropertyPage*)page, apDX, 8249, (CClxRadioButton*)(p + 1996));
        khj((CClxPropertyPage*)page, apDX, 8250, (CClxRadioButton*)(p + 2080));
        khj((CClxPropertyPage*)page, apDX, 8073, (CClxNumEdit*)(p + 2164));
        khj((CClxPropertyPage*)page, apDX, 8072, (CClxNumEdit*)(p + 2304));
        khj((CClxPropertyPage*)page, apDX, 8071, (CClxNumEdit*)(p + 2444));
        khj((CClxPropertyPage*)page, apDX, 8070, (CClxNumEdit*)(p + 2584));
        khj((CClxPropertyPage*)page, apDX, 8069, (CClxNumEdit*)(p + 2724));
        khj((CClxPropertyPage*)page, apDX, 8068, (CClxNumEdit*)(p + 2864));
        khj((CClxPropertyPage*)page, apDX, 8067, (CClxNumEdit*)(p + 3004));
        khj((CClxPropertyPage*)page, apDX, 8066, (CClxNumEdit*)(p + 3144));
        khj((CClxPropertyPage*)page, apDX, 8254, (CClxNumEdit*)(p + 3284));
        khj((CClxPropertyPage*)page, apDX, 8056, (CClxTxtEdit*)(p + 3424));
        khj((CClxPropertyPage*)page, apDX, 8052, (CClxCheckBox*)(p + 3552));
        khj((CClxPropertyPage*)page, apDX, 8051, (CClxCheckBox*)(p + 3636));
        khj((CClxPropertyPage*)page, apDX, 8050, (CClxCheckBox*)(p + 3720));
        khj((CClxPropertyPage*)page, apDX, 8252, (CClxComboBox*)(p + 3804));
    }

    internal static unsafe AFX_MSGMAP* ApplFieldDefPage_GetMessageMap(CApplFieldDefPage* page)
    {
        return ApplFieldDefPage_MessageMap();
    }

    /// <summary>
    /// All five change handlers call oox with the page and do nothing else.
    /// </summary>
    internal static unsafe void ApplFieldDefPage_OnChange1(CApplFieldDefPage* page)
    {
        oox(page);
    }

    internal static unsafe void ApplFieldDefPage_OnChange2(CApplFieldDefPage* page)
    {
        oox(page);
    }

    internal static unsafe void ApplFieldDefPage_OnChange3(CApplFieldDefPage* page)
    {
        oox(page);
    }

    internal static unsafe void ApplFieldDefPage_OnChange4(CApplFieldDefPage* page)
    {
        oox(page);
    }

    internal static unsafe void ApplFieldDefPage_OnChange5(CApplFieldDefPage* page)
    {
        oox(page);
    }

    /// <summary>
    /// Asks rra for the table behind the combo box bound to item 8252. A null result leaves the
    /// number edit untouched.
    /// </summary>
    internal static unsafe void ApplFieldDefPage_OnTableSelected(CApplFieldDefPage* page)
    {
        byte* p = (byte*)page;
        CRTable* table = (CRTable*)rra((CClxComboBox*)(p + 3804));
        if (table != null)
        {
            // Copies the float at offset 28 of the table record into the number edit for item 8254
            // through rnv. For example, a table holding 2.5 there makes that edit receive 2.5.
            float value = *(float*)((byte*)table + 28);
            rnv((CClxNumEdit*)(p + 3284), value);
        }
    }

    /// <summary>
    /// Returns the address of the list embedded at offset 72 of the preferences object, not a copy.
    /// The list therefore lives as long as that object, and changes made through the pointer change
    /// the preferences themselves.
    /// </summary>
    internal static unsafe CListRTable* Preferences_GetTableList(CPreferences* preferences)
    {
        return (CListRTable*)((byte*)preferences + 72);
    }

    /// <summary>
    /// Returns the class-wide message map; the sheet pointer is not consulted.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ApplFieldDefSheet_GetMessageMap(CApplFieldDefSheet* sheet)
    {
        return ApplFieldDefSheet_MessageMap();
    }

    /// <summary>
    /// Same pattern as the other field-definition pages: rsy, 21 DDX_Control bindings, then khj for
    /// one check box, four statics and two number edits.
    /// </summary>
    internal static unsafe void ApplFieldDefSoftballPage_DoDataExchange(CApplFieldDefSoftballPage* page, CDataExchange* apDX)
    {
        rsy((CClxPropertyPage*)page, apDX);
        byte* p = (byte*)page;
        DDX_Control(apDX, 8170, (CWnd*)(p + 144));
        DDX_Control(apDX, 8171, (CWnd*)(p + 1488));
        DDX_Control(apDX, 8172, (CWnd*)(p + 228));
        DDX_Control(apDX, 8175, (CWnd*)(p + 312));
        DDX_Control(apDX, 8167, (CWnd*)(p + 396));
        DDX_Control(apDX, 8173, (CWnd*)(p + 1616));
        DDX_Control(apDX, 8177, (CWnd*)(p + 1756));
        DDX_Control(apDX, 8179, (CWnd*)(p + 1896));
        DDX_Control(apDX, 8174, (CWnd*)(p + 480));
        DDX_Control(apDX, 8178, (CWnd*)(p + 564));
        DDX_Control(apDX, 8180, (CWnd*)(p + 648));
        DDX_Control(apDX, 8184, (CWnd*)(p + 1236));
        DDX_Control(apDX, 8183, (CWnd*)(p + 1320));
        DDX_Control(apDX, 8182, (CWnd*)(p + 1404));
        DDX_Control(apDX, 8186, (CWnd*)(p + 2596));
        DDX_Control(apDX, 8187, (CWnd*)(p + 2680));
        DDX_Control(apDX, 8189, (CWnd*)(p + 732));
        DDX_Control(apDX, 8188, (CWnd*)(p + 816));
        DDX_Control(apDX, 8190, (CWnd*)(p + 2036));
        DDX_Control(apDX, 8191, (CWnd*)(p + 2176));
        DDX_Control(apDX, 8193, (CWnd*)(p + 2764));
        khj((CClxPropertyPage*)page, apDX, 8194, (CClxCheckBox*)(p + 2848));
        khj((CClxPropertyPage*)page, apDX, 8195, (CClxStatic*)(p + 900));
        khj((CClxPropertyPage*)page, apDX, 8196, (CClxStatic*)(p + 984));
        khj((CClxPropertyPage*)page, apDX, 8197, (CClxNumEdit*)(p + 2316));
        khj((CClxPropertyPage*)page, apDX, 8198, (CClxNumEdit*)(p + 2456));
        khj((CClxPropertyPage*)page, apDX, 8199, (CClxStatic*)(p + 1068));
        khj((CClxPropertyPage*)page, apDX, 8200, (CClxStatic*)(p + 1152));
    }

    internal static unsafe AFX_MSGMAP* ApplFieldDefSoftballPage_GetMessageMap(CApplFieldDefSoftballPage* page)
    {
        return ApplFieldDefSoftballPage_MessageMap();
    }

    /// <summary>
    /// All three softball change handlers forward to opz.
    /// </summary>
    internal static unsafe void ApplFieldDefSoftballPage_OnChange1(CApplFieldDefSoftballPage* page)
    {
        opz(page);
    }

    internal static unsafe void ApplFieldDefSoftballPage_OnChange2(CApplFieldDefSoftballPage* page)
    {
        opz(page);
    }

    internal static unsafe void ApplFieldDefSoftballPage_OnChange3(CApplFieldDefSoftballPage* page)
    {
        opz(page);
    }

    /// <summary>
    /// Only DDX_Control bindings follow rsy. 8015 is at 148 and 8016 at 232, then 8012 down to 8000
    /// sit at offsets rising by 84 from 316 to 1324, and 8018 comes last at 1408.
    /// </summary>
    internal static unsafe void CalcPresDefGeneralPage_DoDataExchange(CCalcPresDefGeneralPage* page, CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        byte* p = (byte*)page;
        DDX_Control(pDX, 8015, (CWnd*)(p + 148));
        DDX_Control(pDX, 8016, (CWnd*)(p + 232));
        DDX_Control(pDX, 8012, (CWnd*)(p + 316));
        DDX_Control(pDX, 8011, (CWnd*)(p + 400));
        DDX_Control(pDX, 8010, (CWnd*)(p + 484));
        DDX_Control(pDX, 8009, (CWnd*)(p + 568));
        DDX_Control(pDX, 8008, (CWnd*)(p + 652));
        DDX_Control(pDX, 8007, (CWnd*)(p + 736));
        DDX_Control(pDX, 8006, (CWnd*)(p + 820));
        DDX_Control(pDX, 8005, (CWnd*)(p + 904));
        DDX_Control(pDX, 8004, (CWnd*)(p + 988));
        DDX_Control(pDX, 8003, (CWnd*)(p + 1072));
        DDX_Control(pDX, 8002, (CWnd*)(p + 1156));
        DDX_Control(pDX, 8001, (CWnd*)(p + 1240));
        DDX_Control(pDX, 8000, (CWnd*)(p + 1324));
        DDX_Control(pDX, 8018, (CWnd*)(p + 1408));
    }

    internal static unsafe AFX_MSGMAP* CalcPresDefGeneralPage_GetMessageMap(CCalcPresDefGeneralPage* page)
    {
        return CalcPresDefGeneralPage_MessageMap();
    }

    /// <summary>
    /// The first binding is at 228. The bytes from 140 to 227 hold the page's own values filled by
    /// CalcPresDefIsoValuePage_StoreValues: floats at 140, a count at 220 and a selection at 224.
    /// </summary>
    internal static unsafe void CalcPresDefIsoValuePage_DoDataExchange(CCalcPresDefIsoValuePage* page, CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        byte* p = (byte*)page;
        DDX_Control(pDX, 8031, (CWnd*)(p + 228));
        DDX_Control(pDX, 8026, (CWnd*)(p + 312));
        DDX_Control(pDX, 8028, (CWnd*)(p + 396));
        DDX_Control(pDX, 8027, (CWnd*)(p + 480));
        DDX_Control(pDX, 8030, (CWnd*)(p + 564));
        DDX_Control(pDX, 8022, (CWnd*)(p + 648));
        // The gap from 648 to 788 is 140 bytes, the number-edit spacing seen on other pages. Item
        // 8022 at 648 is the edit that StoreValues checks.
        DDX_Control(pDX, 8024, (CWnd*)(p + 788));
        DDX_Control(pDX, 8025, (CWnd*)(p + 872));
        DDX_Control(pDX, 8023, (CWnd*)(p + 956));
        DDX_Control(pDX, 8021, (CWnd*)(p + 1040));
    }

    internal static unsafe AFX_MSGMAP* CalcPresDefIsoValuePage_GetMessageMap(CCalcPresDefIsoValuePage* page)
    {
        return CalcPresDefIsoValuePage_MessageMap();
    }

    /// <summary>
    /// Returns 0 as soon as rnu, called with 1, reports 0 for the number edit of item 8022; in that
    /// case count, values and selection are all left unchanged. Otherwise it fills all three fields
    /// and returns 1.
    /// </summary>
    internal static unsafe int CalcPresDefIsoValuePage_StoreValues(CCalcPresDefIsoValuePage* page)
    {
        byte* p = (byte*)page;
        if (rnu((CClxNumEdit*)(p + 648), 1) == 0)
        {
            return 0;
        }

        // The list box for item 8021 supplies both the count and the values.
        CClxListBox* valuesList = (CClxListBox*)(p + 1040);
        // The count is written first and then bounds the loop, so an empty list stores 0 and
        // writes no floats.
        int* valueCount = (int*)(p + 220);
        *valueCount = ClxListBox_GetCount(valuesList);

        // Floats are copied in list order, item i to values[i], with no sorting or filtering.
        float* values = (float*)(p + 140);
        for (int index = 0; index < *valueCount; index++)
        {
            values[index] = ClxListBox_GetItemFloat(valuesList, index);
        }

        // The first checked radio decides. Item 8026 gives 3; otherwise item 8028 gives 5; if
        // neither is checked the fallback is 8. After a successful call the selection is therefore
        // always 3, 5 or 8.
        short* selection = (short*)(p + 224);
        if (ClxRadioButton_GetCheck((CClxRadioButton*)(p + 312)) != 0)
        {
            *selection = 3;
        }
        else if (ClxRadioButton_GetCheck((CClxRadioButton*)(p + 396)) != 0)
        {
            *selection = 5;
        }
        else
        {
            *selection = 8;
        }
        return 1;
    }

    /// <summary>
    /// Forwards to oqy with the page.
    /// </summary>
    internal static unsafe void CalcPresDefIsoValuePage_OnChange(CCalcPresDefIsoValuePage* page)
    {
        oqy(page);
    }

    /// <summary>
    /// Five check boxes are bound at 160, 244, 328, 412 and 496, which are 84 bytes apart, though
    /// not bound in that order.
    /// </summary>
    internal static unsafe void CalcPresDefPresFormsPage_DoDataExchange(CCalcPresDefPresFormsPage* page, CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        byte* p = (byte*)page;
        DDX_Control(pDX, 8118, (CWnd*)(p + 160));
        DDX_Control(pDX, 8115, (CWnd*)(p + 412));
        DDX_Control(pDX, 8116, (CWnd*)(p + 328));
        DDX_Control(pDX, 8114, (CWnd*)(p + 496));
        DDX_Control(pDX, 8117, (CWnd*)(p + 244));
    }

    internal static unsafe AFX_MSGMAP* CalcPresDefPresFormsPage_GetMessageMap(CCalcPresDefPresFormsPage* page)
    {
        return CalcPresDefPresFormsPage_MessageMap();
    }

    /// <summary>
    /// Stores each check box state from ryr in an int field from 140 to 156, by offset: box at 160
    /// (8118) to 140, 244 (8117) to 144, 328 (8116) to 148, 412 (8115) to 152, 496 (8114) to 156.
    /// Always returns 1.
    /// </summary>
    internal static unsafe int CalcPresDefPresFormsPage_StoreValues(CCalcPresDefPresFormsPage* page)
    {
        byte* p = (byte*)page;
        *(int*)(p + 140) = ryr((CClxCheckBox*)(p + 160));
        *(int*)(p + 152) = ryr((CClxCheckBox*)(p + 412));
        *(int*)(p + 148) = ryr((CClxCheckBox*)(p + 328));
        *(int*)(p + 156) = ryr((CClxCheckBox*)(p + 496));
        *(int*)(p + 144) = ryr((CClxCheckBox*)(p + 244));
        return 1;
    }

    /// <summary>
    /// Eight check boxes occupy offsets 172 through 760, 84 bytes apart; the 32 bytes from 140 to
    /// 171 before them are filled by StoreValues.
    /// </summary>
    internal static unsafe void CalcPresDefQualityFigPage_DoDataExchange(CCalcPresDefQualityFigPage* page, CDataExchange* apDX)
    {
        rsy((CClxPropertyPage*)page, apDX);
        byte* p = (byte*)page;
        DDX_Control(apDX, 8119, (CWnd*)(p + 172));
        DDX_Control(apDX, 8122, (CWnd*)(p + 256));
        DDX_Control(apDX, 8121, (CWnd*)(p + 340));
        DDX_Control(apDX, 8124, (CWnd*)(p + 424));
        DDX_Control(apDX, 8123, (CWnd*)(p + 508));
        DDX_Control(apDX, 8248, (CWnd*)(p + 592));
        DDX_Control(apDX, 8125, (CWnd*)(p + 676));
        DDX_Control(apDX, 8120, (CWnd*)(p + 760));
    }

    internal static unsafe AFX_MSGMAP* CalcPresDefQualityFigPage_GetMessageMap(CCalcPresDefQualityFigPage* page)
    {
        return CalcPresDefQualityFigPage_MessageMap();
    }

    /// <summary>
    /// Copies each check box through ryr into eight int fields from 140 to 168. The box at offset
    /// 172+84k feeds field 140+4k; for example, k=4 gives box 508 (item 8123) feeding field 156.
    /// Always returns 1.
    /// </summary>
    internal static unsafe int CalcPresDefQualityFigPage_StoreValues(CCalcPresDefQualityFigPage* page)
    {
        byte* p = (byte*)page;
        *(int*)(p + 140) = ryr((CClxCheckBox*)(p + 172));
        *(int*)(p + 144) = ryr((CClxCheckBox*)(p + 256));
        *(int*)(p + 148) = ryr((CClxCheckBox*)(p + 340));
        *(int*)(p + 156) = ryr((CClxCheckBox*)(p + 508));
        *(int*)(p + 152) = ryr((CClxCheckBox*)(p + 424));
        *(int*)(p + 160) = ryr((CClxCheckBox*)(p + 592));
        *(int*)(p + 164) = ryr((CClxCheckBox*)(p + 676));
        *(int*)(p + 168) = ryr((CClxCheckBox*)(p + 760));
        return 1;
    }

    internal static unsafe AFX_MSGMAP* CalcPresDefSheet_GetMessageMap(CCalcPresDefSheet* sheet)
    {
        return CalcPresDefSheet_MessageMap();
    }

    /// <summary>
    /// The sheet owns one preferences copy and keeps its pointer in the int at offset 532. Because
    /// the slot is read and written as 32 bits, the pointer round-trips only where pointers are 32
    /// bits wide.
    /// </summary>
    internal static unsafe void CalcPresDefSheet_SetPreferences(CCalcPresDefSheet* sheet, CPreferences* source)
    {
        int* preferencesSlot = (int*)((byte*)sheet + 532);
        // Any copy already held is destroyed and freed first, so a pointer obtained earlier from
        // CalcPresDefSheet_GetPreferences is invalid after this call.
        CPreferences* previous = (CPreferences*)*preferencesSlot;
        if (previous != null)
        {
            Preferences_Destruct(previous);
            delete((void*)previous);
        }

        // Allocates a 96-byte block, and tjp builds the copy from source inside it. If @new
        // returns null, tjp is skipped and the slot ends up holding null.
        CPreferences* memory = (CPreferences*)@new(96u);
        CPreferences* created = null;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                created = tjp(memory, source);
            }
            // The flag is set only if tjp returned normally. If tjp throws, the flag stays false,
            // the finally block frees the raw block, and the exception continues to the caller.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }
        *preferencesSlot = (int)created;
    }

    /// <summary>
    /// Returns the stored pointer as is, without copying, and the sheet keeps ownership. The result
    /// is null after a SetPreferences call whose allocation returned null.
    /// </summary>
    internal static unsafe CPreferences* CalcPresDefSheet_GetPreferences(CCalcPresDefSheet* sheet)
    {
        return (CPreferences*)*(int*)((byte*)sheet + 532);
    }

    /// <summary>
    /// Reinterprets the parameters object as a byte pointer at the same address. Nothing is copied,
    /// so writes through the result change the parameters directly.
    /// </summary>
    internal static unsafe sbyte* CostParams_AsBytes(CCostParams* parameters)
    {
        return (sbyte*)parameters;
    }

    /// <summary>
    /// rpi takes the exchange first, followed by 21 plain bindings and 12 kbi bindings for statics,
    /// text edits, two buttons and two spreadsheets.
    /// </summary>
    internal static unsafe void CostCalcDlg_DoDataExchange(CCostCalcDlg* dialog, CDataExchange* pDX)
    {
        rpi((CClxDialog*)dialog, pDX);
        byte* p = (byte*)dialog;
        DDX_Control(pDX, 3029, (CWnd*)(p + 124));
        DDX_Control(pDX, 3019, (CWnd*)(p + 208));
        DDX_Control(pDX, 3005, (CWnd*)(p + 292));
        DDX_Control(pDX, 3016, (CWnd*)(p + 432));
        DDX_Control(pDX, 3000, (CWnd*)(p + 516));
        DDX_Control(pDX, 3035, (CWnd*)(p + 656));
        DDX_Control(pDX, 3027, (CWnd*)(p + 740));
        DDX_Control(pDX, 3003, (CWnd*)(p + 824));
        DDX_Control(pDX, 3032, (CWnd*)(p + 964));
        DDX_Control(pDX, 3018, (CWnd*)(p + 1048));
        DDX_Control(pDX, 3001, (CWnd*)(p + 1132));
        DDX_Control(pDX, 3026, (CWnd*)(p + 1260));
        DDX_Control(pDX, 3020, (CWnd*)(p + 1344));
        DDX_Control(pDX, 3002, (CWnd*)(p + 1428));
        DDX_Control(pDX, 3028, (CWnd*)(p + 1556));
        DDX_Control(pDX, 3021, (CWnd*)(p + 1640));
        DDX_Control(pDX, 3004, (CWnd*)(p + 1724));
        DDX_Control(pDX, 3030, (CWnd*)(p + 1852));
        DDX_Control(pDX, 3022, (CWnd*)(p + 1936));
        DDX_Control(pDX, 3006, (CWnd*)(p + 2020));
        DDX_Control(pDX, 3031, (CWnd*)(p + 2148));
        // A text edit is followed by the next member 128 bytes later (2316 to 2444), while statics
        // are 84 bytes apart.
        kbi((CClxDialog*)dialog, pDX, 3023, (CClxStatic*)(p + 2232));
        kbi((CClxDialog*)dialog, pDX, 3007, (CClxTxtEdit*)(p + 2316));
        kbi((CClxDialog*)dialog, pDX, 3033, (CClxStatic*)(p + 2444));
        kbi((CClxDialog*)dialog, pDX, 3024, (CClxStatic*)(p + 2528));
        kbi((CClxDialog*)dialog, pDX, 3008, (CClxTxtEdit*)(p + 2612));
        kbi((CClxDialog*)dialog, pDX, 3034, (CClxStatic*)(p + 2740));
        kbi((CClxDialog*)dialog, pDX, 3025, (CClxStatic*)(p + 2824));
        kbi((CClxDialog*)dialog, pDX, 3009, (CClxTxtEdit*)(p + 2908));
        // IDs 1 and 2 are the standard Windows IDOK and IDCANCEL, bound here as Clx buttons at
        // 3036 and 3120.
        kbi((CClxDialog*)dialog, pDX, 1, (CClxButton*)(p + 3036));
        kbi((CClxDialog*)dialog, pDX, 2, (CClxButton*)(p + 3120));
        // The first spreadsheet spans 296 bytes, from 3208 to 3504, so the second one's offset
        // depends on that span.
        kbi((CClxDialog*)dialog, pDX, 3014, (CClxSpreadSheet*)(p + 3208));
        kbi((CClxDialog*)dialog, pDX, 3015, (CClxSpreadSheet*)(p + 3504));
    }

    /// <summary>
    /// Returns the class-wide map; the dialog pointer does not affect the result.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CostCalcDlg_GetMessageMap(CCostCalcDlg* dialog)
    {
        return CostCalcDlg_MessageMap();
    }
}
