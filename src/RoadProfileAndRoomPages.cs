internal partial class Module1 {
    /// <summary>
    /// Updates all edit boxes with the appropriate requirements according the user
    /// selection.
    /// </summary>
    internal static unsafe void ProfileQualityFigPage_FillRequirementTable(CProfileQualityFigPage* pThis) {
        int moduleState;
        CProfileQualityFigPage* spreadSheet;
        // The spreadsheet is an object embedded in the page at byte offset 1704, not a separate
        // allocation. ProfileQualityFigPage_UpdateRowStyles uses the same offset for every cell
        // read and write.
        spreadSheet = (CProfileQualityFigPage*)((nint)pThis + 1704);
        // The int at offset 4 of the module state is read once, before any row is filled. The same
        // int later goes to qej to decide whether the optional rows 45 to 52 are filled.
        moduleState = *(int*)((nint)AfxGetModuleState() + 4);
        // rya is called with 0 here and with 1 after the last row. Every mrb call sits between the
        // two, so any new early return must still reach the closing call.
        rya((CClxSpreadSheet*)spreadSheet, 0);
        // Each mrb call pairs a requirement index with a table row. Rows run 1 to 44 in order, but
        // the indices do not: row 6 gets index 40, row 10 gets index 39, row 30 gets index 41, and
        // rows 38 and 39 get 38 and 37. Indices 5, 6, 29 and 30 never appear. mrc validates with
        // exactly this pairing, so a change to one row here must be made there as well.
        mrb(pThis, (eReqIndex)0, 1);
        mrb(pThis, (eReqIndex)1, 2);
        mrb(pThis, (eReqIndex)2, 3);
        mrb(pThis, (eReqIndex)3, 4);
        mrb(pThis, (eReqIndex)4, 5);
        mrb(pThis, (eReqIndex)40, 6);
        mrb(pThis, (eReqIndex)7, 7);
        mrb(pThis, (eReqIndex)8, 8);
        mrb(pThis, (eReqIndex)9, 9);
        mrb(pThis, (eReqIndex)39, 10);
        mrb(pThis, (eReqIndex)10, 11);
        mrb(pThis, (eReqIndex)11, 12);
        mrb(pThis, (eReqIndex)12, 13);
        mrb(pThis, (eReqIndex)13, 14);
        mrb(pThis, (eReqIndex)14, 15);
        mrb(pThis, (eReqIndex)15, 16);
        mrb(pThis, (eReqIndex)16, 17);
        mrb(pThis, (eReqIndex)17, 18);
        mrb(pThis, (eReqIndex)18, 19);
        mrb(pThis, (eReqIndex)19, 20);
        mrb(pThis, (eReqIndex)20, 21);
        mrb(pThis, (eReqIndex)21, 22);
        mrb(pThis, (eReqIndex)22, 23);
        mrb(pThis, (eReqIndex)23, 24);
        mrb(pThis, (eReqIndex)24, 25);
        mrb(pThis, (eReqIndex)25, 26);
        mrb(pThis, (eReqIndex)26, 27);
        mrb(pThis, (eReqIndex)27, 28);
        mrb(pThis, (eReqIndex)28, 29);
        mrb(pThis, (eReqIndex)41, 30);
        mrb(pThis, (eReqIndex)31, 31);
        mrb(pThis, (eReqIndex)32, 32);
        mrb(pThis, (eReqIndex)33, 33);
        mrb(pThis, (eReqIndex)34, 34);
        mrb(pThis, (eReqIndex)42, 35);
        mrb(pThis, (eReqIndex)35, 36);
        mrb(pThis, (eReqIndex)36, 37);
        mrb(pThis, (eReqIndex)38, 38);
        mrb(pThis, (eReqIndex)37, 39);
        mrb(pThis, (eReqIndex)45, 40);
        mrb(pThis, (eReqIndex)43, 41);
        mrb(pThis, (eReqIndex)44, 42);
        mrb(pThis, (eReqIndex)46, 43);
        mrb(pThis, (eReqIndex)47, 44);
        // Rows 45 to 52, with indices 48 to 55, exist only when qej returns nonzero for the module
        // state. ProfileQualityFigPage_UpdateRowStyles and mrc test the same condition.
        if (qej(moduleState) != 0) {
            mrb(pThis, (eReqIndex)48, 45);
            mrb(pThis, (eReqIndex)49, 46);
            mrb(pThis, (eReqIndex)50, 47);
            mrb(pThis, (eReqIndex)51, 48);
            mrb(pThis, (eReqIndex)52, 49);
            mrb(pThis, (eReqIndex)53, 50);
            mrb(pThis, (eReqIndex)54, 51);
            mrb(pThis, (eReqIndex)55, 52);
        }
        // This closes the bracket opened by rya with 0. It runs whether or not the optional rows
        // were filled.
        rya((CClxSpreadSheet*)spreadSheet, 1);
    }

    /// <summary>
    /// Checks the value of every requirement row in the table.
    /// </summary>
    internal static unsafe int mrc(CProfileQualityFigPage* pThis, int aGiveMsg) {
        // Returns 1 only when every shown row passes mrd, and 0 otherwise. aGiveMsg is passed
        // unchanged to each row check.
        int result;
        int moduleState;
        // The module state is read the same way as in ProfileQualityFigPage_FillRequirementTable,
        // so both functions agree on whether rows 45 to 52 exist.
        moduleState = *(int*)((nint)AfxGetModuleState() + 4);
        // The && chain stops at the first row whose mrd returns 0, so rows after it are never
        // checked. For example, if row 3 (index 2) fails, rows 4 to 44 are not visited. The
        // row-to-index pairs must match ProfileQualityFigPage_FillRequirementTable.
        if (mrd(pThis, aGiveMsg, (eReqIndex)0, 1) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)1, 2) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)2, 3) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)3, 4) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)4, 5) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)40, 6) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)7, 7) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)8, 8) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)9, 9) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)39, 10) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)10, 11) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)11, 12) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)12, 13) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)13, 14) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)14, 15) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)15, 16) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)16, 17) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)17, 18) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)18, 19) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)19, 20) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)20, 21) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)21, 22) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)22, 23) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)23, 24) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)24, 25) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)25, 26) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)26, 27) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)27, 28) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)28, 29) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)41, 30) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)31, 31) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)32, 32) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)33, 33) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)34, 34) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)42, 35) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)35, 36) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)36, 37) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)38, 38) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)37, 39) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)45, 40) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)43, 41) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)44, 42) != 0 &&
            mrd(pThis, aGiveMsg, (eReqIndex)46, 43) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)47, 44) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        // When the optional rows exist, they are checked only if rows 1 to 44 all passed. Because
        // result is tested first, a failure in the first 44 rows means mrd is never called for
        // rows 45 to 52.
        if (qej(moduleState) != 0) {
            if (result != 0 && mrd(pThis, aGiveMsg, (eReqIndex)48, 45) != 0 &&
                mrd(pThis, aGiveMsg, (eReqIndex)49, 46) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)50, 47) != 0 &&
                mrd(pThis, aGiveMsg, (eReqIndex)51, 48) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)52, 49) != 0 &&
                mrd(pThis, aGiveMsg, (eReqIndex)53, 50) != 0 && mrd(pThis, aGiveMsg, (eReqIndex)54, 51) != 0 &&
                mrd(pThis, aGiveMsg, (eReqIndex)55, 52) != 0) {
                result = 1;
            } else {
                result = 0;
            }
        }
        // With the optional rows present, 1 means all 52 rows passed. Without them, 1 means all 44
        // passed.
        return result;
    }

    /// <summary>
    /// Updates the cell styles of a row after its frequency or dependence
    /// value changed.
    /// </summary>
    internal static unsafe void ProfileQualityFigPage_UpdateRowStyles(CProfileQualityFigPage* pThis, int aRow) {
        int otherRow;
        int frequency;
        int dependence;
        int moduleState;
        int styleValue;
        EClxStyle columnStyle;
        // Column 2 holds the row's frequency and column 3 its dependence. Both are read before any
        // style changes, and all later decisions in this function use these two copies, except for
        // the checks on rows 9, 10 and 45 to 52, which read the sheet again.
        frequency = ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, aRow);
        dependence = ryi((CClxSpreadSheet*)((nint)pThis + 1704), 3, aRow);
        moduleState = *(int*)((nint)AfxGetModuleState() + 4);
        // Column 3 follows only the frequency. For example, frequency 0 gives style 2 and
        // frequency 1 gives style 0, whatever the dependence is.
        if ((frequency == 0)) {
            styleValue = 2;
        } else {
            styleValue = 0;
        }
        /* Set the column cells style to normal or grayed style. */
        columnStyle = (EClxStyle)styleValue;
        ryc((CClxSpreadSheet*)((nint)pThis + 1704), 3, aRow, columnStyle);
        /* check the possible values of the index and set the style for
         the fourth column.*/
        if ((aRow == 10)) {
            // Row 10 always has column 4 in style 2, even when both its frequency and dependence
            // are nonzero.
            ryc((CClxSpreadSheet*)((nint)pThis + 1704), 4, 10, (EClxStyle)2);
        } else {
            /* determine the style and active state of the cells */
            if ((frequency != 0 && dependence != 0)) {
                columnStyle = (EClxStyle)0;
            } else {
                columnStyle = (EClxStyle)2;
            }
            /* Set the column cells style to normal or grayed style. */
            ryc((CClxSpreadSheet*)((nint)pThis + 1704), 4, aRow, columnStyle);
        }
        /* determine the style and active state of the cells */
        if ((frequency != 0 && dependence != 0)) {
            columnStyle = (EClxStyle)0;
        } else {
            columnStyle = (EClxStyle)2;
        }
        /* Set the column cells style to normal or grayed style. */
        ryc((CClxSpreadSheet*)((nint)pThis + 1704), 5, aRow, columnStyle);
        /* determine the style and active state of the cells */
        if ((frequency != 0 && dependence != 0)) {
            columnStyle = (EClxStyle)0;
        } else {
            columnStyle = (EClxStyle)2;
        }
        /* Set the column cells style to normal or grayed style. */
        ryc((CClxSpreadSheet*)((nint)pThis + 1704), 6, aRow, columnStyle);
        // Rows 9 and 10 exclude each other. When the changed row's column 2 reads exactly 1, the
        // other row's column 2 is set to 0 and its columns 3 to 6 get style 2. For example,
        // setting row 9 to 1 clears row 10. A value other than 1 on either row leaves the other
        // row alone.
        if ((aRow == 9 || aRow == 10)) {
            if ((ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, aRow) == 1)) {
                if ((aRow != 10)) {
                    otherRow = 10;
                } else {
                    otherRow = 9;
                }
                ryh((CClxSpreadSheet*)((nint)pThis + 1704), 2, otherRow, 0);
                ryc((CClxSpreadSheet*)((nint)pThis + 1704), 3, otherRow, (EClxStyle)2);
                ryc((CClxSpreadSheet*)((nint)pThis + 1704), 4, otherRow, (EClxStyle)2);
                ryc((CClxSpreadSheet*)((nint)pThis + 1704), 5, otherRow, (EClxStyle)2);
                ryc((CClxSpreadSheet*)((nint)pThis + 1704), 6, otherRow, (EClxStyle)2);
            }
        }
        // This step applies only when qej reports the optional rows 45 to 52. It runs after the
        // row 9 and row 10 exclusion above, so it can set row 9 back to 1 after a clear.
        if (qej(moduleState) != 0) {
            if (ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 45) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 46) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 47) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 48) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 49) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 50) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 51) != 0 ||
                ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 52) != 0) {
                /* Rows 9 and 10 both 0: set the frequency of row 9 */
                if ((ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 9) == 0 &&
                    ryi((CClxSpreadSheet*)((nint)pThis + 1704), 2, 10) == 0)) {
                    // Only the column 2 value of row 9 is written here; the styles of row 9 are
                    // not changed by this step. For example, if row 46 has frequency 1 and rows 9
                    // and 10 are both 0, row 9 becomes 1.
                    ryh((CClxSpreadSheet*)((nint)pThis + 1704), 2, 9, 1);
                }
            }
        }
    }

    /// <summary>
    /// Returns the same message map whatever pThis is.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ProfileSheet_GetMessageMap(CProfileSheet* pThis) {
        return ProfileSheet_MessageMap();
    }

    /// <summary>
    /// Custom do data exchange so that DDX can put the control values in the fields.
    /// </summary>
    internal static unsafe void QualityFigures_DoDataExchange(CQualityFigures* pThis, CDataExchange* pDX) {
        // The base exchange through rpi runs before the controls are bound. Control IDs 2, 2004,
        // 2005 and 2006 are bound to members at offsets 124, 208, 292 and 376, which are 84 bytes
        // apart. The member at 376 is the spreadsheet that QualityFigures_ShowColumn works on.
        rpi((CClxDialog*)pThis, pDX);
        DDX_Control(pDX, 2, (CWnd*)((nint)pThis + 124));
        DDX_Control(pDX, 2004, (CWnd*)((nint)pThis + 208));
        DDX_Control(pDX, 2005, (CWnd*)((nint)pThis + 292));
        DDX_Control(pDX, 2006, (CWnd*)((nint)pThis + 376));
    }

    internal static unsafe AFX_MSGMAP* QualityFigures_GetMessageMap(CQualityFigures* pThis) {
        return QualityFigures_MessageMap();
    }

    internal static unsafe void QualityFigures_ShowColumn(CQualityFigures* pThis, int aCol, int aShow) {
        // A show flag of 0 only calls siw with 1. Any other flag calls siw with 0 and then rye with
        // 8, on the same spreadsheet at offset 376.
        if ((aShow == 0)) {
            siw((CClxSpreadSheet*)((nint)pThis + 376), aCol, 1);
        } else {
            {
                CQualityFigures* spreadSheet;
                spreadSheet = (CQualityFigures*)((nint)pThis + 376);
                siw((CClxSpreadSheet*)spreadSheet, aCol, 0);
                rye((CClxSpreadSheet*)spreadSheet, aCol, 8);
            }
        }
    }

    internal static unsafe void QualityFigures_Update(CQualityFigures* pThis, int aControlId, int aHint, int aData1, int aData2) {
        // pThis here points 120 bytes into the CQualityFigures object, and subtracting 120 gives
        // the object address that QualityFigures_UpdateColumns and QualityFigures_UpdateButtons
        // take. Hint 1 acts only when aData2 is nonzero, hint
        // 4 acts always, and any other hint is ignored.
        switch (aHint) {
        case 1:
            if (aData2 != 0) {
                // The hint's aData1 and aControlId are not read. Only aData2 decides whether the
                // columns are updated.
                QualityFigures_UpdateColumns((CQualityFigures*)((nint)pThis - 120));
            }
            break;
        case 4:
            QualityFigures_UpdateButtons((CQualityFigures*)((nint)pThis - 120));
            break;
        }
    }

    /// <summary>
    /// Returns the 16-bit value stored at offset 50 of the scheme, as is.
    /// </summary>
    internal static unsafe short RoadScheme_GetValue50(CRoadScheme* pThis) {
        return *(short*)((nint)pThis + 50);
    }

    /// <summary>
    /// msv reads the int at offset 12 of the object embedded at offset 284 of the project, so the
    /// count is whatever that int currently holds.
    /// </summary>
    internal static unsafe int ProjectGetCalculationCount(CCalculuxProject* pThis) {
        return msv((dd*)((nint)pThis + 284));
    }

    /// <summary>
    /// Returns the address of the road profile embedded at offset 312 of the project. The pointer
    /// is into the project object itself and is valid only as long as the project is.
    /// </summary>
    internal static unsafe CRoadProfile* ProjectGetRoadProfile(CCalculuxProject* pThis) {
        return (CRoadProfile*)((nint)pThis + 312);
    }

    /// <summary>
    /// The int at offset 284 of the application object is cast to EReportType directly, so no range
    /// check is made on it.
    /// </summary>
    internal static unsafe EReportType AppGetReportType(CCalculuxApp* pThis) {
        return (EReportType)(*(int*)((nint)pThis + 284));
    }

    /// <summary>
    /// With no monitor (dlp null), progress reporting returns 1. Otherwise qao's int result is
    /// narrowed to short before it is returned.
    /// </summary>
    internal static unsafe short ReportProgress(float p) {
        int result;
        if (dlp != null) {
            result = qao(dlp, p);
        } else {
            result = 1;
        }
        return (short)result;
    }

    /// <summary>
    /// The name is forwarded only while a monitor exists. Between RoadLayer_HideProgress and the
    /// next RoadLayer_ShowProgress the call does nothing.
    /// </summary>
    internal static unsafe void SetProgressName(sbyte* name) {
        if (dlp != null) {
            ProgressMonitor_SetName(dlp, name);
        }
    }

    /// <summary>
    /// General error procedure for Road Layer optimization
    /// </summary>
    internal static unsafe void RoadLayer_ReportError(CRoadLayer* pThis, int aErr, CCalc* apCalc) {
        // DocumentUpdateAllViews runs with the value at offset 4 before any message is shown, including for code 3,
        // which shows none.
        DocumentUpdateAllViews(*(int*)((nint)pThis + 4), 0, 0, 0);
        sbyte* calcName;
        // The name comes from the string handle at offset 20 of the calculation. It is fetched
        // once and passed to every error call below.
        calcName = String_GetChars(*(int*)((nint)apCalc + 20));
        // Each known code maps to one message number, always with first argument 3. Code 3 shows
        // nothing. Codes 4 and 12, and any value not listed, fall to the default message 101. For
        // example, aErr 12 reports message 101 with the calculation name.
        switch (aErr) {
        case 1:
            error(3, 99, calcName);
            break;
        case 2:
            error(3, 100, calcName);
            break;
        case 3:
            break;
        case 5:
            error(3, 132, calcName);
            break;
        case 6:
            error(3, 133, calcName);
            break;
        case 7:
            error(3, 137, calcName);
            break;
        case 8:
            error(3, 141, calcName);
            break;
        case 9:
            error(3, 145, calcName);
            break;
        case 10:
            error(3, 236, calcName);
            break;
        case 11:
            error(3, 277, calcName);
            break;
        case 13:
            error(3, 259, calcName);
            break;
        case 14:
            error(3, 261, calcName);
            break;
        default:
            error(3, 101, calcName);
            break;
        }
    }

    /// <summary>
    /// Shows modeless progress dialog box for Road Layer optimization
    /// </summary>
    internal static unsafe void RoadLayer_ShowProgress(CRoadLayer* pThis, CWnd* apParent) {
        // The parent window is disabled on every call, even when a monitor already exists.
        // RoadLayer_HideProgress re-enables it with 1.
        WndEnableWindow(apParent, 0);
        /* Lock space for the progress monitor. */
        if (dlp == null) {
            CProgressMonitor* monitor;
            CProgressMonitor* memory;
            // 16 bytes are allocated and qaj builds the monitor in that memory. If qaj throws, the
            // memory is deleted and the exception is rethrown, so dlp stays null.
            memory = (CProgressMonitor*)@new(16u);
            try {
                if (memory != null) {
                    monitor = qaj(memory);
                } else {
                    monitor = null;
                }
            } catch {
                delete((void*)memory);
                throw;
            }
            // dlp is the shared monitor that ReportProgress, SetProgressName and
            // RoadLayer_HideProgress read. It is stored before ProgressMonitor_Show runs with
            // 1938.
            dlp = monitor;
            ProgressMonitor_Show(monitor, 1938);
        }
    }

    /// <summary>
    /// Hides modeless progress dialog box. Deallocates the Progress monitor
    /// </summary>
    internal static unsafe void RoadLayer_HideProgress(CRoadLayer* pThis, CWnd* apParent) {
        // WndEnableWindow gets 1 here where RoadLayer_ShowProgress passed 0, so the two are called
        // as a pair.
        WndEnableWindow(apParent, 1);
        if (dlp != null) {
            // ProgressMonitor_Hide runs before ProgressMonitor_Destruct and the delete. dlp is
            // reset to null afterwards, so ReportProgress and SetProgressName
            // fall back to doing nothing and the next RoadLayer_ShowProgress builds a new monitor.
            ProgressMonitor_Hide(dlp);
            {
                CProgressMonitor* monitor;
                monitor = dlp;
                // The destructor runs before the memory is freed, and monitor keeps the address so
                // that delete frees the same block dlp pointed at.
                if (dlp != null) {
                    ProgressMonitor_Destruct(dlp);
                    delete((void*)monitor);
                }
                dlp = null;
            }
        }
    }

    internal static unsafe int msv(dd* pThis) {
        // Returns the int at offset 12 of the object. ProjectGetCalculationCount uses it as the
        // calculation count.
        return *(int*)((nint)pThis + 12);
    }

    internal static unsafe void DeallocateNode(std.ek* pThis, std.ej._Node* _Ptr, uint count) {
        // The node's storage is released with delete; count is not read.
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Custom do data exchange so that DDX can put the control values in the fields.
    /// </summary>
    internal static unsafe void RoomAdvancedPage_DoDataExchange(CRoomAdvancedPage* pThis, CDataExchange* pDX) {
        // The base exchange through rsy runs first. Control IDs 4469 down to 4458 are bound to
        // members 84 bytes apart from offset 148 to 1072. IDs 4454 to 4457 are bound in reverse
        // offset order, from 1408 down to 1156. From 1492 onward the members are 140 bytes apart.
        // The number edits at 1632, 1912, 2192 and 2332 and the check boxes at 2472 and 2556 are
        // the controls that mub, mua, muc, mud, RoomAdvancedPage_OnClickedUseZones and mtm read.
        rsy((CClxPropertyPage*)pThis, pDX);
        DDX_Control(pDX, 4469, (CWnd*)((nint)pThis + 148));
        DDX_Control(pDX, 4468, (CWnd*)((nint)pThis + 232));
        DDX_Control(pDX, 4467, (CWnd*)((nint)pThis + 316));
        DDX_Control(pDX, 4466, (CWnd*)((nint)pThis + 400));
        DDX_Control(pDX, 4465, (CWnd*)((nint)pThis + 484));
        DDX_Control(pDX, 4464, (CWnd*)((nint)pThis + 568));
        DDX_Control(pDX, 4463, (CWnd*)((nint)pThis + 652));
        DDX_Control(pDX, 4462, (CWnd*)((nint)pThis + 736));
        DDX_Control(pDX, 4461, (CWnd*)((nint)pThis + 820));
        DDX_Control(pDX, 4460, (CWnd*)((nint)pThis + 904));
        DDX_Control(pDX, 4459, (CWnd*)((nint)pThis + 988));
        DDX_Control(pDX, 4458, (CWnd*)((nint)pThis + 1072));
        DDX_Control(pDX, 4454, (CWnd*)((nint)pThis + 1408));
        DDX_Control(pDX, 4455, (CWnd*)((nint)pThis + 1324));
        DDX_Control(pDX, 4456, (CWnd*)((nint)pThis + 1240));
        DDX_Control(pDX, 4457, (CWnd*)((nint)pThis + 1156));
        DDX_Control(pDX, 4453, (CWnd*)((nint)pThis + 1492));
        DDX_Control(pDX, 4452, (CWnd*)((nint)pThis + 1632));
        DDX_Control(pDX, 4451, (CWnd*)((nint)pThis + 1772));
        DDX_Control(pDX, 4450, (CWnd*)((nint)pThis + 1912));
        DDX_Control(pDX, 4449, (CWnd*)((nint)pThis + 2052));
        khj((CClxPropertyPage*)pThis, pDX, 4448, (CClxNumEdit*)((nint)pThis + 2192));
        khj((CClxPropertyPage*)pThis, pDX, 4447, (CClxNumEdit*)((nint)pThis + 2332));
        khj((CClxPropertyPage*)pThis, pDX, 4444, (CClxCheckBox*)((nint)pThis + 2472));
        khj((CClxPropertyPage*)pThis, pDX, 4470, (CClxCheckBox*)((nint)pThis + 2556));
    }

    internal static unsafe AFX_MSGMAP* RoomAdvancedPage_GetMessageMap(CRoomAdvancedPage* pThis) {
        return RoomAdvancedPage_MessageMap();
    }

    /// <summary>
    /// The room's values are loaded first and the styles applied afterwards, so the styling sees
    /// the freshly loaded control values.
    /// </summary>
    internal static unsafe void RoomAdvancedPage_RefreshFromRoom(CRoomAdvancedPage* pThis) {
        RoomAdvancedPage_LoadFromRoom(pThis);
        RoomAdvancedPage_ApplyStyles(pThis);
    }

    /// <summary>
    /// The check box at offset 2556 (ID 4470) is read, and state 0 or 1 is written through swe to
    /// the room handle held at offset 140. Any other state, for example 2, writes nothing and
    /// returns 0, which makes RoomAdvancedPage_OnKillActive return 0.
    /// </summary>
    internal static unsafe int mtm(CRoomAdvancedPage* pThis) {
        int state;
        state = ryr((CClxCheckBox*)((nint)pThis + 2556));
        switch (state) {
        case 0:
            swe(*(int*)((nint)pThis + 140), 0);
            break;
        case 1:
            swe(*(int*)((nint)pThis + 140), 1);
            break;
        default:
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Stops at the first field that fails. For example, if mub fails, mua's value has already been
    /// stored in the room, while muc and mud are not called.
    /// </summary>
    internal static unsafe int mtq(CRoomAdvancedPage* pThis, int aGiveMsg) {
        int result;
        if (mua(pThis, aGiveMsg) != 0 && mub(pThis, aGiveMsg) != 0 && muc(pThis, aGiveMsg) != 0 &&
        mud(pThis, aGiveMsg) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Models 1 to 3 give mue style 2, and model 4 gives style 0. Model 0, negative values and
    /// values above 4 leave the styles unchanged.
    /// </summary>
    internal static unsafe void mtr(CRoomAdvancedPage* pThis, IModel aModel) {
        if (((int)aModel > 0)) {
            if (((int)aModel > 3)) {
                if ((aModel == (IModel)4)) {
                    mue(pThis, (EClxStyle)0);
                }
            } else {
                mue(pThis, (EClxStyle)2);
            }
        }
    }

    /// <summary>
    /// A nonzero aUseZones gives muf style 0. Zero gives style 2.
    /// </summary>
    internal static unsafe void mts(CRoomAdvancedPage* pThis, int aUseZones) {
        if ((aUseZones != 0)) {
            muf(pThis, (EClxStyle)0);
        } else {
            muf(pThis, (EClxStyle)2);
        }
    }

    /// <summary>
    /// mtx, mty and mtz run in that order, and the first one returning 0 stops the rest.
    /// </summary>
    internal static unsafe int mtw(CRoomAdvancedPage* pThis, int aGiveMsg) {
        int result;
        if (mtx(pThis, aGiveMsg) != 0 && mty(pThis, aGiveMsg) != 0 && mtz(pThis, aGiveMsg) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// The edit at offset 1912 (ID 4450) is checked with rnu first. Its value reaches the room at
    /// offset 140 through Room_SetValue80 only when that check passes; on failure the room is left
    /// unchanged and 0 is returned.
    /// </summary>
    internal static unsafe int mua(CRoomAdvancedPage* pThis, int aGiveMsg) {
        CRoomAdvancedPage* edit;
        edit = (CRoomAdvancedPage*)((nint)pThis + 1912);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        Room_SetValue80(*(int*)((nint)pThis + 140), rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The same pattern is used for the edit at offset 1632 (ID 4452), which is stored through
    /// Room_SetValue84.
    /// </summary>
    internal static unsafe int mub(CRoomAdvancedPage* pThis, int aGiveMsg) {
        CRoomAdvancedPage* edit;
        edit = (CRoomAdvancedPage*)((nint)pThis + 1632);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        Room_SetValue84(*(int*)((nint)pThis + 140), rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The same pattern is used for the edit at offset 2192 (ID 4448), which is stored through
    /// Room_SetValue88.
    /// </summary>
    internal static unsafe int muc(CRoomAdvancedPage* pThis, int aGiveMsg) {
        CRoomAdvancedPage* edit;
        edit = (CRoomAdvancedPage*)((nint)pThis + 2192);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        Room_SetValue88(*(int*)((nint)pThis + 140), rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The same pattern is used for the edit at offset 2332 (ID 4447), which is stored through
    /// Room_SetValue92.
    /// </summary>
    internal static unsafe int mud(CRoomAdvancedPage* pThis, int aGiveMsg) {
        CRoomAdvancedPage* edit;
        edit = (CRoomAdvancedPage*)((nint)pThis + 2332);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        Room_SetValue92(*(int*)((nint)pThis + 140), rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The steps run in the order mtw, mtu, mto, mtq, mtm, all with messages on, and stop at the
    /// first that returns 0. Because mtm runs last, the check box state is written to the room only
    /// after every earlier step has passed.
    /// </summary>
    internal static unsafe int RoomAdvancedPage_OnKillActive(CRoomAdvancedPage* pThis) {
        int result;
        if (mtw(pThis, 1) != 0 && mtu(pThis, 1) != 0 && mto(pThis) != 0 && mtq(pThis, 1) != 0 && mtm(pThis
        ) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    internal static unsafe void RoomAdvancedPage_OnClickedCheck4470(CRoomAdvancedPage* pThis) {
        // The result of mtm is ignored here, so an unexpected check box state is skipped without
        // any effect.
        mtm(pThis);
    }

    /// <summary>
    /// The check box at offset 2472 (ID 4444) drives the zone styling. State 0 or 1 restyles
    /// through mts and then calls mto. Any other state returns before mto runs.
    /// </summary>
    internal static unsafe void RoomAdvancedPage_OnClickedUseZones(CRoomAdvancedPage* pThis) {
        int state;
        state = ryr((CClxCheckBox*)((nint)pThis + 2472));
        if ((state == 0)) {
            mts(pThis, 0);
        } else {
            if ((state != 1)) {
                return;
            }
            mts(pThis, 1);
        }
        mto(pThis);
    }

    internal static unsafe void RoomAdvancedPage_OnClickedModel4(CRoomAdvancedPage* pThis) {
        int model;
        model = *(int*)((nint)pThis + 144);
        // The model at offset 144 changes only when it differs, so choosing the current model
        // again does nothing. The new value is stored before mtu runs silently and before mtr
        // restyles the controls for it. RoomAdvancedPage_OnClickedModel3,
        // RoomAdvancedPage_OnClickedModel2 and RoomAdvancedPage_OnClickedModel1 do the same for
        // models 3, 2 and 1.
        if ((model != 4)) {
            *(int*)((nint)pThis + 144) = 4;
            mtu(pThis, 0);
            mtr(pThis, (IModel)(*(int*)((nint)pThis + 144)));
        }
    }

    internal static unsafe void RoomAdvancedPage_OnClickedModel3(CRoomAdvancedPage* pThis) {
        int model;
        model = *(int*)((nint)pThis + 144);
        if ((model != 3)) {
            *(int*)((nint)pThis + 144) = 3;
            mtu(pThis, 0);
            mtr(pThis, (IModel)(*(int*)((nint)pThis + 144)));
        }
    }

    internal static unsafe void RoomAdvancedPage_OnClickedModel2(CRoomAdvancedPage* pThis) {
        int model;
        model = *(int*)((nint)pThis + 144);
        if ((model != 2)) {
            *(int*)((nint)pThis + 144) = 2;
            mtu(pThis, 0);
            mtr(pThis, (IModel)(*(int*)((nint)pThis + 144)));
        }
    }

    internal static unsafe void RoomAdvancedPage_OnClickedModel1(CRoomAdvancedPage* pThis) {
        int model;
        model = *(int*)((nint)pThis + 144);
        if ((model != 1)) {
            *(int*)((nint)pThis + 144) = 1;
            mtu(pThis, 0);
            mtr(pThis, (IModel)(*(int*)((nint)pThis + 144)));
        }
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4447(CRoomAdvancedPage* pThis) {
        // Single-field handlers validate with aGiveMsg 0, so an invalid entry is skipped silently
        // here and reported only by the full check in RoomAdvancedPage_OnKillActive.
        mud(pThis, 0);
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4448(CRoomAdvancedPage* pThis) {
        // Edit 4448 is the one at offset 2192, so this stores through Room_SetValue88 without a
        // message.
        muc(pThis, 0);
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4449(CRoomAdvancedPage* pThis) {
        // Edits 4449, 4451 and 4453 go to mtz, mty and mtx. mtw calls the same three with messages
        // on.
        mtz(pThis, 0);
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4450(CRoomAdvancedPage* pThis) {
        // Edit 4450 is the one at offset 1912, stored through Room_SetValue80.
        mua(pThis, 0);
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4451(CRoomAdvancedPage* pThis) {
        mty(pThis, 0);
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4452(CRoomAdvancedPage* pThis) {
        // Edit 4452 is the one at offset 1632, stored through Room_SetValue84.
        mub(pThis, 0);
    }

    internal static unsafe void RoomAdvancedPage_OnKillFocusEdit4453(CRoomAdvancedPage* pThis) {
        mtx(pThis, 0);
    }

    internal static unsafe int RoomAdvancedPage_OnSetActive(CRoomAdvancedPage* pThis) {
        // RoomAdvancedPage_RefreshFromRoom runs only when PropertyPageOnSetActive returns nonzero.
        // A zero result is passed on and nothing is
        // refreshed.
        if (PropertyPageOnSetActive((CPropertyPage*)pThis) != 0) {
            RoomAdvancedPage_RefreshFromRoom(pThis);
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Custom do data exchange so that DDX can put the control values in the fields.
    /// </summary>
    internal static unsafe void RoomDefinitionPage_DoDataExchange(CRoomDefinitionPage* pThis, CDataExchange* pDX) {
        // The base exchange through rsy runs first, then ID 4413 is bound ahead of the rest at
        // offset 2596. The number edits at 3296, 3716, 3996, 4136, 4276 and 4416 (IDs 4414, 4411,
        // 4409, 4408, 4407 and 4406) are the wall edits that RoomDefinitionPage_LoadWallValues
        // fills and mvu to mvz store.
        rsy((CClxPropertyPage*)pThis, pDX);
        DDX_Control(pDX, 4413, (CWnd*)((nint)pThis + 2596));
        DDX_Control(pDX, 4430, (CWnd*)((nint)pThis + 580));
        DDX_Control(pDX, 4438, (CWnd*)((nint)pThis + 664));
        DDX_Control(pDX, 4437, (CWnd*)((nint)pThis + 748));
        DDX_Control(pDX, 4436, (CWnd*)((nint)pThis + 832));
        DDX_Control(pDX, 4435, (CWnd*)((nint)pThis + 916));
        DDX_Control(pDX, 4434, (CWnd*)((nint)pThis + 1000));
        DDX_Control(pDX, 4433, (CWnd*)((nint)pThis + 1084));
        DDX_Control(pDX, 4432, (CWnd*)((nint)pThis + 1168));
        DDX_Control(pDX, 4431, (CWnd*)((nint)pThis + 1252));
        DDX_Control(pDX, 4428, (CWnd*)((nint)pThis + 1336));
        DDX_Control(pDX, 4427, (CWnd*)((nint)pThis + 1420));
        DDX_Control(pDX, 4426, (CWnd*)((nint)pThis + 1504));
        DDX_Control(pDX, 4425, (CWnd*)((nint)pThis + 1588));
        DDX_Control(pDX, 4424, (CWnd*)((nint)pThis + 1672));
        DDX_Control(pDX, 4423, (CWnd*)((nint)pThis + 1756));
        DDX_Control(pDX, 4422, (CWnd*)((nint)pThis + 1840));
        DDX_Control(pDX, 4421, (CWnd*)((nint)pThis + 1924));
        DDX_Control(pDX, 4443, (CWnd*)((nint)pThis + 2008));
        DDX_Control(pDX, 4442, (CWnd*)((nint)pThis + 2092));
        DDX_Control(pDX, 4441, (CWnd*)((nint)pThis + 2176));
        khj((CClxPropertyPage*)pThis, pDX, 4440, (CClxStatic*)((nint)pThis + 2260));
        khj((CClxPropertyPage*)pThis, pDX, 4439, (CClxStatic*)((nint)pThis + 2344));
        khj((CClxPropertyPage*)pThis, pDX, 4420, (CClxButton*)((nint)pThis + 2428));
        khj((CClxPropertyPage*)pThis, pDX, 4419, (CClxButton*)((nint)pThis + 2512));
        khj((CClxPropertyPage*)pThis, pDX, 4418, (CClxNumEdit*)((nint)pThis + 2736));
        khj((CClxPropertyPage*)pThis, pDX, 4417, (CClxNumEdit*)((nint)pThis + 2876));
        khj((CClxPropertyPage*)pThis, pDX, 4416, (CClxNumEdit*)((nint)pThis + 3016));
        khj((CClxPropertyPage*)pThis, pDX, 4415, (CClxNumEdit*)((nint)pThis + 3156));
        khj((CClxPropertyPage*)pThis, pDX, 4414, (CClxNumEdit*)((nint)pThis + 3296));
        khj((CClxPropertyPage*)pThis, pDX, 4412, (CClxNumEdit*)((nint)pThis + 3576));
        khj((CClxPropertyPage*)pThis, pDX, 4411, (CClxNumEdit*)((nint)pThis + 3716));
        khj((CClxPropertyPage*)pThis, pDX, 4410, (CClxNumEdit*)((nint)pThis + 3856));
        khj((CClxPropertyPage*)pThis, pDX, 4409, (CClxNumEdit*)((nint)pThis + 3996));
        khj((CClxPropertyPage*)pThis, pDX, 4408, (CClxNumEdit*)((nint)pThis + 4136));
        khj((CClxPropertyPage*)pThis, pDX, 4407, (CClxNumEdit*)((nint)pThis + 4276));
        khj((CClxPropertyPage*)pThis, pDX, 4406, (CClxNumEdit*)((nint)pThis + 4416));
        khj((CClxPropertyPage*)pThis, pDX, 4405, (CClxListBox*)((nint)pThis + 4556));
    }

    internal static unsafe AFX_MSGMAP* RoomDefinitionPage_GetMessageMap(CRoomDefinitionPage* pThis) {
        return RoomDefinitionPage_MessageMap();
    }

    /// <summary>
    /// mvs runs first. If it fails, mvt is not called.
    /// </summary>
    internal static unsafe int RoomDefinitionPage_StoreLengthAndWidth(CRoomDefinitionPage* pThis, int aGiveMsg) {
        int result;
        if (mvs(pThis, aGiveMsg) != 0 && mvt(pThis, aGiveMsg) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Function to update several edit boxes on the room definition
    /// page according with values set in the room advanced page
    /// </summary>
    internal static unsafe void RoomDefinitionPage_LoadWallValues(CRoomDefinitionPage* pThis) {
        // Each wall value is read from the room handle at offset 140 with swo and written into its
        // edit. The pairs are: edit 4276 with wall 1, 3716 with 2, 3296 with 3, 3996 with 4, 4416
        // with 5, and 4136 with 0. mvu to mvz store back through the same pairs, so loading and
        // then storing returns each wall to its own index.
        rnv((CClxNumEdit*)((nint)pThis + 4276), swo(*(int*)((nint)pThis + 140), (EWallIndex)1));
        rnv((CClxNumEdit*)((nint)pThis + 3716), swo(*(int*)((nint)pThis + 140), (EWallIndex)2));
        rnv((CClxNumEdit*)((nint)pThis + 3296), swo(*(int*)((nint)pThis + 140), (EWallIndex)3));
        rnv((CClxNumEdit*)((nint)pThis + 3996), swo(*(int*)((nint)pThis + 140), (EWallIndex)4));
        rnv((CClxNumEdit*)((nint)pThis + 4416), swo(*(int*)((nint)pThis + 140), (EWallIndex)5));
        rnv((CClxNumEdit*)((nint)pThis + 4136), swo(*(int*)((nint)pThis + 140), (EWallIndex)0));
    }

    /// <summary>
    /// Walls are stored in the order 1, 2, 3, 4, 5, 0, and the first failing edit stops the chain.
    /// For example, if mvw fails, walls 1 and 2 are already stored, while walls 3, 4, 5 and 0 keep
    /// their old values.
    /// </summary>
    internal static unsafe int RoomDefinitionPage_StoreWallValues(CRoomDefinitionPage* pThis, int aGiveMsg) {
        int result;
        if (mvu(pThis, aGiveMsg) != 0 && mvv(pThis, aGiveMsg) != 0 && mvw(pThis, aGiveMsg) != 0 &&
        mvx(pThis, aGiveMsg) != 0 && mvy(pThis, aGiveMsg) != 0 && mvz(pThis, aGiveMsg) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    internal static unsafe int RoomDefinitionPage_StoreRoomValue48(CRoomDefinitionPage* pThis, int aGiveMsg) {
        // The result of mwa is returned unchanged.
        return mwa(pThis, aGiveMsg);
    }

    internal static unsafe int RoomDefinitionPage_OnSetActive(CRoomDefinitionPage* pThis) {
        int result;
        // The result of PropertyPageOnSetActive is returned as is. RoomAdvancedPage_OnSetActive
        // instead turns any nonzero result into 1.
        result = PropertyPageOnSetActive((CPropertyPage*)pThis);
        if (result != 0) {
            // RoomDefinitionPage_SetToggleState runs with 0 before
            // RoomDefinitionPage_RefreshMonitor, and both run only when PropertyPageOnSetActive
            // returns nonzero.
            RoomDefinitionPage_SetToggleState(pThis, 0);
            RoomDefinitionPage_RefreshMonitor(pThis);
        }
        return result;
    }

    /// <summary>
    /// The edit at offset 4276 (ID 4407) holds wall 1. Its value is written through swn only when
    /// rnu passes; otherwise the room is left unchanged and 0 is returned.
    /// </summary>
    internal static unsafe int mvu(CRoomDefinitionPage* pThis, int aGiveMsg) {
        CRoomDefinitionPage* edit;
        edit = (CRoomDefinitionPage*)((nint)pThis + 4276);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        swn(*(int*)((nint)pThis + 140), (EWallIndex)1, rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The edit at offset 3716 (ID 4411) holds wall 2 and follows the same check-then-store
    /// pattern.
    /// </summary>
    internal static unsafe int mvv(CRoomDefinitionPage* pThis, int aGiveMsg) {
        CRoomDefinitionPage* edit;
        edit = (CRoomDefinitionPage*)((nint)pThis + 3716);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        swn(*(int*)((nint)pThis + 140), (EWallIndex)2, rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The edit at offset 3296 (ID 4414) holds wall 3.
    /// </summary>
    internal static unsafe int mvw(CRoomDefinitionPage* pThis, int aGiveMsg) {
        CRoomDefinitionPage* edit;
        edit = (CRoomDefinitionPage*)((nint)pThis + 3296);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        swn(*(int*)((nint)pThis + 140), (EWallIndex)3, rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The edit at offset 3996 (ID 4409) holds wall 4.
    /// </summary>
    internal static unsafe int mvx(CRoomDefinitionPage* pThis, int aGiveMsg) {
        CRoomDefinitionPage* edit;
        edit = (CRoomDefinitionPage*)((nint)pThis + 3996);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        swn(*(int*)((nint)pThis + 140), (EWallIndex)4, rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The edit at offset 4416 (ID 4406) holds wall 5.
    /// </summary>
    internal static unsafe int mvy(CRoomDefinitionPage* pThis, int aGiveMsg) {
        CRoomDefinitionPage* edit;
        edit = (CRoomDefinitionPage*)((nint)pThis + 4416);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        swn(*(int*)((nint)pThis + 140), (EWallIndex)5, rnw((CClxNumEdit*)edit));
        return 1;
    }

    /// <summary>
    /// The edit at offset 4136 (ID 4408) holds wall 0. It is stored last in
    /// RoomDefinitionPage_StoreWallValues.
    /// </summary>
    internal static unsafe int mvz(CRoomDefinitionPage* pThis, int aGiveMsg) {
        CRoomDefinitionPage* edit;
        edit = (CRoomDefinitionPage*)((nint)pThis + 4136);
        if (rnu((CClxNumEdit*)edit, aGiveMsg) == 0) {
            return 0;
        }
        swn(*(int*)((nint)pThis + 140), (EWallIndex)0, rnw((CClxNumEdit*)edit));
        return 1;
    }
}
