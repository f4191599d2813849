/*
 * Gathers small helpers for an MFC-style application. Most of them read or write a field at a
 * fixed byte offset inside a native object, or pass the handle stored in that object to a Win32 or
 * framework call. GenerateBlock does the main computation: it turns a room's size and a luminaire
 * type's spacing limits into ranges of luminaires per side, and hands them to qbs until a count is
 * accepted. It tries an unrotated layout first, then a quarter-turned one. The document helpers
 * reach the application object through the MFC module state rather than through the document. The
 * two factory methods allocate raw blocks and construct them in place, freeing the block if
 * construction throws.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Searches counts upward from n_req until qbs returns nonzero, and returns that value; res_nw
    /// and res_nl are only passed on to qbs. It returns 0 if no count up to the largest grid the
    /// minimum spacings allow is accepted. In that case res_rotation holds the last orientation
    /// tried, or is left untouched if the loop never ran.
    /// </summary>
    internal unsafe static short GenerateBlock(CRoom* pR, CLumType* pLt, float n_req, int* res_nw, int* res_nl, float* res_rotation)
    {
        short result = 0;
        // The room's width, length and work-plane level are floats at offsets 24, 28 and 36 of the
        // room object.
        float width = *(float*)((byte*)pR + 24);
        float length = *(float*)((byte*)pR + 28);
        float workPlane = *(float*)((byte*)pR + 36);
        // The spacing limits scale with this height, so Room_GetHeight(pR) must lie above the work
        // plane. A
        // height at or below zero makes the upper spacing limits zero or negative.
        float height = (float)((double)Room_GetHeight(pR) - (double)workPlane);

        // A zero from LumSpacing_HasMaxSpacingA or LumSpacing_HasMaxSpacingB means no upper spacing
        // limit. float.MaxValue then makes ceil(size
        // / MaxValue) = 1 for any positive side. Example: a ratio of 1.5 at height 2.5 gives 3.75,
        // so a width of 6 needs ceil(1.6) = 2 across.
        float maxSpacingA = LumSpacing_HasMaxSpacingA(CLumType_GetSpacing(pLt)) != 0 ? (float)((double)LumSpacing_GetMaxRatioA(CLumType_GetSpacing(pLt)) * (double)height) : float.MaxValue;
        float maxSpacingB = LumSpacing_HasMaxSpacingB(CLumType_GetSpacing(pLt)) != 0 ? (float)((double)LumSpacing_GetMaxRatioB(CLumType_GetSpacing(pLt)) * (double)height) : float.MaxValue;
        // A non-positive minimum spacing is replaced by the smallest normal float, so the division
        // below gives a huge quotient and the cap of 100 decides the limit. Example: a minimum of
        // 0 on a width of 6 gives floor(6 / 1.2E-38), which is capped to 100.
        float minSpacingA = LumSpacing_GetMinSpacingA(CLumType_GetSpacing(pLt)) > 0f ? LumSpacing_GetMinSpacingA(CLumType_GetSpacing(pLt)) : 1.17549435E-38f;
        float minSpacingB = LumSpacing_GetMinSpacingB(CLumType_GetSpacing(pLt)) > 0f ? LumSpacing_GetMinSpacingB(CLumType_GetSpacing(pLt)) : 1.17549435E-38f;

        // Lower bounds per side. The A limit applies across the width and B along the length; the
        // rotated pair swaps them, so a turned layout checks the width against the B limit.
        int minAcrossWidth = (int)ceil(width / maxSpacingA);
        int minAlongLength = (int)ceil(length / maxSpacingB);
        int minAcrossWidthRotated = (int)ceil(width / maxSpacingB);
        int minAlongLengthRotated = (int)ceil(length / maxSpacingA);

        // Upper bounds per side, each capped at 100. Example: a minimum A spacing of 0.5 on a
        // width of 6 gives floor(12) = 12 across. A side shorter than its minimum spacing gives 0,
        // which disables that orientation in the loop.
        int maxAcrossWidth = (int)Math.Min(100f, floor(width / minSpacingA));
        int maxAlongLength = (int)Math.Min(100f, floor(length / minSpacingB));
        int maxAcrossWidthRotated = (int)Math.Min(100f, floor(width / minSpacingB));
        int maxAlongLengthRotated = (int)Math.Min(100f, floor(length / minSpacingA));

        // The search starts at the requested count rounded up, never below 1; n_req = 4.2 starts
        // at 5. It ends at the larger of the two orientations' largest grids. If the start already
        // exceeds that, the loop never runs and 0 is returned.
        int count = (int)Math.Max(1f, ceil(n_req));
        int maxCount = Math.Max(maxAlongLength * maxAcrossWidth, maxAlongLengthRotated * maxAcrossWidthRotated);

        while (count <= maxCount)
        {
            // Counts of 4 or more need at least 2 in each direction: minRows raises the lower
            // across bound and the divisor that sets the upper across bound.
            int minRows = count <= 3 ? 1 : 2;
            // Skipping this orientation when nothing fits along the length also keeps the count
            // from being divided by zero below.
            if (maxAlongLength > 0)
            {
                // Across must be large enough that count / across stays within maxAlongLength, and
                // small enough that count / across keeps at least minAlongLength. Example: count
                // 5, maxAlongLength 4, minAcrossWidth 1, minAlongLength 1 and maxAcrossWidth 6
                // give minRows 2, lower = max(ceil(1.25), 2) = 2 and upper = min(6, floor(5 / 2))
                // = 2.
                int lowerAcross = (int)Math.Max(ceil((float)count / maxAlongLength), (float)Math.Max(minAcrossWidth, minRows));
                int upperAcross = (int)Math.Min((float)maxAcrossWidth, floor((float)count / Math.Max(minAlongLength, minRows)));
                *res_rotation = 0f;
                // The rotation is written before each call, so when qbs succeeds, res_rotation
                // matches the orientation it accepted.
                result = qbs(count, lowerAcross, upperAcross, width, length, res_nw, res_nl);
            }
            // The quarter-turn layout is tried only when the unrotated one failed or was skipped,
            // so for the same count the unrotated grid wins.
            if (result == 0 && maxAlongLengthRotated > 0)
            {
                int lowerAcross = (int)Math.Max(ceil((float)count / maxAlongLengthRotated), (float)Math.Max(minAcrossWidthRotated, minRows));
                int upperAcross = (int)Math.Min((float)maxAcrossWidthRotated, floor((float)count / Math.Max(minAlongLengthRotated, minRows)));
                *res_rotation = 1.57079637f;
                result = qbs(count, lowerAcross, upperAcross, width, length, res_nw, res_nl);
            }
            count++;
            if (result != 0)
            {
                break;
            }
        }
        return result;
    }

    internal unsafe static HICON__* WinAppLoadIcon(CWinApp* self, uint nIDResource)
    {
        // The identifier is cut to 16 bits and cast to a pointer, as MAKEINTRESOURCE does.
        // Resource type 14 is RT_GROUP_ICON, so AfxFindResourceHandle picks the module holding
        // that icon group, and LoadIconA loads from it.
        ushort resourceId = (ushort)nIDResource;
        return LoadIconA(AfxFindResourceHandle((sbyte*)resourceId, 14), (sbyte*)resourceId);
    }

    /// <summary>
    /// Exchanges no controls, so nothing moves between the dialog and its data.
    /// </summary>
    internal unsafe static void AboutDlgDoDataExchange(CAboutDlg* self, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* AboutDlgGetMessageMap(CAboutDlg* self)
    {
        return AboutDlgMessageMap();
    }

    /// <summary>
    /// Returning nonzero from WM_SETCURSOR halts further processing. For the two children at
    /// offsets 252 and 372 the cursor held at 476 therefore stays in place. Every other window gets
    /// the default handling from WndDefault.
    /// </summary>
    internal unsafe static int AboutDlgOnSetCursor(CAboutDlg* self, CWnd* pWnd, uint nHitTest, uint message)
    {
        // Both children are embedded in the dialog object, so they are recognised by address
        // rather than by handle or control ID.
        if ((byte*)pWnd == (byte*)self + 252 || (byte*)pWnd == (byte*)self + 372)
        {
            SetCursor(*(int*)((byte*)self + 476));
            return 1;
        }
        return WndDefault((CWnd*)self);
    }

    internal unsafe static int GetAppValue224(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 224);
    }

    internal unsafe static int GetAppValue232(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 232);
    }

    /// <summary>
    /// The signal number is ignored; every floating-point signal leads to the same error report.
    /// </summary>
    internal static void floating_point_error_handler(int aSig)
    {
        error(4, 242);
    }

    internal unsafe static AFX_MSGMAP* AppGetMessageMap(CCalculuxApp* self)
    {
        return AppMessageMap();
    }

    internal unsafe static CCalculuxProductSelector GetProductSelector(CCalculuxApp* self)
    {
        // The 32-bit value at offset 168 is a GCHandle stored as an integer and must still be
        // allocated when read. Target is cast, so an object of another type throws
        // InvalidCastException.
        IntPtr value = new IntPtr(*(int*)((byte*)self + 168));
        GCHandle handle = (GCHandle)value;
        return (CCalculuxProductSelector)handle.Target;
    }

    internal unsafe static int IsProductEnabled(CCalculuxApp* self)
    {
        // Only state 4 counts as enabled. States 1 and 2 and any other value each pass a different
        // code to error and return 0, so every 0 result has already gone through error.
        int state = *(int*)((byte*)self + 172);
        int result;
        if (state == 4)
        {
            result = 1;
        }
        else
        {
            result = 0;
            if (state != 1)
            {
                if (state != 2)
                {
                    error(2, 364);
                }
                else
                {
                    error(2, 365);
                }
            }
            else
            {
                error(2, 366);
            }
        }
        return result;
    }

    internal unsafe static int GetCheckedAppValue716(CCalculuxApp* self)
    {
        int result = 0;
        // Returns 0 unless the field at 176 equals 1. When it does and the field at 1024 is zero,
        // the result of qel replaces the stored value at 716.
        if (*(int*)((byte*)self + 176) == 1)
        {
            if (*(int*)((byte*)self + 1024) == 0)
            {
                result = qel(self);
            }
            else
            {
                result = *(int*)((byte*)self + 716);
            }
        }
        return result;
    }

    internal unsafe static int GetCheckedAppValue668(CCalculuxApp* self)
    {
        int result = 0;
        // Same conditions as GetCheckedAppValue716, for the field at 668.
        if (*(int*)((byte*)self + 176) == 1)
        {
            if (*(int*)((byte*)self + 1024) == 0)
            {
                result = qel(self);
            }
            else
            {
                result = *(int*)((byte*)self + 668);
            }
        }
        return result;
    }

    internal unsafe static int GetCheckedAppValue392(CCalculuxApp* self)
    {
        int result;
        // Unlike the 716 and 668 readers, this skips the check at 176. It returns the stored value
        // whenever the field at 1024 is nonzero, and otherwise the result of qel.
        if (*(int*)((byte*)self + 1024) == 0)
        {
            result = qel(self);
        }
        else
        {
            result = *(int*)((byte*)self + 392);
        }
        return result;
    }

    internal unsafe static int GetCheckedAppValue396(CCalculuxApp* self)
    {
        int result;
        // Same rule as GetCheckedAppValue392, for offset 396.
        if (*(int*)((byte*)self + 1024) == 0)
        {
            result = qel(self);
        }
        else
        {
            result = *(int*)((byte*)self + 396);
        }
        return result;
    }

    internal unsafe static int GetCheckedAppValue400(CCalculuxApp* self)
    {
        int result;
        // Same rule as GetCheckedAppValue392, for offset 400.
        if (*(int*)((byte*)self + 1024) == 0)
        {
            result = qel(self);
        }
        else
        {
            result = *(int*)((byte*)self + 400);
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeGCHandle(mm* self)
    {
        // The first 32-bit word holds a GCHandle as an integer. It is freed and then zeroed, so
        // the object no longer refers to the released handle. Calling again on the zeroed word
        // throws InvalidOperationException from the conversion.
        IntPtr value = new IntPtr(*(int*)self);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Follows a C++ new-expression: 220 bytes are allocated and the constructor qeu runs only on a
    /// non-null block. If qeu throws, the finally block frees the block through OperatorDelete before the
    /// exception propagates. A null block yields a null result.
    /// </summary>
    internal unsafe static CObject* CreateChildWindowObject()
    {
        CCalculuxChildWindow* memory = (CCalculuxChildWindow*)@new(220U);
        bool constructed = false;
        CCalculuxChildWindow* result;
        try
        {
            if (memory != null)
            {
                result = qeu(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&OperatorDelete, (void*)memory);
            }
        }
        return (CObject*)result;
    }

    internal unsafe static CRuntimeClass* GetChildWindowBaseClass()
    {
        return CMDIChildWndRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* ChildWindowGetMessageMap(CCalculuxChildWindow* self)
    {
        return ChildWindowMessageMap();
    }

    internal unsafe static void MDIChildWndForwardToFrame(CMDIChildWnd* self)
    {
        // Destruction forwards straight to the frame-window destructor and does no cleanup of its
        // own.
        FrameWndDestructor((CFrameWnd*)self);
    }

    internal unsafe static int ChildWindowGetToolTipText(CCalculuxChildWindow* self, uint aID, ATL.CString* aTipText)
    {
        // Without an MDI frame this returns 0 and leaves aTipText as it is; otherwise the main
        // frame answers the request for aID.
        CCalculuxMainFrame* mainFrame = (CCalculuxMainFrame*)MDIChildWndGetMDIFrame((CMDIChildWnd*)self);
        if (mainFrame == null)
        {
            return 0;
        }
        return MainFrameGetToolTipText(mainFrame, aID, aTipText);
    }

    internal unsafe static CCalculuxProject* DocumentGetProject(CCalculuxDocument* self)
    {
        // The project pointer is the 32-bit value at offset 100; DocumentPrepareCalculation reads
        // the same slot directly.
        return (CCalculuxProject*)*(int*)((byte*)self + 100);
    }

    internal unsafe static int ProjectGetListSize(CCalculuxProject* self)
    {
        // The count comes from the list embedded at offset 488 of the project; its address is
        // computed, not read from a stored pointer.
        return ListMLCalculation_GetCount((CListMLCalculation*)((byte*)self + 488));
    }

    internal unsafe static CObject* CreateDocumentObject()
    {
        // Same guarded construction as CreateChildWindowObject, here for a 144-byte document built
        // by qfy. The last document field used in these helpers, the int at offset 140, ends
        // exactly at that size.
        CCalculuxDocument* memory = (CCalculuxDocument*)@new(144U);
        bool constructed = false;
        CCalculuxDocument* result;
        try
        {
            if (memory != null)
            {
                result = qfy(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&OperatorDelete, (void*)memory);
            }
        }
        return (CObject*)result;
    }

    internal unsafe static CRuntimeClass* GetDocumentBaseClass()
    {
        return CDocumentRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* DocumentGetMessageMap(CCalculuxDocument* self)
    {
        return DocumentMessageMap();
    }

    internal unsafe static CCalculuxApp* DocumentGetApp(CCalculuxDocument* self)
    {
        // The document argument is unused. The application pointer is the 32-bit value at offset 4
        // of the MFC module state, the same read DocumentRunIfProductEnabled makes inline.
        return (CCalculuxApp*)*(int*)((byte*)AfxGetModuleState() + 4);
    }

    internal unsafe static CPreferences* DocumentGetPreferences(CCalculuxDocument* self)
    {
        // Preferences are the pointer stored at offset 164 of the application object, returned as
        // found.
        return (CPreferences*)*(int*)((byte*)DocumentGetApp(self) + 164);
    }

    /// <summary>
    /// Changes nothing on the command UI it is given.
    /// </summary>
    internal unsafe static void DocumentOnUpdateNoOp1(CCalculuxDocument* self, CCmdUI* apCmdUI)
    {
    }

    internal unsafe static void DocumentOnUpdateNoOp2(CCalculuxDocument* self, CCmdUI* apCmdUI)
    {
    }

    /// <summary>
    /// The enum is stored as its int value at offset 104 with no range check; DocumentGetState
    /// reads the next field, at 108.
    /// </summary>
    internal unsafe static void DocumentSetFileType(CCalculuxDocument* self, EApplicationFileType aFileType)
    {
        *(int*)((byte*)self + 104) = (int)aFileType;
    }

    internal unsafe static int DocumentPrepareCalculation(CCalculuxDocument* self)
    {
        int result;
        // The order of checks matters. The check at offset 284 of the project runs only when the
        // application field at 244 is nonzero, and error is called only when that check gives 0 or
        // less. Any reply from error other than 6 stops with 0; a reply of 6 carries on as if the
        // checks had passed.
        if (*(int*)((byte*)DocumentGetApp(self) + 244) != 0 && msv((dd*)(*(int*)((byte*)self + 100) + 284)) <= 0 && error(5, 192) != 6)
        {
            result = 0;
        }
        else
        {
            // Both steps get the application value at offset 32. qay runs only when msq returned
            // nonzero, so the result is 0 if msq fails and otherwise the result of qay.
            result = msq(*(int*)((byte*)self + 88), *(int*)((byte*)DocumentGetApp(self) + 32));
            if (result != 0)
            {
                result = qay(*(int*)((byte*)self + 92), *(int*)((byte*)DocumentGetApp(self) + 32));
            }
        }
        return result;
    }

    internal unsafe static void DocumentCommandHandler1(CCalculuxDocument* self)
    {
        qgv(self);
    }

    internal unsafe static void DocumentCommandHandler2(CCalculuxDocument* self)
    {
        qgt(self);
    }

    internal unsafe static void DocumentCommandHandler3(CCalculuxDocument* self)
    {
        qhh(self);
    }

    internal unsafe static void ListGROnFreePointRelease(CListGROnFreePointCalculation* self)
    {
        ListGROnFreePointCalculation_DeleteAll((cr*)self);
    }

    internal unsafe static void DocumentShowPlanView(CCalculuxDocument* self)
    {
        OpenDocumentView(self, EViewType.Plan, 0, 0);
    }

    internal unsafe static void DocumentRefresh(CCalculuxDocument* self)
    {
        DocumentRedrawViews(self, 0);
    }

    internal unsafe static void DocumentRunIfProductEnabled(CCalculuxDocument* self)
    {
        // When the product is not enabled, IsProductEnabled has already called error, and qik is
        // skipped here without another report.
        if (IsProductEnabled((CCalculuxApp*)*(int*)((byte*)AfxGetModuleState() + 4)) != 0)
        {
            qik(self);
        }
    }

    internal unsafe static void ListMICalculationRelease(CListMICalculation* self)
    {
        ListMICalculation_DeleteAll(self);
    }

    internal unsafe static void ListTICalculationRelease(CListTICalculation* self)
    {
        ListTICalculation_DeleteAll(self);
    }

    internal unsafe static void ListMLCalculationRelease(CListMLCalculation* self)
    {
        ListMLCalculation_DeleteAll(self);
    }

    internal unsafe static int DocumentGetState(CCalculuxDocument* self)
    {
        return *(int*)((byte*)self + 108);
    }

    internal unsafe static void DocumentGetBounds(CCalculuxDocument* self, D3* aTopLeft, D3* aBotRight)
    {
        D3_Assign(aTopLeft, (D3*)((byte*)self + 112));
        D3_Assign(aBotRight, (D3*)((byte*)self + 124));
    }

    internal unsafe static void SetCalcHasBeenAddedSinceLastShowResults(CCalculuxDocument* self, int aCalcHasBeenAddedSinceLastShowResults)
    {
        *(int*)((byte*)self + 140) = aCalcHasBeenAddedSinceLastShowResults;
    }

    internal unsafe static int GetCalcHasBeenAddedSinceLastShowResults(CCalculuxDocument* self)
    {
        return *(int*)((byte*)self + 140);
    }

    internal unsafe static void ReleaseList(std.bi* self)
    {
        StdListBi_Tidy(self);
    }

    internal unsafe static void ReleaseList(std.bo* self)
    {
        StdListBo_Tidy(self);
    }

    internal unsafe static void ReleaseList(std.bq* self)
    {
        StdListBq_Tidy(self);
    }

    internal unsafe static void ReleaseList(std.bz* self)
    {
        StdListBz_Tidy(self);
    }

    internal unsafe static void DeallocateNode(std.dy* self, std.dx._Node* _Ptr, uint count)
    {
        // The count argument is ignored; each call frees exactly one node with delete.
        delete((void*)_Ptr);
    }

    internal unsafe static void DeallocateNode(std.ee* self, std.ed._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static void DeallocateNode(std.eg* self, std.ef._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static void DeallocateNode(std.eo* self, std.en._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static int MenuDeleteMenu(CMenu* self, uint nPosition, uint nFlags)
    {
        // The Win32 menu handle is the 32-bit value at offset 4 of the CMenu object.
        return DeleteMenu(*(int*)((byte*)self + 4), nPosition, nFlags);
    }

    internal unsafe static CMenu* MenuGetSubMenu(CMenu* self, int nPos)
    {
        // GetSubMenu returns a null handle when the position holds no popup; the handle is then
        // wrapped by MenuFromHandle.
        return MenuFromHandle(GetSubMenu(*(int*)((byte*)self + 4), nPos));
    }

    internal unsafe static int MenuModifyMenu(CMenu* self, uint nPosition, uint nFlags, uint nIDNewItem, sbyte* lpszNewItem)
    {
        return ModifyMenuA(*(int*)((byte*)self + 4), nPosition, nFlags, nIDNewItem, lpszNewItem);
    }

    internal unsafe static CMenu* WndGetMenu(CWnd* self)
    {
        // Window helpers take the HWND from offset 32 of the CWnd object, while menu helpers use
        // offset 4 of CMenu.
        return MenuFromHandle(GetMenu(*(int*)((byte*)self + 32)));
    }

    internal unsafe static void WndDrawMenuBar(CWnd* self)
    {
        DrawMenuBar(*(int*)((byte*)self + 32));
    }

    internal unsafe static void WndSetRedraw(CWnd* self, int bRedraw)
    {
        // Message 11 is WM_SETREDRAW; bRedraw travels in wParam and lParam is 0.
        SendMessageA(*(int*)((byte*)self + 32), 11U, (uint)bRedraw, 0);
    }

    internal unsafe static int ToolBarHideButton(CToolBarCtrl* self, int nID, int bHide)
    {
        // Message 1028 is WM_USER + 4, TB_HIDEBUTTON. The button ID goes in wParam, and bHide is
        // cut to its low 16 bits in lParam: 1 hides and 0 shows.
        return SendMessageA(*(int*)((byte*)self + 32), 1028U, (uint)nID, (ushort)bHide);
    }

    internal unsafe static int GetAppValue572(CCalculuxApp* self)
    {
        // Each GetAppValue reader returns the raw 32-bit field at the offset in its name. The
        // fields at 668 and 716 are read through GetCheckedAppValue668 and GetCheckedAppValue716,
        // which add conditions.
        return *(int*)((byte*)self + 572);
    }

    internal unsafe static int GetAppValue576(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 576);
    }

    internal unsafe static int GetAppValue580(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 580);
    }

    internal unsafe static int GetAppValue584(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 584);
    }

    internal unsafe static int GetAppValue588(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 588);
    }

    internal unsafe static int GetAppValue592(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 592);
    }

    internal unsafe static int GetAppValue596(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 596);
    }

    internal unsafe static int GetAppValue600(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 600);
    }

    internal unsafe static int GetAppValue604(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 604);
    }

    internal unsafe static int GetAppValue608(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 608);
    }

    internal unsafe static int GetAppValue612(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 612);
    }

    internal unsafe static int GetAppValue620(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 620);
    }

    internal unsafe static int GetAppValue624(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 624);
    }

    internal unsafe static int GetAppValue628(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 628);
    }

    internal unsafe static int GetAppValue632(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 632);
    }

    internal unsafe static int GetAppValue636(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 636);
    }

    internal unsafe static int GetAppValue640(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 640);
    }

    internal unsafe static int GetAppValue644(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 644);
    }

    internal unsafe static int GetAppValue648(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 648);
    }

    internal unsafe static int GetAppValue652(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 652);
    }

    internal unsafe static int GetAppValue656(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 656);
    }

    internal unsafe static int GetAppValue660(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 660);
    }

    internal unsafe static int GetAppValue664(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 664);
    }

    internal unsafe static int GetAppValue672(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 672);
    }

    internal unsafe static int GetAppValue676(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 676);
    }

    internal unsafe static int GetAppValue680(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 680);
    }

    internal unsafe static int GetAppValue684(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 684);
    }

    internal unsafe static int GetAppValue692(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 692);
    }

    internal unsafe static int GetAppValue696(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 696);
    }

    internal unsafe static int GetAppValue700(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 700);
    }

    internal unsafe static int GetAppValue704(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 704);
    }

    internal unsafe static int GetAppValue708(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 708);
    }

    internal unsafe static int GetAppValue712(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 712);
    }

    internal unsafe static int GetAppValue720(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 720);
    }

    internal unsafe static int GetAppValue724(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 724);
    }

    internal unsafe static int GetAppValue728(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 728);
    }

    internal unsafe static int GetAppValue732(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 732);
    }

    internal unsafe static int GetAppValue736(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 736);
    }

    internal unsafe static int GetAppValue744(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 744);
    }

    internal unsafe static int GetAppValue748(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 748);
    }

    internal unsafe static int GetAppValue752(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 752);
    }

    internal unsafe static int GetAppValue756(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 756);
    }

    internal unsafe static int GetAppValue760(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 760);
    }

    internal unsafe static int GetAppValue764(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 764);
    }

    internal unsafe static int GetAppValue768(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 768);
    }

    internal unsafe static int GetAppValue772(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 772);
    }

    internal unsafe static int GetAppValue776(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 776);
    }

    internal unsafe static int GetAppValue780(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 780);
    }

    internal unsafe static int GetAppValue784(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 784);
    }

    internal unsafe static int GetAppValue788(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 788);
    }

    internal unsafe static int GetAppValue792(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 792);
    }

    internal unsafe static int GetAppValue796(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 796);
    }

    internal unsafe static int GetAppValue800(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 800);
    }

    internal unsafe static int GetAppValue804(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 804);
    }

    internal unsafe static int GetAppValue808(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 808);
    }

    internal unsafe static int GetAppValue812(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 812);
    }

    internal unsafe static int GetAppValue816(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 816);
    }

    internal unsafe static int GetAppValue820(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 820);
    }

    internal unsafe static int GetAppValue824(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 824);
    }

    internal unsafe static int GetAppValue828(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 828);
    }

    internal unsafe static int GetAppValue832(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 832);
    }

    internal unsafe static int GetAppValue836(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 836);
    }

    internal unsafe static int GetAppValue840(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 840);
    }

    internal unsafe static int GetAppValue844(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 844);
    }

    internal unsafe static int GetAppValue848(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 848);
    }

    internal unsafe static int GetAppValue852(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 852);
    }

    internal unsafe static int GetAppValue856(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 856);
    }

    internal unsafe static int GetAppValue860(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 860);
    }

    internal unsafe static int GetAppValue864(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 864);
    }

    internal unsafe static int GetAppValue856Again(CCalculuxApp* self)
    {
        // Reads offset 856, the same field as GetAppValue856.
        return *(int*)((byte*)self + 856);
    }

    internal unsafe static int GetAppValue956(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 956);
    }

    internal unsafe static int GetAppValue960(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 960);
    }

    internal unsafe static int GetAppValue964(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 964);
    }

    internal unsafe static int GetAppValue968(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 968);
    }

    internal unsafe static int GetAppValue972(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 972);
    }

    internal unsafe static int GetAppValue976(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 976);
    }

    internal unsafe static int GetAppValue980(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 980);
    }

    internal unsafe static int GetAppValue984(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 984);
    }

    internal unsafe static int GetAppValue988(CCalculuxApp* self)
    {
        return *(int*)((byte*)self + 988);
    }

    internal unsafe static CRuntimeClass* GetMainFrameBaseClass()
    {
        return CMDIFrameWndRuntimeClass();
    }

    internal unsafe static AFX_MSGMAP* MainFrameGetMessageMap(CCalculuxMainFrame* self)
    {
        return MainFrameMessageMap();
    }

    internal unsafe static void MDIFrameWndForwardToFrame(CMDIFrameWnd* self)
    {
        FrameWndDestructor((CFrameWnd*)self);
    }

    internal unsafe static void MainFrameForwardToMDIFrame(CCalculuxMainFrame* self)
    {
        // Destruction forwards to the MDI frame-window destructor and does nothing else here.
        MDIFrameWndDestructor((CMDIFrameWnd*)self);
    }

    internal unsafe static int BitmapCreateCompatibleBitmap(CBitmap* self, CDC* pDC, int nWidth, int nHeight)
    {
        // The new bitmap is made compatible with the HDC at offset 4 of pDC and attached to this
        // object; the attach result is returned.
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateCompatibleBitmap(*(int*)((byte*)pDC + 4), nWidth, nHeight));
    }

    internal unsafe static int DCCreateCompatibleDC(CDC* self, CDC* pDC)
    {
        HDC__* hdc;
        // A null source DC becomes a null HDC, for which CreateCompatibleDC makes a memory DC
        // compatible with the screen.
        if (pDC == null)
        {
            hdc = null;
        }
        else
        {
            hdc = (HDC__*)*(int*)((byte*)pDC + 4);
        }
        return DCAttach(self, CreateCompatibleDC(hdc));
    }

    internal unsafe static CBitmap* DCSelectBitmap(CDC* self, CBitmap* pBitmap)
    {
        void* hgdiobj;
        if (pBitmap == null)
        {
            hgdiobj = null;
        }
        else
        {
            hgdiobj = (void*)*(int*)((byte*)pBitmap + 4);
        }
        // Selection works on the raw HDC at offset 4 and the bitmap handle at offset 4 of pBitmap.
        // The returned object is cast to CBitmap with no type check.
        return (CBitmap*)DCSelectGdiObject(*(int*)((byte*)self + 4), hgdiobj);
    }

    internal unsafe static int DCBitBlt(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        HDC__* hdcSrc;
        // A null source DC is passed as a null HDC, which BitBlt accepts only for raster
        // operations that do not use a source.
        if (pSrcDC == null)
        {
            hdcSrc = null;
        }
        else
        {
            hdcSrc = (HDC__*)*(int*)((byte*)pSrcDC + 4);
        }
        return BitBlt(*(int*)((byte*)self + 4), x, y, nWidth, nHeight, hdcSrc, xSrc, ySrc, dwRop);
    }

    internal unsafe static int DCStretchBlt(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint dwRop)
    {
        HDC__* hdcSrc;
        // As in DCBitBlt, a null source DC becomes a null HDC for StretchBlt.
        if (pSrcDC == null)
        {
            hdcSrc = null;
        }
        else
        {
            hdcSrc = (HDC__*)*(int*)((byte*)pSrcDC + 4);
        }
        return StretchBlt(*(int*)((byte*)self + 4), x, y, nWidth, nHeight, hdcSrc, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
    }

    internal unsafe static void WndShowScrollBar(CWnd* self, uint nBar, int bShow)
    {
        ShowScrollBar(*(int*)((byte*)self + 32), (int)nBar, bShow);
    }

    internal unsafe static void WndCallDefault(CWnd* self)
    {
        WndDefault(self);
    }

    internal unsafe static void WndMouseCallDefault(CWnd* self, uint nFlags, CPoint point)
    {
        // The flags and point are ignored; Default passes on the message currently being handled.
        WndDefault(self);
    }

    internal unsafe static CFrameWnd* IPFrameGetDocFrame(COleIPFrameWnd* self)
    {
        // The document frame pointer is at offset 248, and the main frame pointer just before it
        // at 244.
        return (CFrameWnd*)*(int*)((byte*)self + 248);
    }

    internal unsafe static CFrameWnd* IPFrameGetMainFrame(COleIPFrameWnd* self)
    {
        return (CFrameWnd*)*(int*)((byte*)self + 244);
    }

    internal unsafe static Pos* ProjectGetPosition(CCalculuxProject* self)
    {
        // Returns the address of the position inside the project, so writes through it change the
        // project itself.
        return (Pos*)((byte*)self + 560);
    }

    internal unsafe static float ProjectGetValue776(CCalculuxProject* self)
    {
        return *(float*)((byte*)self + 776);
    }

    /// <summary>
    /// Only the pointer is kept, as a 32-bit integer at offset 168; the state object itself is not
    /// copied.
    /// </summary>
    internal unsafe static void PreviewViewSetPrintPreviewState(CClxPreviewView* self, CPrintPreviewState* pState)
    {
        *(int*)((byte*)self + 168) = (int)pState;
    }

    internal unsafe static CxFile* CxFileAssign(CxFile* self, CxFile* other)
    {
        // Copies nothing from other and returns self, so assignment leaves this object unchanged.
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CxIOFileOpen(CxIOFile* self, sbyte* filename, sbyte* mode)
    {
        // Opening fails at once if the FILE pointer at offset 4 is already set, so an open stream
        // is never replaced.
        if (*(int*)((byte*)self + 4) != 0)
        {
            return false;
        }
        _iobuf* file = fopen(filename, mode);
        *(int*)((byte*)self + 4) = (int)file;
        // The slot at offset 4 is written before this test, so a failed fopen leaves it null and a
        // later call can try again. The flag byte at offset 8 becomes 1 only after a successful
        // open.
        if (file == null)
        {
            return false;
        }
        *(sbyte*)((byte*)self + 8) = 1;
        return true;
    }

    internal unsafe static CxIOFile* CxIOFileAssign(CxIOFile* self, CxIOFile* other)
    {
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(byte*)((byte*)self + 8) = *(byte*)((byte*)other + 8);
        // Copies the FILE pointer and the flag byte, so both objects then hold the same stream
        // pointer; the word at offset 0 is left as it was.
        return self;
    }

    internal unsafe static CxMemFile* CxMemFileAssign(CxMemFile* self, CxMemFile* other)
    {
        *(int*)((byte*)self + 4) = *(int*)((byte*)other + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
        *(byte*)((byte*)self + 12) = *(byte*)((byte*)other + 12);
        *(int*)((byte*)self + 16) = *(int*)((byte*)other + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)other + 20);
        // Copies the ints at 4, 8, 16 and 20 and the byte at 12 from other; the word at offset 0
        // is left as it was.
        return self;
    }

    internal unsafe static void* CxImageGetDib(CxImage* self)
    {
        // The DIB pointer is the 32-bit value at offset 4, returned as stored.
        return (void*)*(int*)((byte*)self + 4);
    }

    internal unsafe static uint CxImageGetOption(CxImage* self)
    {
        // The option word at offset 348 is read and written as a raw 32-bit value; the uint cast
        // only reinterprets the bits.
        return (uint)*(int*)((byte*)self + 348);
    }

    internal unsafe static void CxImageSetOption(CxImage* self, uint value)
    {
        *(int*)((byte*)self + 348) = (int)value;
    }

    /// <summary>
    /// Fills both outputs from offsets 380 and 384, so neither pointer may be null.
    /// </summary>
    internal unsafe static void CxImageGetOffset(CxImage* self, int* x, int* y)
    {
        *x = *(int*)((byte*)self + 380);
        *y = *(int*)((byte*)self + 384);
    }

    internal unsafe static byte CxImageGetQuality(CxImage* self)
    {
        // Quality is a single byte at offset 336, so it ranges from 0 to 255, and the setter
        // stores it unchanged.
        return *(byte*)((byte*)self + 336);
    }

    internal unsafe static void CxImageSetQuality(CxImage* self, byte quality)
    {
        *(byte*)((byte*)self + 336) = quality;
    }

    internal unsafe static int CxImageGetXDpi(CxImage* self)
    {
        // Horizontal and vertical DPI are ints at offsets 320 and 324; the setters store any value
        // given, including zero or a negative number.
        return *(int*)((byte*)self + 320);
    }

    internal unsafe static int CxImageGetYDpi(CxImage* self)
    {
        return *(int*)((byte*)self + 324);
    }

    internal unsafe static void CxImageSetXDpi(CxImage* self, int dpi)
    {
        *(int*)((byte*)self + 320) = dpi;
    }

    internal unsafe static void CxImageSetYDpi(CxImage* self, int dpi)
    {
        *(int*)((byte*)self + 324) = dpi;
    }
}
