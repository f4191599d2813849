/*
 * Moves room numbers between the two room pages' edits and the project's room record, which each
 * page reaches through the pointer at page +140 that RoomPage_Construct copies from project +800.
 * Edits are filled with rnv from room floats and written back by RoomEditStore only when rnu
 * returns nonzero. Leaving the definition page stores its edits in a fixed order and stops at the
 * first refusal. The advanced page keeps its model at +144 and mirrors it into room +108 and into
 * four radio windows. Raw setters write room fields by offset, and qbs picks the luminaire grid
 * whose spacings across and along are closest.
 */
using System;

/// <summary>The room sheet's pages, the room model and the luminaire block's helpers.</summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// One slot per map, each handed by ref to AfxMakeMap with AfxBase; the sheet's map adds no
    /// entries of its own.
    /// </summary>
    private static AFX_MSGMAP* s_roomDefinitionPageMap, s_roomAdvancedPageMap, s_roomSheetMap;

    // ---- the sheet and its pages ----

    internal static AFX_MSGMAP* RoomSheet_MessageMap() => AfxMakeMap(ref s_roomSheetMap, AfxBase);

    /// <summary>Both room pages: +140 = the project's room (slot +800).</summary>
    internal static void RoomPage_Construct(CClxPropertyPage* self, CCalculuxDocument* doc)
    {
        *(int*)((byte*)self + 140) = *(int*)((byte*)DocumentGetProject(doc) + 800);
    }

    /// <summary>Edit at +EDIT of a room page: when rnu accepts it, its value goes to room +FIELD.</summary>
    private static int RoomEditStore(void* self, int edit, int field, int aGiveMsg)
    {
        // The edit lives inside the page at byte offset EDIT, so e points into self rather than to
        // a separate object.
        CClxNumEdit* e = (CClxNumEdit*)((byte*)self + edit);
        // A zero from rnu leaves the room field untouched and returns 0, which is what lets
        // OnKillActive's && chain stop at this edit.
        if (rnu(e, aGiveMsg) == 0) return 0;
        *(float*)(*(int*)((byte*)self + 140) + field) = rnw(e);
        return 1;
    }

    /// <summary>
    /// Reads room +FIELD through the same page +140 pointer that RoomEditStore writes; field 32,
    /// for example, is the float Room_GetHeight reads.
    /// </summary>
    private static float RoomField(void* self, int field) => *(float*)(*(int*)((byte*)self + 140) + field);

    // ---- definition page ----

    private static void* Vv(delegate*<CRoomDefinitionPage*, void> f) => f;

    /// <summary>
    /// Code 0 entries route the click of control 4420 to its handler, and code 512 entries route
    /// edits 4407 to 4418 to the OnKillFocus handlers; each id is both the first and the last of
    /// its range.
    /// </summary>
    internal static AFX_MSGMAP* RoomDefinitionPage_MessageMap() => AfxMakeMap(ref s_roomDefinitionPageMap, AfxBase,
        On(273, 0, 4420, 4420, 1, Vv(&RoomDefinitionPage_OnClickedToggle)),
        On(273, 512, 4410, 4410, 1, Vv(&RoomDefinitionPage_OnKillFocusValue44)),
        On(273, 512, 4412, 4412, 1, Vv(&RoomDefinitionPage_OnKillFocusValue40)),
        On(273, 512, 4415, 4415, 1, Vv(&RoomDefinitionPage_OnKillFocusWorkPlaneHeight)),
        On(273, 512, 4416, 4416, 1, Vv(&RoomDefinitionPage_OnKillFocusHeight)),
        On(273, 512, 4417, 4417, 1, Vv(&RoomDefinitionPage_OnKillFocusLength)),
        On(273, 512, 4418, 4418, 1, Vv(&RoomDefinitionPage_OnKillFocusWidth)),
        On(273, 512, 4407, 4407, 1, Vv(&RoomDefinitionPage_OnKillFocusWall1)),
        On(273, 512, 4408, 4408, 1, Vv(&RoomDefinitionPage_OnKillFocusWall0)),
        On(273, 512, 4409, 4409, 1, Vv(&RoomDefinitionPage_OnKillFocusWall4)),
        On(273, 512, 4411, 4411, 1, Vv(&RoomDefinitionPage_OnKillFocusWall2)),
        On(273, 512, 4414, 4414, 1, Vv(&RoomDefinitionPage_OnKillFocusWall3)),
        On(273, 512, 4413, 4413, 1, Vv(&RoomDefinitionPage_OnKillFocusValue48)));

    /// <summary>
    /// The state is kept at page +576 and is also sent as message 241's wParam to the window handle
    /// at +2460, so the field and the control agree.
    /// </summary>
    internal static void RoomDefinitionPage_SetToggleState(CRoomDefinitionPage* self, int aState)
    {
        *(int*)((byte*)self + 576) = aState;
        SendMessageA(*(int*)((byte*)self + 2460), 241u, (uint)aState, 0);
    }

    /// <summary>
    /// Each Store pairs a page edit offset with a room field offset; StoreValue44, for example,
    /// moves the value of edit +3856 into room +44.
    /// </summary>
    internal static int RoomDefinitionPage_StoreValue44(CRoomDefinitionPage* self, int aGiveMsg) => RoomEditStore(self, 3856, 44, aGiveMsg);
    internal static int RoomDefinitionPage_StoreValue40(CRoomDefinitionPage* self, int aGiveMsg) => RoomEditStore(self, 3576, 40, aGiveMsg);
    internal static int RoomDefinitionPage_StoreWorkPlaneHeight(CRoomDefinitionPage* self, int aGiveMsg) => RoomEditStore(self, 3156, 36, aGiveMsg);
    internal static int RoomDefinitionPage_StoreHeight(CRoomDefinitionPage* self, int aGiveMsg) => RoomEditStore(self, 3016, 32, aGiveMsg);
    /// <summary>
    /// mvs and mvt follow the same pattern, for room fields 28 and 24.
    /// </summary>
    internal static int mvs(CRoomDefinitionPage* self, int aGiveMsg) => RoomEditStore(self, 2876, 28, aGiveMsg);
    internal static int mvt(CRoomDefinitionPage* self, int aGiveMsg) => RoomEditStore(self, 2736, 24, aGiveMsg);

    /// <summary>Binds the controls (the base's exchange), loads the room's values and walls.</summary>
    internal static int RoomDefinitionPage_OnInitDialog(CRoomDefinitionPage* self)
    {
        // This runs before the loop so that the bound edits receive the room values written right
        // after.
        AfxUpdateData((CWnd*)self, 0);
        // Pairs of page edit offset and room float offset: 2596 gets room +48, the field sws sets,
        // and the other pairs match the Store methods.
        int[] edits = { 2596, 48, 2736, 24, 2876, 28, 3016, 32, 3156, 36, 3576, 40, 3856, 44 };
        for (int i = 0; i < edits.Length; i += 2)
            rnv((CClxNumEdit*)((byte*)self + edits[i]), RoomField(self, edits[i + 1]));
        RoomDefinitionPage_LoadWallValues(self);
        return 1;
    }

    /// <summary>Validates every edit with messages, in page member order; stops at the first failure.</summary>
    internal static int RoomDefinitionPage_OnKillActive(CRoomDefinitionPage* self) =>
        RoomDefinitionPage_StoreRoomValue48(self, 1) != 0 && RoomDefinitionPage_StoreLengthAndWidth(self, 1) != 0 && RoomDefinitionPage_StoreHeight(self, 1) != 0 && RoomDefinitionPage_StoreWorkPlaneHeight(self, 1) != 0 &&
        RoomDefinitionPage_StoreValue40(self, 1) != 0 && RoomDefinitionPage_StoreValue44(self, 1) != 0 && RoomDefinitionPage_StoreWallValues(self, 1) != 0 ? 1 : 0;

    // ---- advanced page ----

    private static void* Va(delegate*<CRoomAdvancedPage*, void> f) => f;

    /// <summary>
    /// Code 0 entries go to the clicks of check boxes 4470 and 4444 and model radios 4454 to 4457;
    /// code 512 entries go to edits 4447 to 4453.
    /// </summary>
    internal static AFX_MSGMAP* RoomAdvancedPage_MessageMap() => AfxMakeMap(ref s_roomAdvancedPageMap, AfxBase,
        On(273, 0, 4470, 4470, 1, Va(&RoomAdvancedPage_OnClickedCheck4470)),
        On(273, 0, 4444, 4444, 1, Va(&RoomAdvancedPage_OnClickedUseZones)),
        On(273, 0, 4454, 4454, 1, Va(&RoomAdvancedPage_OnClickedModel4)),
        On(273, 0, 4455, 4455, 1, Va(&RoomAdvancedPage_OnClickedModel3)),
        On(273, 0, 4456, 4456, 1, Va(&RoomAdvancedPage_OnClickedModel2)),
        On(273, 0, 4457, 4457, 1, Va(&RoomAdvancedPage_OnClickedModel1)),
        On(273, 512, 4447, 4447, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4447)),
        On(273, 512, 4448, 4448, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4448)),
        On(273, 512, 4449, 4449, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4449)),
        On(273, 512, 4450, 4450, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4450)),
        On(273, 512, 4451, 4451, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4451)),
        On(273, 512, 4452, 4452, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4452)),
        On(273, 512, 4453, 4453, 1, Va(&RoomAdvancedPage_OnKillFocusEdit4453)));

    /// <summary>Loads the page from the room: model and its radio, the two check boxes, the edits.</summary>
    internal static void RoomAdvancedPage_LoadFromRoom(CRoomAdvancedPage* self)
    {
        // room is the value at page +140 read as an address.
        byte* p = (byte*)self, room = (byte*)*(int*)(p + 140);
        *(int*)(p + 144) = *(int*)(room + 108);
        // Passing the model just copied into +144 back to mtu rewrites room +108 and sets the
        // radios; its return value is ignored.
        mtu(self, 0);
        // Room +112 goes to the check box at +2504, and room +76, the field swe sets, goes to the
        // one at +2588, each as message 241's wParam.
        SendMessageA(*(int*)(p + 2504), 241u, (uint)*(int*)(room + 112), 0);
        SendMessageA(*(int*)(p + 2588), 241u, (uint)*(int*)(room + 76), 0);
        // 1492/96, 1772/100 and 2052/104 are the edits that mtx, mty and mtz store and mue
        // enables; 1912/80, 1632/84, 2192/88 and 2332/92 are the ones muf enables and
        // Room_SetValue80 to 92 write.
        int[] edits = { 1492, 96, 1772, 100, 2052, 104, 1912, 80, 1632, 84, 2192, 88, 2332, 92 };
        for (int i = 0; i < edits.Length; i += 2)
            rnv((CClxNumEdit*)(p + edits[i]), RoomField(self, edits[i + 1]));
    }

    internal static void RoomAdvancedPage_ApplyStyles(CRoomAdvancedPage* self)
    {
        // The model at +144 is cast to IModel for mtr, and the check state at room +112 goes to
        // mts; both are values that LoadFromRoom sets.
        mtr(self, (IModel)(*(int*)((byte*)self + 144)));
        mts(self, *(int*)(*(int*)((byte*)self + 140) + 112));
    }

    /// <summary>Stores the page's model in the room and checks its radio alone (model m's window at +1104+84m).</summary>
    internal static int mtu(CRoomAdvancedPage* self, int aGiveMsg)
    {
        // Models 1 to 4 map to windows +1188, +1272, +1356 and +1440; a model outside 1..4 is
        // still stored but leaves every radio unchecked.
        int model = *(int*)((byte*)self + 144);
        *(int*)(*(int*)((byte*)self + 140) + 108) = model;
        for (int m = 1; m <= 4; m++)
            SendMessageA(*(int*)((byte*)self + 1104 + 84 * m), 241u, m == model ? 1u : 0u, 0);
        return 1;
    }

    internal static int mto(CRoomAdvancedPage* self)
    {
        // Only states 0 and 1 are stored at room +112; any other value from ryr returns 0 and
        // leaves the room as it was.
        int state = ryr((CClxCheckBox*)((byte*)self + 2472));
        if (state != 0 && state != 1) return 0;
        *(int*)(*(int*)((byte*)self + 140) + 112) = state;
        return 1;
    }

    /// <summary>
    /// The three edits are stored the same way as the definition page's: 1492 to room +96, 1772 to
    /// +100 and 2052 to +104.
    /// </summary>
    internal static int mtx(CRoomAdvancedPage* self, int aGiveMsg) => RoomEditStore(self, 1492, 96, aGiveMsg);
    internal static int mty(CRoomAdvancedPage* self, int aGiveMsg) => RoomEditStore(self, 1772, 100, aGiveMsg);
    internal static int mtz(CRoomAdvancedPage* self, int aGiveMsg) => RoomEditStore(self, 2052, 104, aGiveMsg);

    /// <summary>Style 2 (grayed) disables the model-4 edits, any other enables them.</summary>
    internal static void mue(CRoomAdvancedPage* self, EClxStyle aStyle)
    {
        // These are the edits that mtx, mty and mtz store; the enable flag is 0 only for style 2.
        foreach (int off in new[] { 1492, 1772, 2052 })
            WndEnableWindow((CWnd*)((byte*)self + off), aStyle == (EClxStyle)2 ? 0 : 1);
    }

    /// <summary>The same for the zone edits.</summary>
    internal static void muf(CRoomAdvancedPage* self, EClxStyle aStyle)
    {
        // In LoadFromRoom these edits show room fields 84, 80, 88 and 92.
        foreach (int off in new[] { 1632, 1912, 2192, 2332 })
            WndEnableWindow((CWnd*)((byte*)self + off), aStyle == (EClxStyle)2 ? 0 : 1);
    }

    // ---- the room ----

    internal static void sws(int room, float v) => *(float*)(room + 48) = v;
    /// <summary>
    /// The state at room +76 is what LoadFromRoom sends to the check box at page +2588.
    /// </summary>
    internal static void swe(int room, int state) => *(int*)(room + 76) = state;
    /// <summary>
    /// Room fields 80 to 92 back the four edits that muf enables.
    /// </summary>
    internal static void Room_SetValue80(int room, float v) => *(float*)(room + 80) = v;
    internal static void Room_SetValue84(int room, float v) => *(float*)(room + 84) = v;
    internal static void Room_SetValue88(int room, float v) => *(float*)(room + 88) = v;
    internal static void Room_SetValue92(int room, float v) => *(float*)(room + 92) = v;
    /// <summary>
    /// Wall floats start at room +52, four bytes per EWallIndex value: wall 0 is at +52 and wall 3
    /// at +64; swo reads the same slot.
    /// </summary>
    internal static void swn(int room, EWallIndex wall, float v) => *(float*)(room + 52 + 4 * (int)wall) = v;
    internal static float swo(int room, EWallIndex wall) => *(float*)(room + 52 + 4 * (int)wall);
    /// <summary>
    /// This shares room +32 with the field StoreHeight writes.
    /// </summary>
    internal static float Room_GetHeight(CRoom* room) => *(float*)((byte*)room + 32);

    // ---- the luminaire type's spacing block (CLumType +100) ----

    internal static CLumSpacing* CLumType_GetSpacing(CLumType* lt) => (CLumSpacing*)((byte*)lt + 100);
    /// <summary>
    /// The block holds an int flag at +0 with its ratio at +4 for A, a flag at +8 with its ratio at
    /// +12 for B, and the minimum spacings at +16 and +20.
    /// </summary>
    internal static int LumSpacing_HasMaxSpacingA(CLumSpacing* s) => *(int*)s;
    internal static float LumSpacing_GetMaxRatioA(CLumSpacing* s) => *(float*)((byte*)s + 4);
    internal static int LumSpacing_HasMaxSpacingB(CLumSpacing* s) => *(int*)((byte*)s + 8);
    internal static float LumSpacing_GetMaxRatioB(CLumSpacing* s) => *(float*)((byte*)s + 12);
    internal static float LumSpacing_GetMinSpacingA(CLumSpacing* s) => *(float*)((byte*)s + 16);
    internal static float LumSpacing_GetMinSpacingB(CLumSpacing* s) => *(float*)((byte*)s + 20);

    /// <summary>Of the nw in lower..upper that divide count (nl = count / nw), the first whose spacings
    /// across and along differ least; 1 when one qualified, else 0 with the outputs untouched.</summary>
    internal static short qbs(int count, int lowerAcross, int upperAcross, float width, float length, int* res_nw, int* res_nl)
    {
        short found = 0;
        float best = 0f;
        for (int nw = lowerAcross; nw <= upperAcross; nw++)
        {
            // Only exact divisors qualify, so an nw × nl grid always holds exactly count; count 12
            // with the range 2..4 tries nw 2, 3 and 4.
            if (count % nw != 0) continue;
            int nl = count / nw;
            // Trace with width 6, length 8 and count 12: nw 2 gives |3 − 1.333| = 1.667, nw 3
            // gives |2 − 2| = 0 and nw 4 gives |1.5 − 2.667| = 1.167, so nw 3 with nl 4 wins.
            float d = Math.Abs(width / nw - length / nl);
            // The first qualifier is taken whatever its d, because found is still 0; after that,
            // >= keeps the earlier nw on a tie.
            if (found != 0 && d >= best) continue;
            found = 1; best = d; *res_nw = nw; *res_nl = nl;
        }
        // A lower bound above the upper one runs no iterations and also returns 0.
        return found;
    }
}
