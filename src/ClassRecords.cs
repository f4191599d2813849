/// <summary>
/// The class records: for each dialog, sheet, page and view, the part of its class definition
/// that the host needs (name, size, constructor and the virtual functions it calls).
/// </summary>
internal unsafe partial class Module1
{
    internal static readonly ClassRecord[] ClassRecords =
    {
        // ---- shell ----

        // ---- room ----
        new ClassRecord { Name = "CRoomSheet", Kind = 2, Size = 512,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CRoomSheet*, AFX_MSGMAP*>)&mwv,
            Pages = new[] { "CRoomDefinitionPage", "CRoomAdvancedPage" } },
        new ClassRecord { Name = "CRoomDefinitionPage", Kind = 3, Size = 4640,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CClxPropertyPage*, CCalculuxDocument*, void>)&RoomPage_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CRoomDefinitionPage*, CDataExchange*, void>)&muz,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CRoomDefinitionPage*, AFX_MSGMAP*>)&mva,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CRoomDefinitionPage*, int>)&RoomDefinitionPage_OnInitDialog,
            OnSetActive = (delegate*<void*, int>)(void*)(delegate*<CRoomDefinitionPage*, int>)&mvl,
            OnKillActive = (delegate*<void*, int>)(void*)(delegate*<CRoomDefinitionPage*, int>)&RoomDefinitionPage_OnKillActive,
            Kinds = new[] { 4413, WinKind.NumEdit } },
        new ClassRecord { Name = "CRoomAdvancedPage", Kind = 3, Size = 2640,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CClxPropertyPage*, CCalculuxDocument*, void>)&RoomPage_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CRoomAdvancedPage*, CDataExchange*, void>)&mtg,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CRoomAdvancedPage*, AFX_MSGMAP*>)&mth,
            OnSetActive = (delegate*<void*, int>)(void*)(delegate*<CRoomAdvancedPage*, int>)&muu,
            OnKillActive = (delegate*<void*, int>)(void*)(delegate*<CRoomAdvancedPage*, int>)&mug,
            Kinds = new[] { 4449, WinKind.NumEdit, 4450, WinKind.NumEdit, 4451, WinKind.NumEdit, 4452, WinKind.NumEdit,
                4453, WinKind.NumEdit, 4454, WinKind.Radio, 4455, WinKind.Radio, 4456, WinKind.Radio, 4457, WinKind.Radio } },

        // ---- road ----
        new ClassRecord { Name = "CProfileSheet", Kind = 2, Size = 512,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CProfileSheet*, AFX_MSGMAP*>)&mrh,
            Pages = new[] { "CProfileOptPage", "CProfileQualityFigPage" } },
        new ClassRecord { Name = "CProfileOptPage", Kind = 3, Size = 2240,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CProfileOptPage*, CDataExchange*, void>)&mpq,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CProfileOptPage*, AFX_MSGMAP*>)&mpr },
        new ClassRecord { Name = "CProfileQualityFigPage", Kind = 3, Size = 2964,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CProfileQualityFigPage*, CCalculuxDocument*, void>)&ProfileQualityFigPage_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CProfileQualityFigPage*, CDataExchange*, void>)&mqk,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CProfileQualityFigPage*, AFX_MSGMAP*>)&mql,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CProfileQualityFigPage*, int>)&ProfileQualityFigPage_OnInitDialog,
            OnSetActive = (delegate*<void*, int>)(void*)(delegate*<CProfileQualityFigPage*, int>)&mqp,
            OnKillActive = (delegate*<void*, int>)(void*)(delegate*<CProfileQualityFigPage*, int>)&mqq,
            Update = (delegate*<void*, int, int, int, int, void>)(void*)(delegate*<CProfileQualityFigPage*, int, int, int, int, void>)&ProfileQualityFigPage_Update,
            Kinds = new[] { 13055, WinKind.Combo, 13070, WinKind.Combo, 13072, WinKind.NumEdit, 13060, WinKind.Sheet } },
        new ClassRecord { Name = "CQualityFigures", Kind = 1, Size = 676,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CQualityFigures*, CCalculuxDocument*, void>)&QualityFigures_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CQualityFigures*, CDataExchange*, void>)&mrr,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CQualityFigures*, AFX_MSGMAP*>)&mrs,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CQualityFigures*, int>)&QualityFigures_OnInitDialog,
            Update = (delegate*<void*, int, int, int, int, void>)(void*)(delegate*<CQualityFigures*, int, int, int, int, void>)&msa,
            Kinds = new[] { 2, WinKind.Button, 2004, WinKind.Button, 2005, WinKind.Button, 2006, WinKind.Sheet } },
        new ClassRecord { Name = "CSchemesEditorDlg", Kind = 1, Size = 1240,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CSchemesEditorDlg*, CCalculuxDocument*, void>)&SchemesEditorDlg_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CSchemesEditorDlg*, CDataExchange*, void>)&mxq,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CSchemesEditorDlg*, AFX_MSGMAP*>)&mxr,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CSchemesEditorDlg*, int>)&SchemesEditorDlg_OnInitDialog,
            Update = (delegate*<void*, int, int, int, int, void>)(void*)(delegate*<CSchemesEditorDlg*, int, int, int, int, void>)&myk,
            Kinds = new[] { 1, WinKind.Button, 2, WinKind.Button, 13065, WinKind.Button, 13068, WinKind.Sheet } },

        // ---- obstacles ----

        // ---- luminaires ----

        // ---- drawing ----

    };
}
