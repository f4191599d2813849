/*
 * Handles edits on a room definition page, a road schemes editor dialog with its spreadsheet, and
 * three shape dialogs for arcs, points and polygons, and reads road scheme and shape fields at
 * fixed byte offsets. Edit handlers first check a numeric edit control with rnu and push its value
 * on only if the check passes. The schemes spreadsheet holds five optimise flags and five
 * candidate lists. SchemesSpreadSheet_LoadProfileSettings copies them from the road profile stored
 * by SchemesSpreadSheet_Init, and nbt writes them back. Scheme columns start at column 4, and the
 * current scheme index lives at offset 444. The shape dialogs forward edits to their parent page
 * only after SetParentPage has stored a non-zero pointer.
 */
using System;

internal unsafe partial class Module1 {
    /// <summary>
    /// Checks the numeric edit at offset 2596 with rnu, passing aGiveMsg on. If the check fails, it
    /// returns 0 and stores nothing. Otherwise it passes the value from rnw to sws, together with
    /// the int at offset 140, and returns 1. The kill-focus handler below calls it with aGiveMsg 0.
    /// </summary>
    internal static unsafe int mwa(CRoomDefinitionPage* self, int aGiveMsg) {
        CRoomDefinitionPage* edit = (CRoomDefinitionPage*)((nint)self + 2596);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        sws(*(int*)((nint)self + 140), rnw((CClxNumEdit*)edit));
        return 1;
    }
    /// <summary>
    /// Clears the monitor control at offset 176, then invalidates the window whose handle is at
    /// offset 208. The null rectangle marks the whole client area and 1 asks for the background to
    /// be erased. UpdateWindow then repaints at once instead of waiting for a later WM_PAINT.
    /// </summary>
    internal static unsafe void RoomDefinitionPage_RefreshMonitor(CRoomDefinitionPage* self) {
        ClxMonitor_Clear((CClxMonitor*)((nint)self + 176));
        InvalidateRect(*(int*)((nint)self + 208), (tagRECT*)null, 1);
        UpdateWindow(*(int*)((nint)self + 208));
    }
    internal static unsafe void RoomDefinitionPage_OnClickedToggle(CRoomDefinitionPage* self) {
        // Flips the state at offset 576: 0 becomes 1, and any non-zero value becomes 0.
        int newState = *(int*)((nint)self + 576) == 0 ? 1 : 0;
        RoomDefinitionPage_SetToggleState(self, newState);
    }
    /// <summary>
    /// Every kill-focus handler down to OnKillFocusValue48 passes 0 as the second argument, just as
    /// OnKillFocusValue48 passes 0 as mwa's aGiveMsg.
    /// </summary>
    internal static unsafe void RoomDefinitionPage_OnKillFocusValue44(CRoomDefinitionPage* self) {
        RoomDefinitionPage_StoreValue44(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusValue40(CRoomDefinitionPage* self) {
        RoomDefinitionPage_StoreValue40(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWorkPlaneHeight(CRoomDefinitionPage* self) {
        RoomDefinitionPage_StoreWorkPlaneHeight(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusHeight(CRoomDefinitionPage* self) {
        RoomDefinitionPage_StoreHeight(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusLength(CRoomDefinitionPage* self) {
        mvs(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWidth(CRoomDefinitionPage* self) {
        mvt(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWall1(CRoomDefinitionPage* self) {
        mvu(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWall0(CRoomDefinitionPage* self) {
        mvz(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWall4(CRoomDefinitionPage* self) {
        mvx(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWall2(CRoomDefinitionPage* self) {
        mvv(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusWall3(CRoomDefinitionPage* self) {
        mvw(self, 0);
    }
    internal static unsafe void RoomDefinitionPage_OnKillFocusValue48(CRoomDefinitionPage* self) {
        mwa(self, 0);
    }
    internal static unsafe AFX_MSGMAP* RoomSheet_GetMessageMap(CRoomSheet* self) {
        return RoomSheet_MessageMap();
    }
    /// <summary>
    /// In MFC, CRect derives from the Win32 RECT structure, so the cast hands SetRect the same four
    /// coordinates.
    /// </summary>
    internal static unsafe void CRect_SetRect(CRect* self, int x1, int y1, int x2, int y2) {
        SetRect((tagRECT*)self, x1, y1, x2, y2);
    }
    /// <summary>
    /// Moves both corners by (x, y). For example, a rectangle (0,0)-(10,10) offset by (5,-2)
    /// becomes (5,-2)-(15,8).
    /// </summary>
    internal static unsafe void CRect_OffsetRect(CRect* self, int x, int y) {
        OffsetRect((tagRECT*)self, x, y);
    }
    /// <summary>
    /// Pairs with SchemesEditorDlg_EndWaitCursor, which calls the matching CCmdTarget routine.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_BeginWaitCursor(CSchemesEditorDlg* self) {
        CmdTargetBeginWaitCursor((CCmdTarget*)self);
    }
    internal static unsafe void SchemesEditorDlg_EndWaitCursor(CSchemesEditorDlg* self) {
        CmdTargetEndWaitCursor((CCmdTarget*)self);
    }
    /// <summary>
    /// Runs the base exchange through rpi first, then binds six controls by dialog ID to member
    /// objects. IDs 1 and 2 are the standard IDOK and IDCANCEL buttons. The control bound at offset
    /// 776 is the schemes spreadsheet that OnInitMenu and UpdateButtonState query.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_DoDataExchange(CSchemesEditorDlg* self, CDataExchange* pDX) {
        rpi((CClxDialog*)self, (CDataExchange*)pDX);
        DDX_Control((CDataExchange*)pDX, 13067, (CWnd*)((nint)self + 132));
        DDX_Control((CDataExchange*)pDX, 13066, (CWnd*)((nint)self + 328));
        DDX_Control((CDataExchange*)pDX, 1, (CWnd*)((nint)self + 524));
        DDX_Control((CDataExchange*)pDX, 2, (CWnd*)((nint)self + 608));
        DDX_Control((CDataExchange*)pDX, 13065, (CWnd*)((nint)self + 692));
        DDX_Control((CDataExchange*)pDX, 13068, (CWnd*)((nint)self + 776));
    }
    internal static unsafe AFX_MSGMAP* SchemesEditorDlg_GetMessageMap(CSchemesEditorDlg* self) {
        return SchemesEditorDlg_MessageMap();
    }
    internal static unsafe void SchemesEditorDlg_OnCancel(CSchemesEditorDlg* self) {
        // RoadLayer_StoreSchemesAndUpdateViews runs before DialogEndDialog ends the dialog.
        RoadLayer_StoreSchemesAndUpdateViews(*(int*)((nint)self + 1236));
        // End code 2 is IDCANCEL, the value the modal loop returns to its caller.
        DialogEndDialog((CDialog*)self, 2);
    }
    /// <summary>
    /// Empty body. In the code shown, only SchemesEditorDlg_OnCancel calls DialogEndDialog.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_OnOK(CSchemesEditorDlg* self) {
    }
    internal static unsafe void SchemesEditorDlg_OnClose(CSchemesEditorDlg* self) {
    }
    /// <summary>
    /// In Win32, hit-test value 2 is HTCAPTION. A press on the caption therefore skips WndDefault.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_OnNcLButtonDown(CSchemesEditorDlg* self, uint aHitTest, CPoint aPoint) {
        if (aHitTest != 2u) {
            WndDefault((CWnd*)self);
        }
    }
    /// <summary>
    /// nba counts the flagged scheme columns and nbi counts all scheme columns. sly is the last
    /// column index, so the sheet has sly + 1 columns in all. The menu handle is read from offset
    /// 124. In EnableMenuItem, flag 1 is MF_GRAYED and flag 0 is MF_ENABLED.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_OnInitMenu(CSchemesEditorDlg* self) {
        int selectedCount = nba((CSchemesSpreadSheet*)((nint)self + 776));
        int schemeCount = nbi((CSchemesSpreadSheet*)((nint)self + 776));
        // Grays item 27608 once the column count sly + 1 reaches 500. For example, with sly 499
        // there are 500 columns and the item is grayed; with sly 498 it stays enabled.
        if (sly((CClxSpreadSheet*)((nint)self + 776)) + 1 >= 500) {
            EnableMenuItem(*(int*)((nint)self + 124), 27608u, 1u);
        } else {
            EnableMenuItem(*(int*)((nint)self + 124), 27608u, 0u);
        }
        // Enables item 27610 only if at least one column is flagged and adding that many columns
        // stays below 500. For example, sly 495 with 4 flagged gives 499, so the item is enabled;
        // with 5 flagged it gives 500, so the item is grayed.
        if (selectedCount >= 1
            && sly((CClxSpreadSheet*)((nint)self + 776)) + selectedCount < 500) {
            EnableMenuItem(*(int*)((nint)self + 124), 27610u, 0u);
        } else {
            EnableMenuItem(*(int*)((nint)self + 124), 27610u, 1u);
        }
        // Enables item 27609 only when some columns are flagged, but not all of them, and more
        // than one scheme exists. For example, with 3 schemes and 3 flagged it is grayed; with 3
        // schemes and 2 flagged it is enabled.
        if (selectedCount != 0 && schemeCount != selectedCount && schemeCount != 1) {
            EnableMenuItem(*(int*)((nint)self + 124), 27609u, 0u);
        } else {
            EnableMenuItem(*(int*)((nint)self + 124), 27609u, 1u);
        }
    }
    /// <summary>
    /// Enables button 13065 only when the selection query returns 1 and the first selected column
    /// is 4 or higher, that is, a scheme column and not one of the label columns 0 to 3.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_UpdateButtonState(CSchemesEditorDlg* self) {
        int enable;
        CSchemesEditorDlg* sheet = (CSchemesEditorDlg*)((nint)self + 776);
        if (ClxSpreadSheet_GetSelection((CClxSpreadSheet*)sheet) == 1 && ClxSpreadSheet_GetFirstSelectedCol((CClxSpreadSheet*)sheet) >= 4) {
            enable = 1;
        } else {
            enable = 0;
        }
        SchemesEditorDlg_EnableButton13065(self, enable);
    }
    /// <summary>
    /// self points 120 bytes into the dialog. self - 120 gets back the dialog, and self + 656 is
    /// the spreadsheet at dialog offset 776. Hint 4 refreshes the button state. Hint 6 with aData1
    /// 46 may delete schemes. Every other combination does nothing.
    /// </summary>
    internal static unsafe void SchemesEditorDlg_Update(CSchemesEditorDlg* self, int aControlId, int aHint, int aData1, int aData2) {
        if (aHint != 4) {
            if (aHint == 6) {
                if (aData1 == 46) {
                    CSchemesEditorDlg* sheet = (CSchemesEditorDlg*)((nint)self + 656);
                    // SchemesEditorDlg_OnDeleteSchemes runs only while fewer columns are flagged
                    // than there are schemes, so at
                    // least one scheme column stays unflagged.
                    if (nba((CSchemesSpreadSheet*)sheet) < nbi((CSchemesSpreadSheet*)sheet)) {
                        SchemesEditorDlg_OnDeleteSchemes((CSchemesEditorDlg*)((nint)self - 120));
                    }
                }
            }
        } else {
            SchemesEditorDlg_UpdateButtonState((CSchemesEditorDlg*)((nint)self - 120));
        }
    }
    /// <summary>
    /// Reads a 16-bit value at byte offset 910 of the luminaire data.
    /// </summary>
    internal static unsafe short CLumDat_GetValue910(CLumDat* self) {
        return *(short*)((nint)self + 910);
    }
    /// <summary>
    /// Each RoadScheme getter reads a fixed byte offset. Enum fields are stored as 16-bit shorts
    /// and widened by the cast. The pointer fields at 16 and 24 are stored as 32-bit ints.
    /// </summary>
    internal static unsafe EFieldType RoadScheme_GetFieldType(CRoadScheme* self) {
        return (EFieldType)(*(short*)self);
    }
    internal static unsafe float RoadScheme_GetValue4(CRoadScheme* self) {
        return *(float*)((nint)self + 4);
    }
    internal static unsafe float RoadScheme_GetValue8(CRoadScheme* self) {
        return *(float*)((nint)self + 8);
    }
    internal static unsafe short RoadScheme_GetValue12(CRoadScheme* self) {
        return *(short*)((nint)self + 12);
    }
    /// <summary>
    /// Returns the stored table pointer itself, so the caller shares the table with the scheme.
    /// </summary>
    internal static unsafe CRTable* RoadScheme_GetRTable(CRoadScheme* self) {
        return (CRTable*)(*(int*)((nint)self + 16));
    }
    internal static unsafe float RoadScheme_GetQ0(CRoadScheme* self) {
        return *(float*)((nint)self + 20);
    }
    /// <summary>
    /// Like the table getter, returns the stored pointer and not a copy of the luminaire type.
    /// </summary>
    internal static unsafe CLumType* RoadScheme_GetLumType(CRoadScheme* self) {
        return (CLumType*)(*(int*)((nint)self + 24));
    }
    internal static unsafe ERoadInstType RoadScheme_GetInstallationType(CRoadScheme* self) {
        return (ERoadInstType)(*(short*)((nint)self + 28));
    }
    internal static unsafe float RoadScheme_GetValue32(CRoadScheme* self) {
        return *(float*)((nint)self + 32);
    }
    internal static unsafe float RoadScheme_GetValue36(CRoadScheme* self) {
        return *(float*)((nint)self + 36);
    }
    internal static unsafe float RoadScheme_GetValue40(CRoadScheme* self) {
        return *(float*)((nint)self + 40);
    }
    internal static unsafe float RoadScheme_GetValue44(CRoadScheme* self) {
        return *(float*)((nint)self + 44);
    }
    internal static unsafe eReqLevelType RoadScheme_GetReqLevelType(CRoadScheme* self) {
        return (eReqLevelType)(*(short*)((nint)self + 48));
    }
    internal static unsafe float RoadScheme_GetValue712(CRoadScheme* self) {
        return *(float*)((nint)self + 712);
    }
    internal static unsafe float RoadScheme_GetValue716(CRoadScheme* self) {
        return *(float*)((nint)self + 716);
    }
    internal static unsafe float RoadScheme_GetValue720(CRoadScheme* self) {
        return *(float*)((nint)self + 720);
    }
    /// <summary>
    /// Hours per year are stored as a float at offset 724, inside the run of float fields from 712
    /// to 752.
    /// </summary>
    internal static unsafe float RoadScheme_GetHoursPerYear(CRoadScheme* self) {
        return *(float*)((nint)self + 724);
    }
    internal static unsafe float RoadScheme_GetValue728(CRoadScheme* self) {
        return *(float*)((nint)self + 728);
    }
    internal static unsafe float RoadScheme_GetValue732(CRoadScheme* self) {
        return *(float*)((nint)self + 732);
    }
    internal static unsafe float RoadScheme_GetValue736(CRoadScheme* self) {
        return *(float*)((nint)self + 736);
    }
    internal static unsafe float RoadScheme_GetValue740(CRoadScheme* self) {
        return *(float*)((nint)self + 740);
    }
    internal static unsafe float RoadScheme_GetValue744(CRoadScheme* self) {
        return *(float*)((nint)self + 744);
    }
    internal static unsafe float RoadScheme_GetValue748(CRoadScheme* self) {
        return *(float*)((nint)self + 748);
    }
    internal static unsafe float RoadScheme_GetValue752(CRoadScheme* self) {
        return *(float*)((nint)self + 752);
    }
    /// <summary>
    /// Empties the luminaire type list through ListLumTypeBase_RemoveAll.
    /// </summary>
    internal static unsafe void ListLumTypeRelease(CListLumType* self) {
        ListLumTypeBase_RemoveAll((cv*)self);
    }
    /// <summary>
    /// Stores every pointer in a 4-byte slot and sets the current scheme index at 444, which
    /// SchemesSpreadSheet_GetCurrentSchemeIndex
    /// and naw also use.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_Init(CSchemesSpreadSheet* self, CCalculuxProject* apProject, CRoadProfile* apRoadProfile, CRoadReq* apRoadReq, CListRoadScheme* apListRoadScheme, int aCurrentSchemeIndex, CSchemesEditorDlg* apSchemesEditorDialog) {
        *(int*)((nint)self + 296) = (int)apProject;
        *(int*)((nint)self + 300) = (int)apRoadProfile;
        *(int*)((nint)self + 304) = (int)apRoadReq;
        *(int*)((nint)self + 308) = (int)apListRoadScheme;
        *(int*)((nint)self + 312) = (int)apSchemesEditorDialog;
        *(int*)((nint)self + 444) = aCurrentSchemeIndex;
    }
    internal static unsafe int SchemesSpreadSheet_GetCurrentSchemeIndex(CSchemesSpreadSheet* self) {
        return *(int*)((nint)self + 444);
    }
    /// <summary>
    /// Sets the current scheme index without rewriting any header cells.
    /// SchemesSpreadSheet_OnCellClicked, by contrast, also refreshes row 0 of every scheme column
    /// after changing it.
    /// </summary>
    internal static unsafe void naw(CSchemesSpreadSheet* self, int aIndex) {
        *(int*)((nint)self + 444) = aIndex;
    }
    /// <summary>
    /// Scheme columns start at column 4, and columns 0 to 3 are never counted. The loop counts the
    /// columns from 4 up to sly for which ClxSpreadSheet_GetSelection is non-zero. When sly is
    /// below 4 it returns 0.
    /// </summary>
    internal static unsafe int nba(CSchemesSpreadSheet* self) {
        int col;
        int count = 0;
        col = 4;
        // The do-while loop would check column 4 at least once, so this guard keeps a sheet with
        // no scheme columns at a count of 0.
        if (4 <= sly((CClxSpreadSheet*)self)) {
            do {
                if (ClxSpreadSheet_GetSelection((CClxSpreadSheet*)self, col) != 0) {
                    count = count + 1;
                }
                col = col + 1;
            } while (col <= sly((CClxSpreadSheet*)self));
        }
        return count;
    }
    /// <summary>
    /// Scheme columns run from 4 to sly inclusive, giving sly - 3 of them. For example, sly 6
    /// covers columns 4, 5 and 6, so the result is 3. With sly 3 the result is 0.
    /// </summary>
    internal static unsafe int nbi(CSchemesSpreadSheet* self) {
        return sly((CClxSpreadSheet*)self) - 3;
    }
    /// <summary>
    /// nbt first writes the flags and candidate lists back to the road profile, and nbd runs after
    /// it.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_StoreToModel(CSchemesSpreadSheet* self) {
        nbt(self);
        nbd(self);
    }
    /// <summary>
    /// rya is called with 0 before the changes and with 1 after them, bracketing any changes. Only
    /// a click on header row 0 of a scheme column changes anything. Clicks elsewhere pass straight
    /// from the first rya call to the second.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_OnCellClicked(CSchemesSpreadSheet* self, int aCol, int aRow) {
        rya((CClxSpreadSheet*)self, 0);
        if (aCol >= 4 && aRow == 0) {
            *(int*)((nint)self + 444) = aCol - 4;
            int col = 4;
            if (4 <= sly((CClxSpreadSheet*)self)) {
                do {
                    // Rewrites row 0 of every scheme column with its own scheme index, using the
                    // same arguments as SchemesSpreadSheet_SetupSchemeColumn, so each header is
                    // rebuilt against the new current index.
                    nch(self, col, 0, col - 4);
                    col = col + 1;
                } while (col <= sly((CClxSpreadSheet*)self));
            }
        }
        rya((CClxSpreadSheet*)self, 1);
    }
    /// <summary>
    /// Maps a row to one optimise flag: row 7 to offset 424, row 9 to 428, row 10 to 432, row 11 to
    /// 436 and row 12 to 440. Row 8 and any row outside 7 to 12 return without touching the cell.
    /// For example, aRow 10 gives case 3 and reads the flag at 432. Style 0 is applied only when
    /// the flag is non-zero. Every mapped row then gets cell type 3 and the flag as its value.
    /// </summary>
    internal static unsafe void nbr(CSchemesSpreadSheet* self, int aCol, int aRow) {
        int value;
        switch (aRow - 7) {
            case 0:
                value = *(int*)((nint)self + 424);
                if (value != 0) {
                    ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
                }
                break;
            case 1:
                return;
            case 2:
                value = *(int*)((nint)self + 428);
                if (value != 0) {
                    ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
                }
                break;
            case 3:
                value = *(int*)((nint)self + 432);
                if (value != 0) {
                    ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
                }
                break;
            case 4:
                value = *(int*)((nint)self + 436);
                if (value != 0) {
                    ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
                }
                break;
            case 5:
                value = *(int*)((nint)self + 440);
                if (value != 0) {
                    ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
                }
                break;
            default:
                return;
        }
        sij((CClxSpreadSheet*)self, aCol, aRow, (ESSCellType)3);
        ryh((CClxSpreadSheet*)self, aCol, aRow, value);
    }
    /// <summary>
    /// Needs SchemesSpreadSheet_Init to have run, because the road profile pointer is read from
    /// offset 300. Copies the five flags and then the four float candidate lists, which sit 12
    /// bytes apart from 376 to 412. It also copies the value at 448 and the luminaire type list at
    /// 352. nbt writes back exactly these fields.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_LoadProfileSettings(CSchemesSpreadSheet* self) {
        *(int*)((nint)self + 424) = RoadProfile_GetOptimiseLumType(*(int*)((nint)self + 300));
        *(int*)((nint)self + 428) = RoadProfile_GetOptimiseRow9(*(int*)((nint)self + 300));
        *(int*)((nint)self + 432) = RoadProfile_GetOptimiseRow10(*(int*)((nint)self + 300));
        *(int*)((nint)self + 436) = RoadProfile_GetOptimiseRow11(*(int*)((nint)self + 300));
        *(int*)((nint)self + 440) = RoadProfile_GetOptimiseRow12(*(int*)((nint)self + 300));
        CListFloat* fourthList, thirdList, secondList;
        CListFloat* firstList = RoadProfile_GetRow9Candidates(*(int*)((nint)self + 300));
        kcf((cw*)((nint)self + 376), (cw*)firstList);
        secondList = RoadProfile_GetRow10Candidates(*(int*)((nint)self + 300));
        kcf((cw*)((nint)self + 388), (cw*)secondList);
        thirdList = RoadProfile_GetRow11Candidates(*(int*)((nint)self + 300));
        kcf((cw*)((nint)self + 400), (cw*)thirdList);
        fourthList = RoadProfile_GetRow12Candidates(*(int*)((nint)self + 300));
        kcf((cw*)((nint)self + 412), (cw*)fourthList);
        *(int*)((nint)self + 448) = RoadProfile_GetValue14(*(int*)((nint)self + 300));
        ListLumTypeBase_Copy((cv*)((nint)self + 352), (cv*)RoadProfile_GetLumTypeCandidates(*(int*)((nint)self + 300)));
    }
    /// <summary>
    /// Mirrors SchemesSpreadSheet_LoadProfileSettings in the other direction. Each int flag and the
    /// value at 448 are narrowed to short before they are stored in the profile.
    /// </summary>
    internal static unsafe void nbt(CSchemesSpreadSheet* self) {
        RoadProfile_SetOptimiseLumType(*(int*)((nint)self + 300), (short)(*(int*)((nint)self + 424)));
        RoadProfile_SetOptimiseRow9(*(int*)((nint)self + 300), (short)(*(int*)((nint)self + 428)));
        RoadProfile_SetOptimiseRow10(*(int*)((nint)self + 300), (short)(*(int*)((nint)self + 432)));
        RoadProfile_SetOptimiseRow11(*(int*)((nint)self + 300), (short)(*(int*)((nint)self + 436)));
        RoadProfile_SetOptimiseRow12(*(int*)((nint)self + 300), (short)(*(int*)((nint)self + 440)));
        RoadProfile_SetLumTypeCandidates(*(int*)((nint)self + 300), (CListLumType*)((nint)self + 352));
        RoadProfile_SetRow9Candidates(*(int*)((nint)self + 300), (CListFloat*)((nint)self + 376));
        RoadProfile_SetRow10Candidates(*(int*)((nint)self + 300), (CListFloat*)((nint)self + 388));
        RoadProfile_SetRow11Candidates(*(int*)((nint)self + 300), (CListFloat*)((nint)self + 400));
        RoadProfile_SetRow12Candidates(*(int*)((nint)self + 300), (CListFloat*)((nint)self + 412));
        RoadProfile_SetValue14(*(int*)((nint)self + 300), (short)(*(int*)((nint)self + 448)));
    }
    /// <summary>
    /// Builds one scheme column. Row 0 is the header, set through nch with the scheme index. Row 1
    /// is a choice list built by ncb with aTwinCentral 0, so it has both options. Row 8 is built by
    /// ncc with aSingleCarriageway 0, so it has all seven options.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_SetupSchemeColumn(CSchemesSpreadSheet* self, int aCol, int aSchmCol) {
        rye((CClxSpreadSheet*)self, aCol, 22);
        nch(self, aCol, 0, aSchmCol);
        ncb(self, aCol, 1, 0);
        ncc(self, aCol, 8, 0);
        EReqUsageType usage = srv(*(int*)((nint)self + 300));
        // Row 13 depends on the profile's usage type: type 1 makes it cell type 0, type 2 passes
        // it to ncd, and any other type leaves it unchanged.
        if (usage != (EReqUsageType)1) {
            if (usage == (EReqUsageType)2) {
                ncd(self, aCol, 13);
            }
        } else {
            sij((CClxSpreadSheet*)self, aCol, 13, (ESSCellType)0);
        }
        // Sets ranges on rows 58 to 68 only when srx on the profile is non-zero and syb on the
        // project is zero. These calls take no column, so they are repeated each time a column is
        // set up.
        if (srx(*(int*)((nint)self + 300)) != 0 && syb(*(int*)((nint)self + 296)) == 0) {
            sxq((CClxSpreadSheet*)self, 58, 0d, 99999.9921875);
            sxq((CClxSpreadSheet*)self, 59, 1d, 50d);
            sxq((CClxSpreadSheet*)self, 60, 0d, 1000d);
            sxq((CClxSpreadSheet*)self, 61, 0d, 8784d);
            sxq((CClxSpreadSheet*)self, 62, 0d, 99999.9921875);
            sxq((CClxSpreadSheet*)self, 63, 0d, 99999.9921875);
            sxq((CClxSpreadSheet*)self, 64, 0.009999999776482582, 99.98999786376953);
            sxq((CClxSpreadSheet*)self, 65, 0d, 99999.9921875);
            sxq((CClxSpreadSheet*)self, 66, 0d, 99999.9921875);
            sxq((CClxSpreadSheet*)self, 67, 0d, 99999.9921875);
            sxq((CClxSpreadSheet*)self, 68, 0d, 99999.9921875);
        }
    }
    /// <summary>
    /// Puts the label text in aCol. When srv is non-zero, column aCol + 1 gets the flag cell from
    /// nbr, which fills only rows 7 and 9 to 12. Column aCol + 2 gets a type 5 cell limited to 0 to
    /// 20, with text 1859. Otherwise siw is called with 1 on both following columns.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_SetOptimisableRowLabel(CSchemesSpreadSheet* self, int aCol, int aRow, int aText) {
        siq((CClxSpreadSheet*)self, aCol, aRow, aText);
        if (srv(*(int*)((nint)self + 300)) != 0) {
            nbr(self, aCol + 1, aRow);
            int valueCol = aCol + 2;
            sij((CClxSpreadSheet*)self, valueCol, aRow, (ESSCellType)5);
            ClxSpreadSheet_SetCellRange((CClxSpreadSheet*)self, valueCol, aRow, 0d, 20d);
            siq((CClxSpreadSheet*)self, valueCol, aRow, 1859);
            ryc((CClxSpreadSheet*)self, valueCol, aRow, (EClxStyle)0);
        } else {
            siw((CClxSpreadSheet*)self, aCol + 1, 1);
            siw((CClxSpreadSheet*)self, aCol + 2, 1);
        }
    }
    /// <summary>
    /// Unlike the optimisable label, this applies style 1 to the whole row and not to single cells.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_SetReadOnlyRowLabel(CSchemesSpreadSheet* self, int aCol, int aRow, int aText) {
        siq((CClxSpreadSheet*)self, aCol, aRow, aText);
        ClxSpreadSheet_SetRowStyle((CClxSpreadSheet*)self, aRow, (EClxStyle)1);
    }
    /// <summary>
    /// Saves the current choice before rebuilding the cell's type and options, then restores it, so
    /// rebuilding does not reset the user's pick. Value 6 (text 1841) is offered only when
    /// aTwinCentral is 0. Value 7 is always offered.
    /// </summary>
    internal static unsafe void ncb(CSchemesSpreadSheet* self, int aCol, int aRow, int aTwinCentral) {
        int savedValue = ClxSpreadSheet_GetChoiceValue((CClxSpreadSheet*)self, aCol, aRow);
        sij((CClxSpreadSheet*)self, aCol, aRow, (ESSCellType)4);
        if (aTwinCentral == 0) {
            sxx((CClxSpreadSheet*)self, aCol, aRow, 1841, 6);
        }
        sxx((CClxSpreadSheet*)self, aCol, aRow, 1842, 7);
        ClxSpreadSheet_SetChoiceValue((CClxSpreadSheet*)self, aCol, aRow, savedValue);
    }
    /// <summary>
    /// Values 0 to 3 and 6 are always offered. Values 4 and 5 are added only when
    /// aSingleCarriageway is 0. The saved choice is restored after the rebuild, as in ncb.
    /// </summary>
    internal static unsafe void ncc(CSchemesSpreadSheet* self, int aCol, int aRow, int aSingleCarriageway) {
        int savedValue = ClxSpreadSheet_GetChoiceValue((CClxSpreadSheet*)self, aCol, aRow);
        sij((CClxSpreadSheet*)self, aCol, aRow, (ESSCellType)4);
        sxx((CClxSpreadSheet*)self, aCol, aRow, 1844, 0);
        sxx((CClxSpreadSheet*)self, aCol, aRow, 1845, 1);
        sxx((CClxSpreadSheet*)self, aCol, aRow, 1846, 2);
        sxx((CClxSpreadSheet*)self, aCol, aRow, 1847, 3);
        if (aSingleCarriageway == 0) {
            sxx((CClxSpreadSheet*)self, aCol, aRow, 1848, 4);
            sxx((CClxSpreadSheet*)self, aCol, aRow, 1849, 5);
        }
        sxx((CClxSpreadSheet*)self, aCol, aRow, 1850, 6);
        ClxSpreadSheet_SetChoiceValue((CClxSpreadSheet*)self, aCol, aRow, savedValue);
    }
    /// <summary>
    /// Rounds half up to aDecimals places as floor(x * 10^d + 0.5) / 10^d. For example, 1.2345 with
    /// 2 decimals gives floor(123.45 + 0.5) = 123, and then 1.23. With negative decimals ncw
    /// returns a fraction, so 1234 with -1 gives floor(123.4 + 0.5) = 123, and then 1230.
    /// </summary>
    internal static unsafe float SchemesSpreadSheet_RoundQualityFigure(CSchemesSpreadSheet* self, float aQualFig, short aDecimals) {
        float pow10 = ncw(10f, aDecimals);
        float floor = (float)Math.Floor((double)(float)((double)pow10 * (double)aQualFig + 0.5));
        return (float)((double)floor / (double)pow10);
    }
    /// <summary>
    /// Uses font style 4 only when srv on the profile is non-zero and the requirement is not met;
    /// every other case gets style 0. The value is stored as given, so any rounding must happen in
    /// SchemesSpreadSheet_RoundQualityFigure first.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_SetQualityFigureCell(CSchemesSpreadSheet* self, int aCol, int aRow, float aQualFig, int aReqMet, short aDecimals) {
        if (srv(*(int*)((nint)self + 300)) != 0 && aReqMet == 0) {
            ClxSpreadSheet_SetCellFont((CClxSpreadSheet*)self, aCol, aRow, (ESSFontStyle)4);
        } else {
            ClxSpreadSheet_SetCellFont((CClxSpreadSheet*)self, aCol, aRow, (ESSFontStyle)0);
        }
        sij((CClxSpreadSheet*)self, aCol, aRow, (ESSCellType)2);
        ClxSpreadSheet_SetCellRange((CClxSpreadSheet*)self, aCol, aRow, 0d, 99999.9921875);
        ClxSpreadSheet_SetCellDecimals((CClxSpreadSheet*)self, aCol, aRow, (int)aDecimals);
        ClxSpreadSheet_SetFloatValue((CClxSpreadSheet*)self, aCol, aRow, aQualFig);
    }
    /// <summary>
    /// With an empty candidate list, forces the flag that aCbVal points to down to 0 and turns the
    /// cell into type 3 with style 1. With a non-empty list, only style 0 is applied and the flag
    /// is left unchanged.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_UpdateFlagForFloatCandidates(CSchemesSpreadSheet* self, int aCol, int aRow, CListFloat* aSetupPtr, int* aCbVal) {
        if (ListFloatBase_GetCount((cw*)aSetupPtr) == 0) {
            *aCbVal = 0;
            sij((CClxSpreadSheet*)self, aCol, aRow, (ESSCellType)3);
            ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)1);
        } else {
            ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
        }
    }
    /// <summary>
    /// Same rule as SchemesSpreadSheet_UpdateFlagForFloatCandidates, applied to the luminaire type
    /// list.
    /// </summary>
    internal static unsafe void SchemesSpreadSheet_UpdateFlagForLumTypeCandidates(CSchemesSpreadSheet* self, int aCol, int aRow, CListLumType* aSetupPtr, int* aCbVal) {
        if (ListLumTypeBase_GetCount((cv*)aSetupPtr) == 0) {
            *aCbVal = 0;
            sij((CClxSpreadSheet*)self, aCol, aRow, (ESSCellType)3);
            ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)1);
        } else {
            ryc((CClxSpreadSheet*)self, aCol, aRow, (EClxStyle)0);
        }
    }
    /// <summary>
    /// Returns 1 only when all five optimise flags from 424 to 440 are zero, and 0 if any one of
    /// them is set.
    /// </summary>
    internal static unsafe int SchemesSpreadSheet_AllOptimiseFlagsOff(CSchemesSpreadSheet* self) {
        if (*(int*)((nint)self + 428) == 0 && *(int*)((nint)self + 432) == 0 && *(int*)((nint)self + 436) == 0 && *(int*)((nint)self + 440) == 0 && *(int*)((nint)self + 424) == 0) {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// Computes powers by squaring, using the bits of the exponent's magnitude. For 10^3 the
    /// exponent is binary 11: the first bit makes result 10 and base 100, and the second makes
    /// result 1000. An exponent of 0 returns 1. A negative exponent returns the reciprocal. Each
    /// step is done in double and stored back as float.
    /// </summary>
    internal static float ncw(float _X, int _Y) {
        uint exponent;
        if (_Y >= 0) {
            exponent = (uint)_Y;
        } else {
            // For int.MinValue the negation wraps back to the same bits, but the uint cast still
            // gives the correct magnitude 2147483648.
            exponent = (uint)(-_Y);
        }
        float result = 1f;
        for (;;) {
            if ((exponent & 1u) != 0u) {
                result = (float)((double)result * (double)_X);
            }
            exponent = exponent >> 1;
            if (exponent == 0u) {
                break;
            }
            double baseValue = _X;
            _X = (float)(baseValue * baseValue);
        }
        if (_Y < 0) {
            return (float)(1.0 / (double)result);
        } else {
            return result;
        }
    }
    /// <summary>
    /// Empties the list through StdListBm_Tidy.
    /// </summary>
    internal static unsafe void ReleaseList(std.bm* self) {
        StdListBm_Tidy(self);
    }
    internal static unsafe void DeallocateNode(std.ec* self, std.eb._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Returns the address of the coordinate pair at offset 28 and not a copy, so a write through
    /// the result changes the shape. Other shape fields: a double at 40, floats at 56 and 64, a
    /// double at 72 and a short at 80.
    /// </summary>
    internal static unsafe D2* Shape_GetXY(CShape* self) {
        return (D2*)((nint)self + 28);
    }
    internal static unsafe double Shape_GetValue40(CShape* self) {
        return *(double*)((nint)self + 40);
    }
    internal static unsafe float Shape_GetValue64(CShape* self) {
        return *(float*)((nint)self + 64);
    }
    internal static unsafe double Shape_GetValue72(CShape* self) {
        return *(double*)((nint)self + 72);
    }
    internal static unsafe short Shape_GetFlag80(CShape* self) {
        return *(short*)((nint)self + 80);
    }
    /// <summary>
    /// Runs the base exchange through rpi, then binds 16 controls. The first ten members are 84
    /// bytes apart, the next five are 140 bytes apart, and the last is at 1664. The members from
    /// 964 to 1524 are the edits read by the kill-focus handlers, and 1664 is the checkbox read by
    /// OnClickedFlag80.
    /// </summary>
    internal static unsafe void ShapeArcDlg_DoDataExchange(CShapeArcDlg* self, CDataExchange* pDX) {
        rpi((CClxDialog*)self, (CDataExchange*)pDX);
        DDX_Control((CDataExchange*)pDX, 4197, (CWnd*)((nint)self + 124));
        DDX_Control((CDataExchange*)pDX, 4195, (CWnd*)((nint)self + 208));
        DDX_Control((CDataExchange*)pDX, 4194, (CWnd*)((nint)self + 292));
        DDX_Control((CDataExchange*)pDX, 4192, (CWnd*)((nint)self + 376));
        DDX_Control((CDataExchange*)pDX, 4200, (CWnd*)((nint)self + 460));
        DDX_Control((CDataExchange*)pDX, 4198, (CWnd*)((nint)self + 544));
        DDX_Control((CDataExchange*)pDX, 4204, (CWnd*)((nint)self + 628));
        DDX_Control((CDataExchange*)pDX, 4202, (CWnd*)((nint)self + 712));
        DDX_Control((CDataExchange*)pDX, 4208, (CWnd*)((nint)self + 796));
        DDX_Control((CDataExchange*)pDX, 4206, (CWnd*)((nint)self + 880));
        DDX_Control((CDataExchange*)pDX, 4196, (CWnd*)((nint)self + 964));
        DDX_Control((CDataExchange*)pDX, 4193, (CWnd*)((nint)self + 1104));
        DDX_Control((CDataExchange*)pDX, 4199, (CWnd*)((nint)self + 1244));
        DDX_Control((CDataExchange*)pDX, 4203, (CWnd*)((nint)self + 1384));
        DDX_Control((CDataExchange*)pDX, 4207, (CWnd*)((nint)self + 1524));
        DDX_Control((CDataExchange*)pDX, 4205, (CWnd*)((nint)self + 1664));
    }
    internal static unsafe AFX_MSGMAP* ShapeArcDlg_GetMessageMap(CShapeArcDlg* self) {
        return ShapeArcDlg_MessageMap();
    }
    /// <summary>
    /// Until this stores a non-zero page pointer at offset 120, every edit and click handler below
    /// returns without doing anything.
    /// </summary>
    internal static unsafe void ShapeArcDlg_SetParentPage(CShapeArcDlg* self, CShapesPage* apParentPage) {
        *(int*)((nint)self + 120) = (int)apParentPage;
    }
    /// <summary>
    /// Forwards a value only when there is a parent page and rnu accepts the edit without showing a
    /// message. This handler and OnKillFocusValue40 read the value with srt. The Value56, X and Y
    /// handlers read it with rnw.
    /// </summary>
    internal static unsafe void ShapeArcDlg_OnKillFocusValue72(CShapeArcDlg* self) {
        if (*(int*)((nint)self + 120) != 0) {
            CShapeArcDlg* edit = (CShapeArcDlg*)((nint)self + 1524);
            if (rnu((CClxNumEdit*)edit, 0) != 0) {
                ShapesPage_SetShapeValue72(*(int*)((nint)self + 120), srt((CClxNumEdit*)edit));
            }
        }
    }
    internal static unsafe void ShapeArcDlg_OnKillFocusValue56(CShapeArcDlg* self) {
        if (*(int*)((nint)self + 120) != 0) {
            CShapeArcDlg* edit = (CShapeArcDlg*)((nint)self + 1384);
            if (rnu((CClxNumEdit*)edit, 0) != 0) {
                ShapesPage_SetShapeValue56(*(int*)((nint)self + 120), rnw((CClxNumEdit*)edit));
            }
        }
    }
    internal static unsafe void ShapeArcDlg_OnKillFocusValue40(CShapeArcDlg* self) {
        if (*(int*)((nint)self + 120) != 0) {
            CShapeArcDlg* edit = (CShapeArcDlg*)((nint)self + 1244);
            if (rnu((CClxNumEdit*)edit, 0) != 0) {
                nhu(*(int*)((nint)self + 120), srt((CClxNumEdit*)edit));
            }
        }
    }
    internal static unsafe void ShapeArcDlg_OnKillFocusX(CShapeArcDlg* self) {
        if (*(int*)((nint)self + 120) != 0) {
            CShapeArcDlg* edit = (CShapeArcDlg*)((nint)self + 1104);
            if (rnu((CClxNumEdit*)edit, 0) != 0) {
                ShapesPage_SetShapePointX(*(int*)((nint)self + 120), rnw((CClxNumEdit*)edit));
            }
        }
    }
    internal static unsafe void ShapeArcDlg_OnKillFocusY(CShapeArcDlg* self) {
        if (*(int*)((nint)self + 120) != 0) {
            CShapeArcDlg* edit = (CShapeArcDlg*)((nint)self + 964);
            if (rnu((CClxNumEdit*)edit, 0) != 0) {
                ShapesPage_SetShapePointY(*(int*)((nint)self + 120), rnw((CClxNumEdit*)edit));
            }
        }
    }
    /// <summary>
    /// Passes the checkbox state from ryr to the parent page through nhr.
    /// ShapePolygonDlg_OnClickedFlag80 calls the same setter.
    /// </summary>
    internal static unsafe void ShapeArcDlg_OnClickedFlag80(CShapeArcDlg* self) {
        if (*(int*)((nint)self + 120) != 0) {
            nhr(*(int*)((nint)self + 120), ryr((CClxCheckBox*)((nint)self + 1664)));
        }
    }
    /// <summary>
    /// Binds 12 controls after the base exchange. The checkbox at 140 feeds OnClickedFlag84, and
    /// the list box at 1176 shows the points.
    /// </summary>
    internal static unsafe void ShapePointsDlg_DoDataExchange(CShapePointsDlg* self, CDataExchange* pDX) {
        rpi((CClxDialog*)self, (CDataExchange*)pDX);
        DDX_Control((CDataExchange*)pDX, 4226, (CWnd*)((nint)self + 140));
        DDX_Control((CDataExchange*)pDX, 4224, (CWnd*)((nint)self + 224));
        DDX_Control((CDataExchange*)pDX, 4223, (CWnd*)((nint)self + 308));
        DDX_Control((CDataExchange*)pDX, 4225, (CWnd*)((nint)self + 392));
        DDX_Control((CDataExchange*)pDX, 4222, (CWnd*)((nint)self + 476));
        DDX_Control((CDataExchange*)pDX, 4228, (CWnd*)((nint)self + 560));
        DDX_Control((CDataExchange*)pDX, 4227, (CWnd*)((nint)self + 644));
        DDX_Control((CDataExchange*)pDX, 4174, (CWnd*)((nint)self + 728));
        DDX_Control((CDataExchange*)pDX, 4173, (CWnd*)((nint)self + 812));
        DDX_Control((CDataExchange*)pDX, 4230, (CWnd*)((nint)self + 896));
        DDX_Control((CDataExchange*)pDX, 4229, (CWnd*)((nint)self + 1036));
        DDX_Control((CDataExchange*)pDX, 4170, (CWnd*)((nint)self + 1176));
    }
    internal static unsafe AFX_MSGMAP* ShapePointsDlg_GetMessageMap(CShapePointsDlg* self) {
        return ShapePointsDlg_MessageMap();
    }
    internal static unsafe void ShapePointsDlg_SetParentPage(CShapePointsDlg* self, CShapesPage* apParentPage) {
        *(int*)((nint)self + 136) = (int)apParentPage;
    }
    /// <summary>
    /// Clears the list box, then adds points 0 to count - 1 in order. The count is the int at
    /// offset 124, four bytes into the point list at 120. A count of zero or less adds nothing, but
    /// ner still runs afterwards.
    /// </summary>
    internal static unsafe void ShapePointsDlg_FillPointList(CShapePointsDlg* self) {
        rru((CClxListBox*)((nint)self + 1176));
        int count = *(int*)((nint)self + 124);
        int index = 0;
        if (0 < count) {
            do {
                ShapePointsDlg_AddPointToList(self, ListD3_GetAt((CListD3*)((nint)self + 120), index));
            } while (++index < count);
        }
        ner(self);
    }
    /// <summary>
    /// Changing the selection re-runs ner, the same step that ends ShapePointsDlg_FillPointList.
    /// </summary>
    internal static unsafe void ShapePointsDlg_OnSelChangePointList(CShapePointsDlg* self) {
        ner(self);
    }
    internal static unsafe void ShapePointsDlg_OnClickedFlag84(CShapePointsDlg* self) {
        if (*(int*)((nint)self + 136) != 0) {
            nhp(*(int*)((nint)self + 136), ryr((CClxCheckBox*)((nint)self + 140)));
        }
    }
    /// <summary>
    /// Binds 16 controls after the base exchange. Checkboxes at 140 and 224, the edit at 1428 and
    /// the list box at 1568 are used by the handlers below.
    /// </summary>
    internal static unsafe void ShapePolygonDlg_DoDataExchange(CShapePolygonDlg* self, CDataExchange* pDX) {
        rpi((CClxDialog*)self, (CDataExchange*)pDX);
        DDX_Control((CDataExchange*)pDX, 4232, (CWnd*)((nint)self + 140));
        DDX_Control((CDataExchange*)pDX, 4219, (CWnd*)((nint)self + 224));
        DDX_Control((CDataExchange*)pDX, 4212, (CWnd*)((nint)self + 308));
        DDX_Control((CDataExchange*)pDX, 4210, (CWnd*)((nint)self + 392));
        DDX_Control((CDataExchange*)pDX, 4211, (CWnd*)((nint)self + 476));
        DDX_Control((CDataExchange*)pDX, 4209, (CWnd*)((nint)self + 560));
        DDX_Control((CDataExchange*)pDX, 4216, (CWnd*)((nint)self + 644));
        DDX_Control((CDataExchange*)pDX, 4218, (CWnd*)((nint)self + 728));
        DDX_Control((CDataExchange*)pDX, 4221, (CWnd*)((nint)self + 812));
        DDX_Control((CDataExchange*)pDX, 4220, (CWnd*)((nint)self + 896));
        DDX_Control((CDataExchange*)pDX, 4214, (CWnd*)((nint)self + 980));
        DDX_Control((CDataExchange*)pDX, 4213, (CWnd*)((nint)self + 1064));
        DDX_Control((CDataExchange*)pDX, 4172, (CWnd*)((nint)self + 1148));
        DDX_Control((CDataExchange*)pDX, 4231, (CWnd*)((nint)self + 1288));
        DDX_Control((CDataExchange*)pDX, 4217, (CWnd*)((nint)self + 1428));
        DDX_Control((CDataExchange*)pDX, 4215, (CWnd*)((nint)self + 1568));
    }
    internal static unsafe AFX_MSGMAP* ShapePolygonDlg_GetMessageMap(CShapePolygonDlg* self) {
        return ShapePolygonDlg_MessageMap();
    }
    internal static unsafe void ShapePolygonDlg_SetParentPage(CShapePolygonDlg* self, CShapesPage* apPropPage) {
        *(int*)((nint)self + 136) = (int)apPropPage;
    }
    /// <summary>
    /// Same order as ShapePointsDlg_FillPointList: clear the list box, add each point from the list
    /// at 120, then call ShapePolygonDlg_ShowSelectedPoint.
    /// </summary>
    internal static unsafe void ShapePolygonDlg_FillPointList(CShapePolygonDlg* self) {
        rru((CClxListBox*)((nint)self + 1568));
        int index;
        int count = *(int*)((nint)self + 124);
        index = 0;
        if (0 < count) {
            do {
                ShapePolygonDlg_AddPointToList(self, ListD3_GetAt((CListD3*)((nint)self + 120), index));
            } while (++index < count);
        }
        ShapePolygonDlg_ShowSelectedPoint(self);
    }
    internal static unsafe void ShapePolygonDlg_OnSelChangePointList(CShapePolygonDlg* self) {
        ShapePolygonDlg_ShowSelectedPoint(self);
    }
    /// <summary>
    /// Same path as ShapeArcDlg_OnKillFocusValue40: checks the edit at 1428 without a message, then
    /// sends the srt value to the parent page through nhu.
    /// </summary>
    internal static unsafe void ShapePolygonDlg_OnKillFocusValue40(CShapePolygonDlg* self) {
        if (*(int*)((nint)self + 136) != 0) {
            CShapePolygonDlg* edit = (CShapePolygonDlg*)((nint)self + 1428);
            if (rnu((CClxNumEdit*)edit, 0) != 0) {
                nhu(*(int*)((nint)self + 136), srt((CClxNumEdit*)edit));
            }
        }
    }
    /// <summary>
    /// Uses the same setter, nhp, as ShapePointsDlg_OnClickedFlag84, reading the checkbox at 224.
    /// </summary>
    internal static unsafe void ShapePolygonDlg_OnClickedFlag84(CShapePolygonDlg* self) {
        if (*(int*)((nint)self + 136) != 0) {
            nhp(*(int*)((nint)self + 136), ryr((CClxCheckBox*)((nint)self + 224)));
        }
    }
    /// <summary>
    /// Uses the same setter, nhr, as the arc dialog, reading the checkbox at 140.
    /// </summary>
    internal static unsafe void ShapePolygonDlg_OnClickedFlag80(CShapePolygonDlg* self) {
        if (*(int*)((nint)self + 136) != 0) {
            nhr(*(int*)((nint)self + 136), ryr((CClxCheckBox*)((nint)self + 140)));
        }
    }
    /// <summary>
    /// Reads the float at offset 56, between the double at 40 and the float at 64.
    /// </summary>
    internal static unsafe float Shape_GetValue56(CShape* self) {
        return *(float*)((nint)self + 56);
    }
}
