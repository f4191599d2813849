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

        // ---- luminaires ----

        // ---- drawing ----

    };
}
