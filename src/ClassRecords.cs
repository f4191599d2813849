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

        // ---- obstacles ----
        ObstacleDlgRecord("CObstacleHalfPillarDlg", 5148, (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObstacleHalfPillarDlg*, CDataExchange*, void>)&mik,
            (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObstacleHalfPillarDlg*, AFX_MSGMAP*>)&mil),
        ObstacleDlgRecord("CObstaclePillarDlg", 4840, (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObstaclePillarDlg*, CDataExchange*, void>)&mjl,
            (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObstaclePillarDlg*, AFX_MSGMAP*>)&mjm),
        ObstacleDlgRecord("CObstaclePolyBlockDlg", 5708, (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObstaclePolyBlockDlg*, CDataExchange*, void>)&mkl,
            (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObstaclePolyBlockDlg*, AFX_MSGMAP*>)&mkm),
        new ClassRecord { Name = "CObstaclesDlg", Kind = 1, Size = 740,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CObstaclesDlg*, CCalculuxDocument*, void>)&ObstaclesDlg_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObstaclesDlg*, CDataExchange*, void>)&mlo,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObstaclesDlg*, AFX_MSGMAP*>)&mlp,
            Kinds = new[] { 2, WinKind.Button, 4501, WinKind.Button, 4502, WinKind.Button, 4503, WinKind.Button, 4504, WinKind.Button, 4505, WinKind.Button } },
        new ClassRecord { Name = "CObtrusiveLightListDlg", Kind = 1, Size = 508,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CObtrusiveLightListDlg*, CCalculuxDocument*, void>)&ObtrusiveLightListDlg_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObtrusiveLightListDlg*, CDataExchange*, void>)&mml,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObtrusiveLightListDlg*, AFX_MSGMAP*>)&mmm,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CObtrusiveLightListDlg*, int>)&mmo,
            Kinds = new[] { 1, WinKind.Button, 15019, WinKind.Sheet } },
        new ClassRecord { Name = "CObtrusiveLightSheet", Kind = 2, Size = 512,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObtrusiveLightSheet*, AFX_MSGMAP*>)&mof,
            Pages = new[] { "CObtrusiveLightMIPage", "CObtrusiveLightMLPage", "CObtrusiveLightTIPage", "CObtrusiveLightULRPage" } },
        new ClassRecord { Name = "CObtrusiveLightMIPage", Kind = 3, Size = 988,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObtrusiveLightMIPage*, CDataExchange*, void>)&mmx,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObtrusiveLightMIPage*, AFX_MSGMAP*>)&mmy,
            Kinds = new[] { 15001, WinKind.Sheet, 15005, WinKind.Sheet } },
        new ClassRecord { Name = "CObtrusiveLightMLPage", Kind = 3, Size = 1072,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObtrusiveLightMLPage*, CDataExchange*, void>)&mnq,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObtrusiveLightMLPage*, AFX_MSGMAP*>)&mnr,
            Kinds = new[] { 15013, WinKind.Sheet, 15017, WinKind.Sheet } },
        new ClassRecord { Name = "CObtrusiveLightTIPage", Kind = 3, Size = 608,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObtrusiveLightTIPage*, CDataExchange*, void>)&mos,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObtrusiveLightTIPage*, AFX_MSGMAP*>)&mot,
            Kinds = new[] { 15007, WinKind.Sheet } },
        new ClassRecord { Name = "CObtrusiveLightULRPage", Kind = 3, Size = 440,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CObtrusiveLightULRPage*, CDataExchange*, void>)&mph,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CObtrusiveLightULRPage*, AFX_MSGMAP*>)&mpi,
            Update = (delegate*<void*, int, int, int, int, void>)(void*)(delegate*<CObtrusiveLightULRPage*, int, int, int, int, void>)&mpl,
            Kinds = new[] { 15011, WinKind.Sheet } },
        new ClassRecord { Name = "CShapeArcDlg", Kind = 1, Size = 1748,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CShapeArcDlg*, CCalculuxDocument*, void>)&ShapeArcDlg_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CShapeArcDlg*, CDataExchange*, void>)&ndr,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CShapeArcDlg*, AFX_MSGMAP*>)&nds,
            Kinds = new[] { 4193, WinKind.NumEdit, 4196, WinKind.NumEdit, 4199, WinKind.NumEdit, 4203, WinKind.NumEdit, 4207, WinKind.NumEdit, 4205, WinKind.Check } },
        new ClassRecord { Name = "CShapePointsDlg", Kind = 1, Size = 1260,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CShapePointsDlg*, CCalculuxDocument*, void>)&ShapePointsDlg_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CShapePointsDlg*, CDataExchange*, void>)&nek,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CShapePointsDlg*, AFX_MSGMAP*>)&nel,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CShapePointsDlg*, int>)&ShapePointsDlg_OnInitDialog,
            Kinds = new[] { 4226, WinKind.Check, 4229, WinKind.NumEdit, 4230, WinKind.NumEdit, 4170, WinKind.List } },
        new ClassRecord { Name = "CShapePolygonDlg", Kind = 1, Size = 1652,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CShapePolygonDlg*, CCalculuxDocument*, void>)&ShapePolygonDlg_Construct,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(void*)(delegate*<CShapePolygonDlg*, CDataExchange*, void>)&nfg,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CShapePolygonDlg*, AFX_MSGMAP*>)&nfh,
            OnInitDialog = (delegate*<void*, int>)(void*)(delegate*<CShapePolygonDlg*, int>)&ShapePolygonDlg_OnInitDialog,
            Kinds = new[] { 4219, WinKind.Check, 4232, WinKind.Check, 4172, WinKind.NumEdit, 4231, WinKind.NumEdit, 4217, WinKind.NumEdit, 4215, WinKind.List } },

        // ---- luminaires ----

        // ---- drawing ----

    };
}
