/*
 * Runs the plan view of a project. It builds the project's fourteen draw objects once and opens
 * one view per document. It projects 3D points to screen pixels, fits the zoom to what is drawn,
 * and handles paint, mouse, key and command messages. Every draw object starts with a class id at
 * +0, a colour at +4 and a selection state at +8, and the CDrawObj_ dispatchers route each call by
 * that id. The view holds the document at +84 and a draw manager at +88. The manager's camera (+4)
 * stores four angles, a position and cached cosines and sines of the angles, and projection reads
 * only the cached values.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 148-byte view block, the size OpenDocumentView allocates. Code reaches its fields by
/// offset: document +84, draw manager +88, screen DC +92, memory DC +108, bitmap +124 and client
/// rect +132.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 148)] internal struct CPlanView { }

/// <summary>The plan view and the draw manager, camera and draw objects it draws through.
/// Draw objects keep their class id (1..14) at +0 in place of a vtable; the dispatchers switch on it.</summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Byte sizes of the draw objects, indexed by class id minus one. Id 13 takes 328 bytes and id
    /// 14 takes 248, the size CDrawPolar_CopyConstruct copies.
    /// </summary>
    private static readonly uint[] s_drawObjSizes = { 28, 28, 28, 24, 24, 24, 24, 24, 24, 24, 24, 24, 328, 248 };
    /// <summary>
    /// Map storage handed by reference to AfxMakeMap in PlanView_GetMessageMap.
    /// </summary>
    private static AFX_MSGMAP* s_planViewMap;

    /// <summary>
    /// Writes the four angles as doubles at camera +0..+31, then refreshes the cached pairs.
    /// CDrawManager_Project reads only the cached cos/sin values, so setting angles without that
    /// refresh would keep projecting with the old rotation.
    /// </summary>
    internal static void rmo(int camera, double a, double b, double c, double d)
    {
        double* p = (double*)camera;
        p[0] = a; p[1] = b; p[2] = c; p[3] = d;
        DrawCamera_UpdateCosSin(camera);
    }

    /// <summary>
    /// The position lands at camera +32..+43, which Project reads as cam[8..10]. Nothing is cached
    /// from it, so it takes effect on the next projection.
    /// </summary>
    internal static void DrawCamera_SetPosition(int camera, Pos* p)
    {
        float* c = (float*)(camera + 32);
        c[0] = *(float*)p; c[1] = *(float*)((byte*)p + 4); c[2] = *(float*)((byte*)p + 8);
    }

    /// <summary>
    /// Angle i lands as a cos/sin pair at float index 11+2i, which is cam[11..18] in Project. The
    /// four pairs end at +76, the size PlanView_Construct allocates for a camera. For example, an
    /// angle of 0 stores the pair (1, 0).
    /// </summary>
    internal static void DrawCamera_UpdateCosSin(int camera)
    {
        double* a = (double*)camera;
        float* t = (float*)(camera + 44);
        for (int i = 0; i < 4; i++) { t[2 * i] = (float)Math.Cos(a[i]); t[2 * i + 1] = (float)Math.Sin(a[i]); }
    }

    /// <summary>
    /// The view direction is kept as an int at draw manager +48.
    /// </summary>
    internal static EViewDir CDrawManager_GetViewDir(CDrawManager* dm) => (EViewDir)(*(int*)((byte*)dm + 48));

    /// <summary>
    /// Both readers return the int at +0 of a list. For the luminaire list that is the count, with
    /// a pointer to 12-byte positions at +4.
    /// </summary>
    internal static int rvr(int list) => *(int*)list;

    internal static int tda(int list) => *(int*)list;

    /// <summary>
    /// Clears the selection state at +8, the word PlanView_OnLButtonDown and PlanView_OnSelectAll
    /// set to 1.
    /// </summary>
    internal static void CDrawObj_ResetBase(CDrawObj* obj) => *(int*)((byte*)obj + 8) = 0;

    /// <summary>
    /// Raw 248-byte copy of a polar object into MEMORY. Pointer fields inside it are copied as
    /// plain values, so the copy and the source share whatever those fields point at.
    /// </summary>
    internal static CDrawPolar* CDrawPolar_CopyConstruct(CDrawPolar* memory, CDrawPolar* src)
    {
        Buffer.MemoryCopy(src, memory, 248, 248);
        return memory;
    }

    internal static void sog(D3* p, float x, float y, float z)
    {
        float* f = (float*)p;
        f[0] = x; f[1] = y; f[2] = z;
    }

    /// <summary>Left view: the x = -halfWidth face.</summary>
    internal static void CDrawRoadSchemeObj_DrawLeftView(CDrawRoadSchemeObj* obj, CDC* dc, CDrawManager* dm) => CDrawRoadSchemeObj_DrawFace(obj, dc, dm, 0, 4, 7, 3);

    /// <summary>Bottom view: the z = -0.9 face.</summary>
    internal static void CDrawRoadSchemeObj_DrawBottomView(CDrawRoadSchemeObj* obj, CDC* dc, CDrawManager* dm) => CDrawRoadSchemeObj_DrawFace(obj, dc, dm, 0, 1, 5, 4);

    /// <summary>
    /// Position k of a luminaire list sits 12 bytes per entry past the array pointer at list +4;
    /// for example, k = 2 is at +24.
    /// </summary>
    private static D3* DrawLumPosition(int list, int index) => (D3*)(*(int*)(list + 4) + 12 * index);

    /// <summary>
    /// Widens RECT by a square around the projected luminaire. Its half-size is the luminaire
    /// radius (manager +56) times the x scale (+8).
    /// </summary>
    internal static void CDrawLumObj_ExtendRectByLum(CDrawLumObj* obj, int index, CRect* rect, CDrawManager* dm)
    {
        CPoint pt;
        CRect s;
        CDrawManager_Project(dm, DrawLumPosition(*(int*)((byte*)obj + 24), index), &pt);
        // With the values PlanView_Construct sets (radius 4, scale 1), rad is 4. A luminaire
        // projected to (210,145) then gives the square (206,141)-(214,149).
        int rad = (int)Math.Round(*(float*)((byte*)dm + 56) * *(float*)((byte*)dm + 8));
        CRect_SetRect(&s, -rad, -rad, rad, rad);
        CRect_OffsetRect(&s, *(int*)&pt, *((int*)&pt + 1));
        // A CRect is left, top, right, bottom, so its start is the top-left point and 8 bytes on
        // is the bottom-right point.
        CRect_ExtendToPoint(rect, (CPoint*)&s);
        CRect_ExtendToPoint(rect, (CPoint*)((nint)(&s) + 8));
    }

    /// <summary>
    /// Id 14 and any unknown id fall to the default and report type 0. PlanView_OnPaint and
    /// PlanView_OnEditCopy treat type 0 as the polar.
    /// </summary>
    internal static EDrawObjType CDrawObj_GetType(CDrawObj* o)
    {
        switch (*(int*)o)
        {
            case 1: return CDrawRoomObj_GetType((CDrawRoomObj*)o);
            case 2: return CDrawRoadSchemeObj_GetType((CDrawRoadSchemeObj*)o);
            case 3: return CDrawLumObj_GetType((CDrawLumObj*)o);
            case 4: return CDrawObstacleObj_GetType((CDrawObstacleObj*)o);
            case 5: return CDrawShapeObj_GetType((CDrawShapeObj*)o);
            case 6: return CDrawPolyBlockObj_GetType((CDrawPolyBlockObj*)o);
            case 7: return CDrawPolyLineObj_GetType((CDrawPolyLineObj*)o);
            case 8: return CDrawMountainObj_GetType((CDrawMountainObj*)o);
            case 9: return CDrawObsObj_GetType((CDrawObsObj*)o);
            case 10: return CDrawOrientationObj_GetType((CDrawOrientationObj*)o);
            case 11: return CDrawRepAxesObj_GetType((CDrawRepAxesObj*)o);
            case 12: return CDrawScreenAxesObj_GetType((CDrawScreenAxesObj*)o);
            case 13: return CDrawTextualTableObj_GetType((CDrawTextualTableObj*)o);
            default: return 0;
        }
    }

    /// <summary>Ids 3 (luminaires) and 14 (polar) are not pickable: float.MaxValue.</summary>
    internal static float CDrawObj_GetDistance(CDrawObj* o, CPoint* p, CDrawManager* dm)
    {
        // Because PlanView_OnLButtonDown keeps a candidate only when its distance is strictly
        // smaller, objects that return float.MaxValue are never selected.
        switch (*(int*)o)
        {
            case 1: return CDrawRoomObj_GetDistance((CDrawRoomObj*)o, p, dm);
            case 2: return CDrawRoadSchemeObj_GetDistance((CDrawRoadSchemeObj*)o, p, dm);
            case 4: return CDrawObstacleObj_GetDistance((CDrawObstacleObj*)o, p, dm);
            case 5: return CDrawShapeObj_GetDistance((CDrawShapeObj*)o, p, dm);
            case 6: return CDrawPolyBlockObj_GetDistance((CDrawPolyBlockObj*)o, p, dm);
            case 7: return CDrawPolyLineObj_GetDistance((CDrawPolyLineObj*)o, p, dm);
            case 8: return CDrawMountainObj_GetDistance((CDrawMountainObj*)o, p, dm);
            case 9: return CDrawObsObj_GetDistance((CDrawObsObj*)o, p, dm);
            case 10: return CDrawOrientationObj_GetDistance((CDrawOrientationObj*)o, p, dm);
            case 11: return CDrawRepAxesObj_GetDistance((CDrawRepAxesObj*)o, p, dm);
            case 12: return CDrawScreenAxesObj_GetDistance((CDrawScreenAxesObj*)o, p, dm);
            case 13: return CDrawTextualTableObj_GetDistance((CDrawTextualTableObj*)o, p, dm);
            default: return float.MaxValue;
        }
    }

    /// <summary>
    /// Ids 3 and 14 have no case, so they draw nothing even when their state is set.
    /// </summary>
    internal static void CDrawObj_DrawHighlight(CDrawObj* o, CDC* dc, CDrawManager* dm)
    {
        switch (*(int*)o)
        {
            case 1: CDrawRoomObj_DrawHighlight((CDrawRoomObj*)o, dc, dm); break;
            case 2: CDrawRoadSchemeObj_DrawHighlight((CDrawRoadSchemeObj*)o, dc, dm); break;
            case 4: CDrawObstacleObj_DrawHighlight((CDrawObstacleObj*)o, dc, dm); break;
            case 5: CDrawShapeObj_DrawHighlight((CDrawShapeObj*)o, dc, dm); break;
            case 6: CDrawPolyBlockObj_DrawHighlight((CDrawPolyBlockObj*)o, dc, dm); break;
            case 7: CDrawPolyLineObj_DrawHighlight((CDrawPolyLineObj*)o, dc, dm); break;
            case 8: CDrawMountainObj_DrawHighlight((CDrawMountainObj*)o, dc, dm); break;
            case 9: CDrawObsObj_DrawHighlight((CDrawObsObj*)o, dc, dm); break;
            case 10: CDrawOrientationObj_DrawHighlight((CDrawOrientationObj*)o, dc, dm); break;
            case 11: CDrawRepAxesObj_DrawHighlight((CDrawRepAxesObj*)o, dc, dm); break;
            case 12: CDrawScreenAxesObj_DrawHighlight((CDrawScreenAxesObj*)o, dc, dm); break;
            case 13: CDrawTextualTableObj_DrawHighlight((CDrawTextualTableObj*)o, dc, dm); break;
        }
    }

    /// <summary>
    /// Only the screen objects (ids 10..13) add to the box. Other ids leave tlf and brb unchanged,
    /// which lets callers run every object through it.
    /// </summary>
    internal static void CDrawObj_GetBox(CDrawObj* o, D3* tlf, D3* brb, CDrawManager* dm)
    {
        switch (*(int*)o)
        {
            case 10: CDrawOrientationObj_GetBox((CDrawOrientationObj*)o, tlf, brb, dm); break;
            case 11: CDrawRepAxesObj_GetBox((CDrawRepAxesObj*)o, tlf, brb, dm); break;
            case 12: CDrawScreenAxesObj_GetBox((CDrawScreenAxesObj*)o, tlf, brb, dm); break;
            case 13: CDrawTextualTableObj_GetBox((CDrawTextualTableObj*)o, tlf, brb, dm); break;
        }
    }

    /// <summary>
    /// Only ids 10..13 write the rect. PlanView_Fit empties it first and treats left &lt; right as
    /// a sign that an object filled it.
    /// </summary>
    internal static void CDrawObj_GetRect(CDrawObj* o, CRect* r, CDrawManager* dm)
    {
        switch (*(int*)o)
        {
            case 10: CDrawOrientationObj_GetRect((CDrawOrientationObj*)o, r, dm); break;
            case 11: CDrawRepAxesObj_GetRect((CDrawRepAxesObj*)o, r, dm); break;
            case 12: CDrawScreenAxesObj_GetRect((CDrawScreenAxesObj*)o, r, dm); break;
            case 13: CDrawTextualTableObj_GetRect((CDrawTextualTableObj*)o, r, dm); break;
        }
    }

    /// <summary>Parallel projection: the point relative to the camera point, turned by a (x,y),
    /// b (z,x), c (y,z), d (x,y); screen y grows downwards from the origin at +16/+20.</summary>
    internal static void CDrawManager_Project(CDrawManager* dm, D3* p, CPoint* pt)
    {
        // The camera pointer comes from manager +4. cam[8..10] is the camera position, and
        // cam[11..18] holds the cos/sin pairs of the four angles.
        float* cam = (float*)*(int*)((byte*)dm + 4);
        float* f = (float*)p;
        // Example: camera at (5,5,0), point (15,10,2), all angles 0 (pairs 1,0) give x = 10, y =
        // 5. With scale 1 and origin (200,150) the pixel is (210,145), since y is subtracted.
        float x = f[0] - cam[8], y = f[1] - cam[9], z = f[2] - cam[10];
        // Each turn works on the results of the one before, so changing the order of these four
        // calls changes the projection.
        Turn(ref x, ref y, cam[11], cam[12]);
        Turn(ref z, ref x, cam[13], cam[14]);
        Turn(ref y, ref z, cam[15], cam[16]);
        Turn(ref x, ref y, cam[17], cam[18]);
        *(int*)pt = *(int*)((byte*)dm + 16) + (int)Math.Round(x * *(float*)((byte*)dm + 8));
        *((int*)pt + 1) = *(int*)((byte*)dm + 20) - (int)Math.Round(y * *(float*)((byte*)dm + 12));
    }

    /// <summary>
    /// Rotates (u,v) by the angle whose cosine and sine are given. The old u is held in nu because
    /// v's new value still needs it; for example, (1,0) turned by 90 degrees becomes (0,1).
    /// </summary>
    private static void Turn(ref float u, ref float v, float cos, float sin)
    {
        float nu = u * cos - v * sin;
        v = u * sin + v * cos;
        u = nu;
    }

    /// <summary>
    /// Fills one face of the road scheme box. It takes the four corner indices in order, projects
    /// those corners and draws them as a polygon in the object's colour.
    /// </summary>
    internal static void CDrawRoadSchemeObj_DrawFace(CDrawRoadSchemeObj* obj, CDC* dc, CDrawManager* dm, int c0, int c1, int c2, int c3)
    {
        // 96 bytes hold the eight 12-byte corners that CDrawRoadSchemeObj_GetCorners writes.
        byte* corners = stackalloc byte[96];
        CDrawRoadSchemeObj_GetCorners(obj, (D3*)corners);
        int* pts = stackalloc int[8];
        int* idx = stackalloc int[4] { c0, c1, c2, c3 };
        // Corner idx[i] is read at 12 * idx[i] bytes and projected into the i-th two-int point.
        for (int i = 0; i < 4; i++) CDrawManager_Project(dm, (D3*)(corners + 12 * idx[i]), (CPoint*)(pts + 2 * i));
        int hdc = *(int*)((byte*)dc + 4);
        // The device context handle sits at CDC +4. The pen colour is set before Polygon so the
        // outline uses the object's colour.
        SetDCPenColor(hdc, CDrawObj_GetColor((CDrawObj*)obj, dc));
        Polygon(hdc, (tagPOINT*)pts, 4);
    }

    /// <summary>The road object's +24 follows the current scheme (project +828): its field type, 0 while none.</summary>
    private static void DrawRoadType(byte* project, CDrawObj* o)
    {
        int scheme = *(int*)(project + 828);
        *(int*)((byte*)o + 24) = scheme == 0 ? 0 : (int)RoadScheme_GetFieldType((CRoadScheme*)scheme);
    }

    /// <summary>
    /// Project +880 points to the block of object pointers that OpenDocumentView fills, and its
    /// count is at +884.
    /// </summary>
    private static CDrawObj* PlanObject(byte* project, int i) => (CDrawObj*)((int*)*(int*)(project + 880))[i];

    /// <summary>
    /// The document pointer at view +84 is the one PlanView_Construct stored.
    /// </summary>
    private static byte* PlanProject(CPlanView* view) => (byte*)DocumentGetProject((CCalculuxDocument*)*(int*)((byte*)view + 84));

    /// <summary>The plan view's constructor: document, draw manager with its camera, memory DC, client rect.</summary>
    internal static void PlanView_Construct(CPlanView* self, CCalculuxDocument* doc)
    {
        byte* v = (byte*)self;
        *(int*)(v + 84) = (int)doc;
        byte* dm = (byte*)@new(68);
        // A 76-byte camera holds exactly the four doubles, three position floats and four cos/sin
        // pairs.
        int camera = (int)@new(76);
        // The pairs are computed from whatever angles the new camera memory holds, before the
        // camera is attached at manager +4.
        DrawCamera_UpdateCosSin(camera);
        *(int*)(dm + 4) = camera;
        // Projection starts as parallel. The x and y scales then start at 1, the luminaire radius
        // at 4 and the base zoom at 1.
        CDrawManager_SetProjMethod((CDrawManager*)dm, EProjMethod.eParallel);
        *(float*)(dm + 8) = *(float*)(dm + 12) = 1f;
        *(float*)(dm + 56) = 4f;
        *(float*)(dm + 64) = 1f;
        *(int*)(v + 88) = (int)dm;
        DCCreateCompatibleDC((CDC*)(v + 108), null);
        // The client rect starts at 400 by 300. The origin set next, (200,150), is its centre.
        CRect_SetRect((CRect*)(v + 132), 0, 0, 400, 300);
        *(int*)(dm + 16) = 200;
        *(int*)(dm + 20) = 150;
    }

    /// <summary>Opens the plan view: one per document, on draw objects made once from the project.</summary>
    internal static void OpenDocumentView(CCalculuxDocument* doc, EViewType type, int aArg3, int aArg4)
    {
        byte* project = (byte*)DocumentGetProject(doc);
        // Returns for any other view type, and also when a view is already recorded at project
        // +896, so one document gets at most one plan view.
        if (type != EViewType.Plan || *(int*)(project + 896) != 0) return;
        // The fourteen objects are built only on the first open. Later opens reuse the block at
        // +880.
        if (*(int*)(project + 880) == 0)
        {
            // The luminaire list is created empty on demand: 8 bytes for its count and its
            // position pointer.
            if (*(int*)(project + 888) == 0) *(int*)(project + 888) = (int)@new(8);
            int* block = (int*)@new(56);
            for (int id = 1; id <= 14; id++)
            {
                // Each object gets the size for its id, its id at +0 and a colour from a shade
                // that runs from 0 for id 1 to 1 for id 14, i.e. (id-1)/13.
                byte* o = (byte*)@new(s_drawObjSizes[id - 1]);
                *(int*)o = id;
                *(uint*)(o + 4) = CDrawObj_ShadeToColor((CDrawObj*)o, (id - 1) / 13f, 1);
                // The +24 link holds a different thing per type: the room (project +800) for id 1
                // and the luminaire list (+888) for id 3.
                if (id == 1) *(int*)(o + 24) = *(int*)(project + 800);
                if (id == 3) *(int*)(o + 24) = *(int*)(project + 888);
                if (id == 13) CDrawTextualTableObj_ResetSheet((CDrawTextualTableObj*)o);
                block[id - 1] = (int)o;
            }
            *(int*)(project + 880) = (int)block;
            *(int*)(project + 884) = 14;
        }
        CPlanView* view = (CPlanView*)@new(148);
        PlanView_Construct(view, doc);
        // The view is parented to the first child frame of the main frame, or to 0 when there is
        // no main frame or no frame child.
        int frame = AfxMainFrame()?.Children.Find(x => x.Kind == WinKind.Frame)?.Handle ?? 0;
        AfxWin(AfxCreateWindow(view, WinKind.View, frame, 59648, "CPlanView",
            (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CPlanView*, AFX_MSGMAP*>)&PlanView_GetMessageMap)).Rec = AfxFindRecord("CPlanView");
        // The box starts at opposite extremes: tlf at (+Max, -Max, -Max) and brb at the mirror
        // values. An empty project therefore stores an inverted box.
        CDrawManager* dm = (CDrawManager*)*(int*)((byte*)view + 88);
        D3 tlf, brb, a, b;
        sog(&tlf, float.MaxValue, -float.MaxValue, -float.MaxValue);
        sog(&brb, -float.MaxValue, float.MaxValue, float.MaxValue);
        byte* corners = stackalloc byte[96];
        for (int i = 0; i < *(int*)(project + 884); i++)
        {
            CDrawObj* o = PlanObject(project, i);
            EDrawObjType t = CDrawObj_GetType(o);
            // Rooms and luminaires both read their +24 link. A room uses it as the room, and a
            // luminaire object uses it as the luminaire list, hence the second name.
            int room = t == EDrawObjType.eRoom || t == EDrawObjType.eLum ? *(int*)((byte*)o + 24) : 0, list = room;
            switch (t)
            {
                // A room object with no room contributes nothing. A room spans from the origin to
                // (room +24, room +28, room height).
                case EDrawObjType.eRoom when room != 0:
                    sog(&a, 0, 0, 0);
                    sog(&b, *(float*)(room + 24), *(float*)(room + 28), Room_GetHeight((CRoom*)room));
                    D3_ExtendBox(&tlf, &brb, &a);
                    D3_ExtendBox(&tlf, &brb, &b);
                    break;
                case EDrawObjType.eRoadScheme:
                    // The road type is refreshed before the corners are read, so the box uses the
                    // current scheme.
                    DrawRoadType(project, o);
                    CDrawRoadSchemeObj_GetCorners((CDrawRoadSchemeObj*)o, (D3*)corners);
                    for (int k = 0; k < 8; k++) D3_ExtendBox(&tlf, &brb, (D3*)(corners + 12 * k));
                    break;
                case EDrawObjType.eLum:
                    // Each luminaire position is widened by the manager's luminaire radius (+56).
                    for (int k = 0; k < tda(list); k++)
                        CDrawObj_ExtendBoxRadius(o, &tlf, &brb, DrawLumPosition(list, k), *(float*)((byte*)dm + 56));
                    break;
            }
            // Runs for every object; only the screen objects change the box here.
            CDrawObj_GetBox(o, &tlf, &brb, dm);
        }
        // The box is stored on the document at +112/+124, and the bounds read back from the
        // document then overwrite a and b.
        D3_Assign((D3*)((byte*)doc + 112), &tlf);
        D3_Assign((D3*)((byte*)doc + 124), &brb);
        DocumentGetBounds(doc, &a, &b);
        float* fa = (float*)&a, fb = (float*)&b;
        Pos c;
        // The camera goes to the centre of the bounds. For example, bounds (0,0,0)-(20,10,3) give
        // the centre (10,5,1.5).
        for (int k = 0; k < 3; k++) ((float*)&c)[k] = (fa[k] + fb[k]) / 2;
        CDrawManager_SetCamera(dm, &c);
        CDrawManager_SetViewDir(dm, EViewDir.eTop);
        // The view is recorded at project +896 only after fitting, so the one-view check in this
        // method passes only once opening is complete.
        PlanView_Fit(view);
        *(int*)(project + 896) = (int)view;
    }

    /// <summary>Zooms so the projected extent of the luminaires, road scheme and screen objects fills the client rect.</summary>
    internal static void PlanView_Fit(CPlanView* view)
    {
        // The extent is the union of luminaire squares, projected road corners and screen-object
        // rects, all in pixels at the current zoom.
        byte* project = PlanProject(view);
        CDrawManager* dm = (CDrawManager*)*(int*)((byte*)view + 88);
        CRect e, g;
        CDrawManager_InitExtentRect(dm, &e);
        byte* corners = stackalloc byte[96];
        CPoint pt;
        for (int i = 0; i < *(int*)(project + 884); i++)
        {
            CDrawObj* o = PlanObject(project, i);
            EDrawObjType t = CDrawObj_GetType(o);
            if (t == EDrawObjType.eLum) CDrawLumObj_ExtendRect((CDrawLumObj*)o, &e, dm);
            if (t == EDrawObjType.eRoadScheme)
            {
                CDrawRoadSchemeObj_GetCorners((CDrawRoadSchemeObj*)o, (D3*)corners);
                for (int k = 0; k < 8; k++)
                {
                    CDrawManager_Project(dm, (D3*)(corners + 12 * k), &pt);
                    CRect_ExtendToPoint(&e, &pt);
                }
            }
            CRect_SetRectEmpty(&g);
            CDrawObj_GetRect(o, &g, dm);
            int* gi = (int*)&g;
            // GetRect leaves g empty for objects that have no rect, so only a rect with left <
            // right is added.
            if (gi[0] < gi[2])
            {
                CRect_ExtendToPoint(&e, (CPoint*)gi);
                CRect_ExtendToPoint(&e, (CPoint*)(gi + 2));
            }
        }
        int* ei = (int*)&e, ci = (int*)((byte*)view + 132);
        // ew is right minus left and eh is top minus bottom of the extent.
        int ew = ei[2] - ei[0], eh = ei[1] - ei[3];
        // The zoom changes only when both ew and eh are positive. It is set to the base zoom at
        // +64 times the smaller of the client/extent ratios. For example, client 400x300 with ew
        // 800 and eh 300 gives min(0.5, 1) = 0.5.
        if (ew > 0 && eh > 0)
            CDrawManager_SetZoom(dm, *(float*)((byte*)dm + 64) * Math.Min((float)(ci[2] - ci[0]) / ew, (float)(ci[3] - ci[1]) / eh));
    }

    /// <summary>WM_PAINT: draws every object into the memory bitmap, highlights the selected, copies it to the screen DC.</summary>
    internal static int PlanView_OnPaint(CPlanView* view, uint wParam, int lParam)
    {
        byte* v = (byte*)view, project = PlanProject(view);
        CDC* screen = (CDC*)(v + 92), mem = (CDC*)(v + 108);
        CBitmap* bmp = (CBitmap*)(v + 124);
        CDrawManager* dm = (CDrawManager*)*(int*)(v + 88);
        int* ci = (int*)(v + 132);
        int w = ci[2] - ci[0], h = ci[3] - ci[1], hdc = *(int*)((byte*)mem + 4);
        // The screen DC comes from wParam. Everything is drawn into the memory DC's bitmap and
        // copied to the screen once at the end.
        DCAttach(screen, (HDC__*)wParam);
        // The bitmap is created once, at the client size, when its handle at +4 is still 0.
        if (*(int*)((byte*)bmp + 4) == 0) BitmapCreateCompatibleBitmap(bmp, screen, w, h);
        CBitmap* old = DCSelectBitmap(mem, bmp);
        // Fills the w×h bitmap with a raster operation that uses no source DC, hence the null
        // source.
        DCBitBlt(mem, 0, 0, w, h, null, 0, 0, 0x00FF0062);
        CRect r;
        int* ri = (int*)&r;
        for (int i = 0; i < *(int*)(project + 884); i++)
        {
            CDrawObj* o = PlanObject(project, i);
            switch (CDrawObj_GetType(o))
            {
                case EDrawObjType.eLum:
                    int list = *(int*)((byte*)o + 24);
                    // An empty luminaire list draws nothing and also skips the pen colour change.
                    if (tda(list) <= 0) break;
                    SetDCPenColor(hdc, CDrawObj_GetColor(o, mem));
                    for (int k = 0; k < tda(list); k++)
                    {
                        // Each luminaire gets a fresh extent rect, so its ellipse is only its own
                        // square.
                        CDrawManager_InitExtentRect(dm, &r);
                        CDrawLumObj_ExtendRectByLum((CDrawLumObj*)o, k, &r, dm);
                        CDC_Ellipse(mem, ri[0], ri[1], ri[2], ri[3]);
                    }
                    break;
                case EDrawObjType.eRoadScheme:
                    DrawRoadType(project, o);
                    CDrawRoadSchemeObj_DrawView((CDrawRoadSchemeObj*)o, mem, dm);
                    break;
                case EDrawObjType.eTextualTable: CDrawTextualTableObj_Draw((CDrawTextualTableObj*)o, mem, dm); break;
                // Type 0 is the polar, id 14, which CDrawObj_GetType sends to its default case.
                case 0:
                    CDrawPolar_SetValue((CDrawPolar*)o, CDrawLumDatObj_GetHeight((CDrawLumDatObj*)o, mem, (CRect*)ci));
                    CDrawLumDatObj_DrawExtra((CDrawLumDatObj*)o, mem);
                    break;
            }
            // Selected objects are highlighted after their normal drawing so the highlight lies on
            // top.
            if (CDrawObj_GetState(o) != 0) CDrawObj_DrawHighlight(o, mem, dm);
        }
        // Source and destination sizes are equal, so the copy to the screen is 1:1.
        DCStretchBlt(screen, 0, 0, w, h, mem, 0, 0, w, h, 0x00CC0020);
        // Putting the old bitmap back leaves the memory DC as it was before the paint.
        DCSelectBitmap(mem, old);
        return 0;
    }

    /// <summary>WM_LBUTTONDOWN: clears every state, then selects the nearest object that gives a distance.</summary>
    internal static void PlanView_OnLButtonDown(CPlanView* view, uint nFlags, CPoint point)
    {
        byte* project = PlanProject(view);
        CDrawManager* dm = (CDrawManager*)*(int*)((byte*)view + 88);
        CRect r;
        int x = *(int*)&point, y = *((int*)&point + 1);
        // The click becomes a one-pixel rect so DPtoLP on the memory DC can convert it. Its
        // top-left is then used as the point.
        CRect_SetRect(&r, x, y, x, y);
        CDC_DPtoLP((CDC*)((byte*)view + 108), (tagRECT*)&r);
        CDrawObj* best = null;
        float bestD = float.MaxValue;
        for (int i = 0; i < *(int*)(project + 884); i++)
        {
            CDrawObj* o = PlanObject(project, i);
            // Every state is cleared first, so after the click at most one object is selected.
            if (CDrawObj_GetType(o) == EDrawObjType.eLum) CDrawLumObj_ResetBase((CDrawLumObj*)o);
            else CDrawObj_ResetBase(o);
            float d = CDrawObj_GetDistance(o, (CPoint*)&r, dm);
            // Because the test is strictly less than, the first object with the smallest distance
            // wins ties. If every distance is float.MaxValue, nothing is selected.
            if (d < bestD) { bestD = d; best = o; }
        }
        if (best != null) *(int*)((byte*)best + 8) = 1;
    }

    /// <summary>WM_KEYDOWN: the key goes to each textual table.</summary>
    internal static void PlanView_OnKeyDown(CPlanView* view, uint nChar, uint nRepCnt, uint nFlags)
    {
        byte* project = PlanProject(view);
        for (int i = 0; i < *(int*)(project + 884); i++)
            if (CDrawObj_GetType(PlanObject(project, i)) == EDrawObjType.eTextualTable)
                CDrawTextualTableObj_OnKeyDown((CDrawTextualTableObj*)PlanObject(project, i), nChar, nRepCnt);
    }

    /// <summary>32901..32907 view directions 1..7 (then fit), 32908 zoom in, 32909 zoom out.</summary>
    internal static void PlanView_OnViewCommand(CPlanView* view, uint nID)
    {
        CDrawManager* dm = (CDrawManager*)*(int*)((byte*)view + 88);
        float zoom = *(float*)((byte*)dm + 64);
        // The message map sends only IDs 32901..32909 here. 32901..32907 become view directions
        // 1..7, and the remaining 32908 and 32909 double or halve the base zoom at +64; for
        // example, 0.5 becomes 1.0 for 32908.
        if (nID <= 32907)
        {
            CDrawManager_SetViewDir(dm, (EViewDir)(nID - 32900));
            PlanView_Fit(view);
        }
        else CDrawManager_SetZoom(dm, nID == 32908 ? zoom * 2 : zoom / 2);
    }

    internal static void PlanView_OnSelectAll(CPlanView* view)
    {
        byte* project = PlanProject(view);
        // Sets state 1 on all objects, including the luminaire and polar objects that never
        // highlight.
        for (int i = 0; i < *(int*)(project + 884); i++) *(int*)((byte*)PlanObject(project, i) + 8) = 1;
    }

    /// <summary>Copies each selected polar to project +892, replacing the copy kept there.</summary>
    internal static void PlanView_OnEditCopy(CPlanView* view)
    {
        byte* project = PlanProject(view);
        for (int i = 0; i < *(int*)(project + 884); i++)
        {
            CDrawObj* o = PlanObject(project, i);
            // Only a selected type-0 object, the polar, is copied.
            if (CDrawObj_GetType(o) != 0 || CDrawObj_GetState(o) == 0) continue;
            // The previous copy at +892 is deleted before the new clone replaces it.
            delete(*(int*)(project + 892));
            *(int*)(project + 892) = (int)CDrawPolar_Clone((CDrawPolar*)o);
        }
    }

    /// <summary>
    /// Frees the draw manager and clears project +896, which lets OpenDocumentView open a new plan
    /// view for the document.
    /// </summary>
    internal static void PlanView_OnDestroy(CPlanView* view)
    {
        CDrawManager* dm = (CDrawManager*)*(int*)((byte*)view + 88);
        CDrawManager_Destroy(dm);
        delete(dm);
        *(int*)(PlanProject(view) + 896) = 0;
    }

    /// <summary>
    /// Routes paint, left click, key, destroy and the command range 32901..32909, and also the two
    /// single commands for select-all and copy. The single range entry delivers all nine view IDs
    /// to one handler, which receives nID.
    /// </summary>
    internal static AFX_MSGMAP* PlanView_GetMessageMap(CPlanView* view) => AfxMakeMap(ref s_planViewMap, AfxBase,
        On(15, 0, 0, 0, 10, (void*)(delegate*<CPlanView*, uint, int, int>)&PlanView_OnPaint),
        On(513, 0, 0, 0, 4, (void*)(delegate*<CPlanView*, uint, CPoint, void>)&PlanView_OnLButtonDown),
        On(256, 0, 0, 0, 5, (void*)(delegate*<CPlanView*, uint, uint, uint, void>)&PlanView_OnKeyDown),
        On(2, 0, 0, 0, 1, (void*)(delegate*<CPlanView*, void>)&PlanView_OnDestroy),
        On(273, 0, 32901, 32909, 9, (void*)(delegate*<CPlanView*, uint, void>)&PlanView_OnViewCommand),
        On(273, 0, 57642, 57642, 1, (void*)(delegate*<CPlanView*, void>)&PlanView_OnSelectAll),
        On(273, 0, 57634, 57634, 1, (void*)(delegate*<CPlanView*, void>)&PlanView_OnEditCopy));
}
