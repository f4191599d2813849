internal partial class Module1
{
    /// <summary>
    /// CRect is passed straight to SetRectEmpty as a tagRECT, so its ints at offsets 0, 4, 8 and 12
    /// are read as left, top, right and bottom, which is the layout the other rectangle helpers
    /// here rely on.
    /// </summary>
    internal static unsafe void CRect_SetRectEmpty(CRect* rect)
    {
        SetRectEmpty((tagRECT*)rect);
    }

    /// <summary>
    /// Draws nothing for this type, and the device context is never touched.
    /// </summary>
    internal static unsafe void CDrawLumDatObj_DrawExtra(CDrawLumDatObj* obj, CDC* dc)
    {
    }

    /// <summary>
    /// The result is the int at offset 12 minus the int at offset 4, that is bottom minus top, and
    /// obj and apDC are not used. Example: top 10 and bottom 60 give 50; a rectangle whose bottom
    /// value is below its top value gives a negative height.
    /// </summary>
    internal static unsafe int CDrawLumDatObj_GetHeight(CDrawLumDatObj* obj, CDC* apDC, CRect* aRect)
    {
        return *(int*)((nint)aRect + 12) - *(int*)((nint)aRect + 4);
    }

    /// <summary>
    /// Returns a fixed tag. Each GetType in this class answers with a different EDrawObjType
    /// member, so callers can branch on the tag without inspecting the object.
    /// </summary>
    internal static unsafe EDrawObjType CDrawLumObj_GetType(CDrawLumObj* obj)
    {
        return EDrawObjType.eLum;
    }

    /// <summary>
    /// Passes the same pointer on as a CDrawObj, which relies on the base part sitting at the very
    /// start of the lum object.
    /// </summary>
    internal static unsafe void CDrawLumObj_ResetBase(CDrawLumObj* obj)
    {
        CDrawObj_ResetBase((CDrawObj*)obj);
    }

    /// <summary>
    /// The int at offset 24 is given to both rvr and tda. Nothing is extended unless rvr reports a
    /// positive value. Otherwise every index from 0 to tda minus 1 goes to
    /// CDrawLumObj_ExtendRectByLum, and each call grows the same rect in place.
    /// </summary>
    internal static unsafe void CDrawLumObj_ExtendRect(CDrawLumObj* obj, CRect* rect, CDrawManager* pDrawman)
    {
        if (rvr(*(int*)((nint)obj + 24)) > 0)
        {
            int index = 0;

            // This check keeps the do-while body from running once when tda reports zero or less.
            if (0 < tda(*(int*)((nint)obj + 24)))
            {
                // tda is called again on every pass, so the loop bound follows the current count
                // rather than one read before the loop.
                do
                {
                    CDrawLumObj_ExtendRectByLum(obj, index, rect, pDrawman);
                    index = index + 1;
                } while (index < tda(*(int*)((nint)obj + 24)));
            }
        }
    }

    /// <summary>
    /// DPtoLP is called with a count of 2, so the rectangle is converted in place as two points,
    /// its left-top and right-bottom corners. The conversion uses the handle stored at offset 8 of
    /// the CDC.
    /// </summary>
    internal static unsafe void CDC_DPtoLP(CDC* dc, tagRECT* lpRect)
    {
        DPtoLP(*(int*)((nint)dc + 8), (tagPOINT*)lpRect, 2);
    }

    /// <summary>
    /// The state is the raw int at offset 8 of the object, returned without interpretation.
    /// </summary>
    internal static unsafe int CDrawObj_GetState(CDrawObj* obj)
    {
        return *(int*)((nint)obj + 8);
    }

    /// <summary>
    /// Frees the object whose pointer sits at offset 4. SetViewDir and SetCamera pass that same
    /// pointer on, so neither may be called after Destroy.
    /// </summary>
    internal static unsafe void CDrawManager_Destroy(CDrawManager* drawMan)
    {
        delete(*(int*)((nint)drawMan + 4));
    }

    /// <summary>
    /// The direction is stored at offset 48 before the switch. A value outside 1 to 7 is therefore
    /// still recorded, but it matches no case and leaves the camera angles as they were.
    /// </summary>
    internal static unsafe void CDrawManager_SetViewDir(CDrawManager* drawMan, EViewDir aViewDir)
    {
        *(int*)((nint)drawMan + 48) = (int)aViewDir;
        // Subtracting 1 maps directions 1 to 7 onto cases 0 to 6. Each case passes the object at
        // offset 4 four fixed angles in radians, all float-rounded multiples of π such as 0, ±π/2
        // and π, plus 3π/8 in the last case.
        switch ((int)aViewDir - 1)
        {
        case 0:
            rmo(*(int*)((nint)drawMan + 4), 0d, 0d, 0d, 0d);
            break;
        case 1:
            rmo(*(int*)((nint)drawMan + 4), 0d, 0d, 3.1415927410125732, 0d);
            break;
        case 2:
            rmo(*(int*)((nint)drawMan + 4), -1.5707963705062866, 0d, -1.5707963705062866, 0d);
            break;
        case 3:
            rmo(*(int*)((nint)drawMan + 4), 1.5707963705062866, 0d, -1.5707963705062866, 0d);
            break;
        case 4:
            rmo(*(int*)((nint)drawMan + 4), 0d, 0d, -1.5707963705062866, 0d);
            break;
        case 5:
            rmo(*(int*)((nint)drawMan + 4), 3.1415927410125732, 0d, -1.5707963705062866, 0d);
            break;
        case 6:
            rmo(*(int*)((nint)drawMan + 4), 0d, 0d, -1.1780972480773926, 0d);
            break;
        }
    }

    /// <summary>
    /// Starts an inverted, empty extent: left and bottom get +16380, and right and top get -16380.
    /// The first point given to CRect_ExtendToPoint therefore replaces all four sides. Example:
    /// after this, point (5, 7) sets left and right to 5 and top and bottom to 7.
    /// </summary>
    internal static unsafe void CDrawManager_InitExtentRect(CDrawManager* drawMan, CRect* rect)
    {
        *(int*)rect = 16380;
        *(int*)((nint)rect + 8) = -16380;
        *(int*)((nint)rect + 4) = -16380;
        *(int*)((nint)rect + 12) = 16380;
    }

    /// <summary>
    /// The position is set before UpdateCosSin is called on the same object, so the update sees the
    /// new position.
    /// </summary>
    internal static unsafe void CDrawManager_SetCamera(CDrawManager* drawMan, Pos* pCamera)
    {
        DrawCamera_SetPosition(*(int*)((nint)drawMan + 4), pCamera);
        // The stored direction then becomes 0, which is outside the 1 to 7 cases of SetViewDir, so
        // no preset direction is recorded after a free camera move.
        DrawCamera_UpdateCosSin(*(int*)((nint)drawMan + 4));
        *(int*)((nint)drawMan + 48) = 0;
    }

    /// <summary>
    /// The projection method occupies offset 0 of the manager. Only the field is written and
    /// nothing is recomputed here.
    /// </summary>
    internal static unsafe void CDrawManager_SetProjMethod(CDrawManager* drawMan, EProjMethod aProjMethod)
    {
        *(int*)drawMan = (int)aProjMethod;
    }

    /// <summary>
    /// The zoom is clamped to 0.001 through 1000 first. Its ratio to the zoom stored at offset 64
    /// then scales the floats at offsets 8 and 12 up and divides the float at 56 by the same
    /// factor. Example: a stored zoom of 2 and z = 4 give a scale of 2, so offsets 8 and 12 double,
    /// 56 halves, and 4 is stored. A request of 5000 is treated as 1000.
    /// </summary>
    internal static unsafe void CDrawManager_SetZoom(CDrawManager* drawMan, float z)
    {
        if (z < 0.001f)
        {
            z = 0.001f;
        }

        // The bound is compared as a double but assigned as a float. 1000 is exact in both types,
        // so the clamp lands exactly on the limit.
        if (z > 1000d)
        {
            z = 1000f;
        }

        // The old zoom must be read here, before the final line overwrites it. Storing z earlier
        // would make the scale always 1, and the fields at 8, 12 and 56 would stop following the
        // zoom.
        double scale = (double)z / (double)(*(float*)((nint)drawMan + 64));
        *(float*)((nint)drawMan + 8) = (float)(*(float*)((nint)drawMan + 8) * scale);
        *(float*)((nint)drawMan + 12) = (float)(*(float*)((nint)drawMan + 12) * scale);
        *(float*)((nint)drawMan + 56) = (float)(*(float*)((nint)drawMan + 56) / scale);
        *(float*)((nint)drawMan + 64) = z;
    }

    internal static unsafe EDrawObjType CDrawMountainObj_GetType(CDrawMountainObj* obj)
    {
        return EDrawObjType.eMountain;
    }

    /// <summary>
    /// Whatever the mouse position, float.MaxValue is returned, so this object is never nearer than
    /// any finite distance another object reports.
    /// </summary>
    internal static unsafe float CDrawMountainObj_GetDistance(
      CDrawMountainObj* obj,
      CPoint* mouse_pos,
      CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    /// <summary>
    /// The highlight is a no-op, so selecting this object leaves the device context unchanged.
    /// </summary>
    internal static unsafe void CDrawMountainObj_DrawHighlight(
      CDrawMountainObj* obj,
      CDC* pDC,
      CDrawManager* pDrawman)
    {
    }

    /// <summary>
    /// With useColor set, three bytes are built from the shade s. The highest byte is 192 minus
    /// 192·sin(πs), the middle one is 255·s, and the lowest is 128 minus 127·cos(3πs), each
    /// truncated toward zero and masked to 8 bits. Example: s = 0 gives 192, 0, 1; s = 0.5 gives 0,
    /// 127, 128.
    /// </summary>
    internal static unsafe uint CDrawObj_ShadeToColor(CDrawObj* obj, float shade, int useColor)
    {
        if (useColor != 0)
        {
            return (((uint)(192d - System.Math.Sin(shade * 3.141592653589793) * 192d) & 255u) << 8 | (uint)(shade * 255d) & 255u) << 8 | (uint)(128d - System.Math.Cos(shade * 3d * 3.141592653589793) * 127d) & 255u;
        }

        // Without color, the shade maps linearly to one gray level repeated in all three bytes: 64
        // plus 166·s, truncated. So s = 0 gives 64, 0.5 gives 147 and 1 gives 230. The byte cast
        // keeps only the low 8 bits of any larger result.
        byte gray = (byte)(64 - (int)(shade * -166d));
        return ((uint)gray << 8 | gray) << 8 | gray;
    }

    internal static unsafe uint CDrawObj_GetColor(CDrawObj* obj, CDC* apDC)
    {
        uint color;

        // GetDeviceCaps is asked for index 24 on the handle at offset 8 of the device context.
        int numColors = GetDeviceCaps(*(int*)((nint)apDC + 8), 24);
        // A reply of 2 or less, other than -1, yields 0. A reply of -1 or anything above 2 returns
        // the object's own color from offset 4.
        if (numColors != -1 && numColors <= 2)
        {
            color = 0u;
        }
        else
        {
            color = (uint)(*(int*)((nint)obj + 4));
        }

        return color;
    }

    /// <summary>
    /// Grows a box so it contains p. The box is held as two corners of opposite sense: topleftfront
    /// keeps the smallest x but the largest y and z, and botrightback keeps the largest x but the
    /// smallest y and z. Example: box (0,5,5)-(4,1,1) and p (6,7,0) give (0,7,5)-(6,1,0).
    /// </summary>
    internal static unsafe void D3_ExtendBox(D3* topleftfront, D3* botrightback, D3* p)
    {
        float pointRightX, boxRightX, pointLeftX;

        float boxLeftX = *(float*)topleftfront;
        pointLeftX = *(float*)p;
        if (boxLeftX > pointLeftX)
        {
            *(float*)topleftfront = *(float*)p;
        }

        if (*(float*)((nint)topleftfront + 4) < *(float*)((nint)p + 4))
        {
            *(float*)((nint)topleftfront + 4) = *(float*)((nint)p + 4);
        }

        if (*(float*)((nint)topleftfront + 8) < *(float*)((nint)p + 8))
        {
            *(float*)((nint)topleftfront + 8) = *(float*)((nint)p + 8);
        }

        boxRightX = *(float*)botrightback;
        pointRightX = *(float*)p;
        if (boxRightX < pointRightX)
        {
            *(float*)botrightback = *(float*)p;
        }

        if (*(float*)((nint)botrightback + 4) > *(float*)((nint)p + 4))
        {
            *(float*)((nint)botrightback + 4) = *(float*)((nint)p + 4);
        }

        if (*(float*)((nint)botrightback + 8) > *(float*)((nint)p + 8))
        {
            *(float*)((nint)botrightback + 8) = *(float*)((nint)p + 8);
        }
    }

    /// <summary>
    /// Each bound is computed in double, radius applied outward, and rounded to float only when
    /// stored. The comparison and the stored value use the same shifted coordinate.
    /// </summary>
    internal static unsafe void CDrawObj_ExtendBoxRadius(CDrawObj* obj, D3* topleftfront, D3* botrightback, D3* p, float radius)
    {
        // Follows the same corner rules as D3_ExtendBox, with every bound pushed outward by
        // radius. Example: box (5,0,0)-(-5,10,10), p (1,2,3) and radius 0.5 give
        // (0.5,2.5,3.5)-(1.5,1.5,2.5).
        double highZ, highY, lowZ, lowY;
        float rightSourceX, rightPointX, boxRightX, leftSourceX, leftPointX;

        float boxLeftX = *(float*)topleftfront;
        leftPointX = *(float*)p;
        if (boxLeftX > (double)leftPointX - (double)radius)
        {
            leftSourceX = *(float*)p;
            *(float*)topleftfront = (float)((double)leftSourceX - (double)radius);
        }

        highY = (double)radius + (double)(*(float*)((nint)p + 4));
        if (*(float*)((nint)topleftfront + 4) < highY)
        {
            *(float*)((nint)topleftfront + 4) = (float)highY;
        }

        highZ = (double)radius + (double)(*(float*)((nint)p + 8));
        if (*(float*)((nint)topleftfront + 8) < highZ)
        {
            *(float*)((nint)topleftfront + 8) = (float)highZ;
        }

        boxRightX = *(float*)botrightback;
        rightPointX = *(float*)p;
        if (boxRightX < (double)rightPointX + (double)radius)
        {
            rightSourceX = *(float*)p;
            *(float*)botrightback = (float)((double)rightSourceX + (double)radius);
        }

        lowY = (double)(*(float*)((nint)p + 4)) - (double)radius;
        if (*(float*)((nint)botrightback + 4) > lowY)
        {
            *(float*)((nint)botrightback + 4) = (float)lowY;
        }

        lowZ = (double)(*(float*)((nint)p + 8)) - (double)radius;
        if (*(float*)((nint)botrightback + 8) > lowZ)
        {
            *(float*)((nint)botrightback + 8) = (float)lowZ;
        }
    }

    /// <summary>
    /// x widens the left and right sides, while top is raised to the largest y and bottom lowered
    /// to the smallest. This matches the inverted start set by CDrawManager_InitExtentRect.
    /// Example: points (5, 7) then (-3, 10) give left -3, right 5, top 10 and bottom 7.
    /// </summary>
    internal static unsafe void CRect_ExtendToPoint(CRect* rect, CPoint* p)
    {
        int bottomY, topY, rightX;

        int leftX = *(int*)p;
        if (*(int*)rect > leftX)
        {
            *(int*)rect = leftX;
        }

        rightX = *(int*)p;
        if (*(int*)((nint)rect + 8) < rightX)
        {
            *(int*)((nint)rect + 8) = rightX;
        }

        topY = *(int*)((nint)p + 4);
        if (*(int*)((nint)rect + 4) < topY)
        {
            *(int*)((nint)rect + 4) = topY;
        }

        bottomY = *(int*)((nint)p + 4);
        if (*(int*)((nint)rect + 12) > bottomY)
        {
            *(int*)((nint)rect + 12) = bottomY;
        }
    }

    /// <summary>
    /// Draws with the handle at offset 4 of the CDC and returns Ellipse's result unchanged.
    /// </summary>
    internal static unsafe int CDC_Ellipse(CDC* dc, int x1, int y1, int x2, int y2) =>
        Ellipse(*(int*)((nint)dc + 4), x1, y1, x2, y2);

    internal static unsafe EDrawObjType CDrawObsObj_GetType(CDrawObsObj* obj)
    {
        return EDrawObjType.eObs;
    }

    /// <summary>
    /// No distance is computed. The maximum float keeps this type from ever winning a
    /// nearest-object comparison.
    /// </summary>
    internal static unsafe float CDrawObsObj_GetDistance(
      CDrawObsObj* obj,
      CPoint* mouse_pos,
      CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void CDrawObsObj_DrawHighlight(
      CDrawObsObj* obj,
      CDC* pDC,
      CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawObstacleObj_GetType(CDrawObstacleObj* obj)
    {
        return EDrawObjType.eObstacle;
    }

    internal static unsafe float
      CDrawObstacleObj_GetDistance(CDrawObstacleObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawObstacleObj_DrawHighlight(CDrawObstacleObj* obj, CDC* pDC, CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawOrientationObj_GetType(CDrawOrientationObj* obj)
    {
        return EDrawObjType.eOrientation;
    }

    /// <summary>
    /// Leaves both corners untouched, so a box being accumulated across objects is not grown by
    /// this one.
    /// </summary>
    internal static unsafe void
      CDrawOrientationObj_GetBox(CDrawOrientationObj* obj,
          D3* topleftfront,
          D3* botrightback,
          CDrawManager* pDrawman)
    {
    }

    /// <summary>
    /// The rectangle passed in is left exactly as it was.
    /// </summary>
    internal static unsafe void
      CDrawOrientationObj_GetRect(CDrawOrientationObj* obj, CRect* rect, CDrawManager* pDrawman)
    {
    }

    internal static unsafe float
      CDrawOrientationObj_GetDistance(CDrawOrientationObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawOrientationObj_DrawHighlight(CDrawOrientationObj* obj,
          CDC* pDC,
          CDrawManager* pDrawman)
    {
    }

    /// <summary>
    /// Allocates 248 bytes and copy-constructs a CDrawPolar into them. The copy is returned typed
    /// as its CDrawLumDatObj base.
    /// </summary>
    internal static unsafe CDrawLumDatObj*
      CDrawPolar_Clone(CDrawPolar* polar)
    {
        CDrawPolar* memory = (CDrawPolar*)@new(248u);

        bool constructed = false;
        CDrawPolar* copy = null;
        try
        {
            // When allocation yields null, the constructor is skipped and null is returned.
            if (memory != null)
            {
                copy = CDrawPolar_CopyConstruct(memory, polar);
            }

            constructed = true;
        }
        finally
        {
            // constructed stays false only if the copy constructor throws. In that case the raw
            // block goes back through OperatorDelete as the exception unwinds, so a failed copy
            // does not keep the allocation.
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&OperatorDelete), (void*)memory);
            }
        }

        return (CDrawLumDatObj*)copy;
    }

    /// <summary>
    /// Writes the float at offset 204. Nothing is validated or redrawn.
    /// </summary>
    internal static unsafe void CDrawPolar_SetValue(CDrawPolar* polar, float aValue)
    {
        *(float*)((nint)polar + 204) = aValue;
    }

    internal static unsafe EDrawObjType
      CDrawPolyBlockObj_GetType(CDrawPolyBlockObj* obj)
    {
        return EDrawObjType.ePolyBlock;
    }

    internal static unsafe float
      CDrawPolyBlockObj_GetDistance(CDrawPolyBlockObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawPolyBlockObj_DrawHighlight(
        CDrawPolyBlockObj* obj,
        CDC* pDC,
        CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawPolyLineObj_GetType(CDrawPolyLineObj* obj)
    {
        return EDrawObjType.ePolyLine;
    }

    internal static unsafe float
      CDrawPolyLineObj_GetDistance(CDrawPolyLineObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawPolyLineObj_DrawHighlight(
        CDrawPolyLineObj* obj,
        CDC* pDC,
        CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawRepAxesObj_GetType(CDrawRepAxesObj* obj)
    {
        return EDrawObjType.eRepAxes;
    }

    /// <summary>
    /// Both box corners stay as the caller left them.
    /// </summary>
    internal static unsafe void
      CDrawRepAxesObj_GetBox(CDrawRepAxesObj* obj,
          D3* topleftfront,
          D3* botrightback,
          CDrawManager* pDrawman)
    {
    }

    internal static unsafe void
      CDrawRepAxesObj_GetRect(CDrawRepAxesObj* obj, CRect* rect, CDrawManager* pDrawman)
    {
    }

    internal static unsafe float
      CDrawRepAxesObj_GetDistance(CDrawRepAxesObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawRepAxesObj_DrawHighlight(CDrawRepAxesObj* obj,
          CDC* pDC,
          CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawRoadSchemeObj_GetType(CDrawRoadSchemeObj* obj)
    {
        return EDrawObjType.eRoadScheme;
    }

    /// <summary>
    /// Only the left and bottom view directions draw anything. Every other direction draws nothing,
    /// including the 0 that SetCamera stores.
    /// </summary>
    internal static unsafe void
      CDrawRoadSchemeObj_DrawView(
        CDrawRoadSchemeObj* obj,
        CDC* pDC,
        CDrawManager* pDrawman)
    {
        EViewDir viewDir = CDrawManager_GetViewDir(pDrawman);
        if (viewDir == EViewDir.eLeft)
        {
            CDrawRoadSchemeObj_DrawLeftView(obj, pDC, pDrawman);
        }
        else if (viewDir == EViewDir.eBottom)
        {
            CDrawRoadSchemeObj_DrawBottomView(obj, pDC, pDrawman);
        }
    }

    /// <summary>
    /// The caller must supply room for eight D3 values, 96 bytes, because the calls write at a
    /// 12-byte stride. The int at offset 24 picks the half width w: 6.5 when it equals 6, otherwise
    /// 8.25.
    /// </summary>
    internal static unsafe void CDrawRoadSchemeObj_GetCorners(CDrawRoadSchemeObj* obj, D3* p)
    {
        float halfWidth;

        if (*(int*)((nint)obj + 24) == 6)
        {
            halfWidth = 6.5f;
        }
        else
        {
            halfWidth = 8.25f;
        }

        float minusHalfWidth = -halfWidth;
        // Slots 0 to 3 get y = -24 and slots 4 to 7 get y = 24. Within each group the first and
        // third values run (-w, -0.9), (w, -0.9), (w, 9), (-w, 9), so slot i and slot i+4 differ
        // only in y.
        sog(p, minusHalfWidth, -24f, -0.9f);
        sog((D3*)((nint)p + 12), halfWidth, -24f, -0.9f);
        sog((D3*)((nint)p + 24), halfWidth, -24f, 9f);
        sog((D3*)((nint)p + 36), minusHalfWidth, -24f, 9f);
        sog((D3*)((nint)p + 48), minusHalfWidth, 24f, -0.9f);
        sog((D3*)((nint)p + 60), halfWidth, 24f, -0.9f);
        sog((D3*)((nint)p + 72), halfWidth, 24f, 9f);
        sog((D3*)((nint)p + 84), minusHalfWidth, 24f, 9f);
    }

    internal static unsafe float
      CDrawRoadSchemeObj_GetDistance(CDrawRoadSchemeObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawRoadSchemeObj_DrawHighlight(
        CDrawRoadSchemeObj* obj,
        CDC* pDC,
        CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawRoomObj_GetType(CDrawRoomObj* obj)
    {
        return EDrawObjType.eRoom;
    }

    internal static unsafe float
      CDrawRoomObj_GetDistance(CDrawRoomObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawRoomObj_DrawHighlight(
        CDrawRoomObj* obj,
        CDC* pDC,
        CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawScreenAxesObj_GetType(CDrawScreenAxesObj* obj)
    {
        return EDrawObjType.eScreenAxes;
    }

    /// <summary>
    /// Both corner arguments are left unchanged.
    /// </summary>
    internal static unsafe void
      CDrawScreenAxesObj_GetBox(CDrawScreenAxesObj* obj,
          D3* aTopLeftFront,
          D3* aBotRightBack,
          CDrawManager* apDrawman)
    {
    }

    internal static unsafe void
      CDrawScreenAxesObj_GetRect(CDrawScreenAxesObj* obj, CRect* aRect, CDrawManager* apDrawman)
    {
    }

    internal static unsafe float
      CDrawScreenAxesObj_GetDistance(CDrawScreenAxesObj* obj,
          CPoint* aMousePos,
          CDrawManager* apDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawScreenAxesObj_DrawHighlight(CDrawScreenAxesObj* obj,
          CDC* apDC,
          CDrawManager* apDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawShapeObj_GetType(CDrawShapeObj* obj)
    {
        return EDrawObjType.eShape;
    }

    internal static unsafe float
      CDrawShapeObj_GetDistance(CDrawShapeObj* obj,
          CPoint* mouse_pos,
          CDrawManager* pDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawShapeObj_DrawHighlight(
        CDrawShapeObj* obj,
        CDC* pDC,
        CDrawManager* pDrawman)
    {
    }

    internal static unsafe EDrawObjType
      CDrawTextualTableObj_GetType(CDrawTextualTableObj* table)
    {
        return EDrawObjType.eTextualTable;
    }

    /// <summary>
    /// Drawing the table is a no-op on the device context.
    /// </summary>
    internal static unsafe void
      CDrawTextualTableObj_Draw(CDrawTextualTableObj* table,
          CDC* apDC,
          CDrawManager* apDrawman)
    {
    }

    internal static unsafe void
      CDrawTextualTableObj_GetBox(CDrawTextualTableObj* table,
          D3* aTopLeftFront,
          D3* aBotRightBack,
          CDrawManager* apDrawman)
    {
    }

    internal static unsafe void
      CDrawTextualTableObj_GetRect(CDrawTextualTableObj* table,
          CRect* aRect,
          CDrawManager* apDrawman)
    {
    }

    /// <summary>
    /// Character code 107 adds one to the int at offset 324 and 109 subtracts one. Every other code
    /// is ignored, as is the repeat count, and the counter has no upper or lower limit here.
    /// </summary>
    internal static unsafe void
      CDrawTextualTableObj_OnKeyDown(CDrawTextualTableObj* table,
          uint aNChar,
          uint aNRepCnt)
    {
        if (aNChar != 107u)
        {
            if (aNChar == 109u)
            {
                *(int*)((nint)table + 324) = *(int*)((nint)table + 324) + -1;
            }
        }
        else
        {
            *(int*)((nint)table + 324) = *(int*)((nint)table + 324) + 1;
        }
    }

    internal static unsafe float
      CDrawTextualTableObj_GetDistance(CDrawTextualTableObj* table,
          CPoint* aMousePos,
          CDrawManager* apDrawman)
    {
        return float.MaxValue;
    }

    internal static unsafe void
      CDrawTextualTableObj_DrawHighlight(CDrawTextualTableObj* table,
          CDC* pDC,
          CDrawManager* apDrawman)
    {
    }

    /// <summary>
    /// The spreadsheet is embedded in the table at offset 24 and is cleared in place.
    /// </summary>
    internal static unsafe void
      CDrawTextualTableObj_ResetSheet(CDrawTextualTableObj* table) =>
        ClxSpreadSheet_Clear((CClxSpreadSheet*)((nint)table + 24));

    /// <summary>
    /// Returns 1 without touching the archive, so no line data is read.
    /// </summary>
    internal static unsafe short
      COpenLine_Load(COpenLine* line, CClxArchive* pArch)
    {
        return 1;
    }

    /// <summary>
    /// The base page exchange runs first. Each DDX_Control then ties a dialog control ID to a
    /// control object embedded in the page at the given byte offset, so those offsets must match
    /// the page's layout.
    /// </summary>
    internal static unsafe void
      CLumCartesianPage_DoDataExchange(
        CLumCartesianPage* page,
        CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        DDX_Control(pDX, 7044, (CWnd*)((nint)page + 140));
        DDX_Control(pDX, 7041, (CWnd*)((nint)page + 224));
        DDX_Control(pDX, 7042, (CWnd*)((nint)page + 352));
    }

    /// <summary>
    /// Returns the static message map of this page type. The page pointer is not used.
    /// </summary>
    internal static unsafe AFX_MSGMAP*
      CLumCartesianPage_GetMessageMap(CLumCartesianPage* page) =>
        CLumCartesianPage_MessageMap();

    /// <summary>
    /// Returns a pointer into the object's own storage, not a copy. The title, subtitle and name
    /// getters all work this way, so each text stays valid only while lumDat lives and changes if
    /// its buffer is rewritten.
    /// </summary>
    internal static unsafe sbyte* CLumDat_GetTitle(CLumDat* lumDat) =>
        (sbyte*)((nint)lumDat + 293);

    internal static unsafe sbyte* CLumDat_GetSubtitle(CLumDat* lumDat) =>
        (sbyte*)((nint)lumDat + 329);

    internal static unsafe sbyte* CLumDat_GetName(CLumDat* lumDat) =>
        (sbyte*)((nint)lumDat + 8);

    /// <summary>
    /// The X and Y sizes are the floats at offsets 72 and 76 of the lum type.
    /// </summary>
    internal static unsafe float CLumType_GetSizeX(CLumType* lumType) =>
        *(float*)((nint)lumType + 72);

    internal static unsafe float CLumType_GetSizeY(CLumType* lumType) =>
        *(float*)((nint)lumType + 76);

    /// <summary>
    /// After the base exchange, twenty-one controls are bound with DDX_Control. Then fourteen more
    /// go through khj: eight static members followed by six numeric-edit members.
    /// </summary>
    internal static unsafe void
      CLumDescriptionPage_DoDataExchange(
        CLumDescriptionPage* page,
        CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        DDX_Control(pDX, 7058, (CWnd*)((nint)page + 160));
        DDX_Control(pDX, 7056, (CWnd*)((nint)page + 288));
        DDX_Control(pDX, 7053, (CWnd*)((nint)page + 416));
        DDX_Control(pDX, 7052, (CWnd*)((nint)page + 544));
        DDX_Control(pDX, 7050, (CWnd*)((nint)page + 672));
        DDX_Control(pDX, 7049, (CWnd*)((nint)page + 800));
        DDX_Control(pDX, 7048, (CWnd*)((nint)page + 928));
        DDX_Control(pDX, 7047, (CWnd*)((nint)page + 1056));
        DDX_Control(pDX, 7046, (CWnd*)((nint)page + 1184));
        DDX_Control(pDX, 7045, (CWnd*)((nint)page + 1312));
        DDX_Control(pDX, 7080, (CWnd*)((nint)page + 1440));
        DDX_Control(pDX, 7078, (CWnd*)((nint)page + 1524));
        DDX_Control(pDX, 7082, (CWnd*)((nint)page + 1608));
        DDX_Control(pDX, 7079, (CWnd*)((nint)page + 1692));
        DDX_Control(pDX, 7081, (CWnd*)((nint)page + 1776));
        DDX_Control(pDX, 7077, (CWnd*)((nint)page + 1860));
        DDX_Control(pDX, 7076, (CWnd*)((nint)page + 1944));
        DDX_Control(pDX, 7075, (CWnd*)((nint)page + 2028));
        DDX_Control(pDX, 7074, (CWnd*)((nint)page + 2112));
        DDX_Control(pDX, 7073, (CWnd*)((nint)page + 2196));
        DDX_Control(pDX, 7072, (CWnd*)((nint)page + 2280));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7071,
          (CClxStatic*)((nint)page + 2364));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7070,
          (CClxStatic*)((nint)page + 2448));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7069,
          (CClxStatic*)((nint)page + 2532));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7068,
          (CClxStatic*)((nint)page + 2616));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7067,
          (CClxStatic*)((nint)page + 2700));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7066,
          (CClxStatic*)((nint)page + 2784));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7065,
          (CClxStatic*)((nint)page + 2868));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7064,
          (CClxStatic*)((nint)page + 2952));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7055,
          (CClxNumEdit*)((nint)page + 3036));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7054,
          (CClxNumEdit*)((nint)page + 3176));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7051,
          (CClxNumEdit*)((nint)page + 3316));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7057,
          (CClxNumEdit*)((nint)page + 3456));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7060,
          (CClxNumEdit*)((nint)page + 3596));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7059,
          (CClxNumEdit*)((nint)page + 3736));
    }

    internal static unsafe AFX_MSGMAP*
      CLumDescriptionPage_GetMessageMap(CLumDescriptionPage* page) =>
        CLumDescriptionPage_MessageMap();

    internal static unsafe AFX_MSGMAP*
      CLumDetailsSheet_GetMessageMap(CLumDetailsSheet* sheet) =>
        LumDetailsSheet_MessageMap();

    /// <summary>
    /// Passes the int at offset 512 of the sheet to the lum type. The sheet itself is not modified.
    /// </summary>
    internal static unsafe void
      CLumDetailsSheet_StoreLumType(CLumDetailsSheet* sheet, CLumType* lumType) =>
        CLumType_SetLumDat(lumType, *(int*)((nint)sheet + 512));

    /// <summary>
    /// Twenty-one plain controls are bound first, including the edits at 560, 700, 840, 980, 1248,
    /// 1388 and 1528 that the shape and angle methods below treat as numeric edits. khj then binds
    /// four statics and the two combo boxes at 2676 and 3068.
    /// </summary>
    internal static unsafe void
      CLumDimensionsPage_DoDataExchange(CLumDimensionsPage* page, CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        DDX_Control(pDX, 7039, (CWnd*)((nint)page + 140));
        DDX_Control(pDX, 7028, (CWnd*)((nint)page + 224));
        DDX_Control(pDX, 7025, (CWnd*)((nint)page + 308));
        DDX_Control(pDX, 7024, (CWnd*)((nint)page + 392));
        DDX_Control(pDX, 7021, (CWnd*)((nint)page + 476));
        DDX_Control(pDX, 7016, (CWnd*)((nint)page + 560));
        DDX_Control(pDX, 7015, (CWnd*)((nint)page + 700));
        DDX_Control(pDX, 7014, (CWnd*)((nint)page + 840));
        DDX_Control(pDX, 7013, (CWnd*)((nint)page + 980));
        DDX_Control(pDX, 7012, (CWnd*)((nint)page + 1120));
        DDX_Control(pDX, 7010, (CWnd*)((nint)page + 1248));
        DDX_Control(pDX, 7009, (CWnd*)((nint)page + 1388));
        DDX_Control(pDX, 7008, (CWnd*)((nint)page + 1528));
        DDX_Control(pDX, 7036, (CWnd*)((nint)page + 1668));
        DDX_Control(pDX, 7037, (CWnd*)((nint)page + 1752));
        DDX_Control(pDX, 7038, (CWnd*)((nint)page + 1836));
        DDX_Control(pDX, 7031, (CWnd*)((nint)page + 1920));
        DDX_Control(pDX, 7034, (CWnd*)((nint)page + 2004));
        DDX_Control(pDX, 7035, (CWnd*)((nint)page + 2088));
        DDX_Control(pDX, 7020, (CWnd*)((nint)page + 2172));
        DDX_Control(pDX, 7022, (CWnd*)((nint)page + 2256));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7019,
          (CClxStatic*)((nint)page + 2340));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7027,
          (CClxStatic*)((nint)page + 2424));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7029,
          (CClxStatic*)((nint)page + 2508));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7026,
          (CClxStatic*)((nint)page + 2592));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7007,
          (CClxComboBox*)((nint)page + 2676));
        khj(
          (CClxPropertyPage*)page,
          pDX,
          7006,
          (CClxComboBox*)((nint)page + 3068));
    }

    internal static unsafe AFX_MSGMAP*
      CLumDimensionsPage_GetMessageMap(CLumDimensionsPage* page) =>
        LumDimensionsPage_MessageMap();

    /// <summary>
    /// The combo's current value from rra is cast to ELumShape and decides which outer-shape edits
    /// are enabled. The handler below does the same for the lit shape with the combo at 3068.
    /// </summary>
    internal static unsafe void
      CLumDimensionsPage_OnOuterShapeChange(CLumDimensionsPage* page) =>
        LumDimensionsPage_EnableOuterShapeEdits(page, (ELumShape)rra((CClxComboBox*)((nint)page + 2676)));

    internal static unsafe void
      CLumDimensionsPage_OnLitShapeChange(CLumDimensionsPage* page) =>
        LumDimensionsPage_EnableLitShapeEdits(page, (ELumShape)rra((CClxComboBox*)((nint)page + 3068)));

    /// <summary>
    /// A shape value n from 1 to 3 requires the first n of the edits at 1388, 1248 and 1528 to pass
    /// rnu. Any other value, including 0, passes with nothing checked. Each check receives 1 rather
    /// than aGiveMsg, and checking stops at the first failing edit.
    /// </summary>
    internal static unsafe int
      CLumDimensionsPage_ValidateLitShape(CLumDimensionsPage* page, int aGiveMsg)
    {
        int shape = rra((CClxComboBox*)((nint)page + 3068));
        switch (shape)
        {
        case 1:
            if (rnu(
              (CClxNumEdit*)((nint)page + 1388),
              1) !=
              0)
            {
                break;
            }

            return 0;
        case 2:
            if (rnu(
              (CClxNumEdit*)((nint)page + 1388),
              1) !=
              0 &&
              rnu(
              (CClxNumEdit*)((nint)page + 1248),
              1) !=
              0)
            {
                break;
            }

            return 0;
        default:
            if (shape == 3)
            {
                if (rnu(
                  (CClxNumEdit*)((nint)page + 1388),
                  1) ==
                  0 ||
                  rnu(
                  (CClxNumEdit*)((nint)page + 1248),
                  1) ==
                  0 ||
                  rnu(
                  (CClxNumEdit*)((nint)page + 1528),
                  1) ==
                  0)
                {
                    return 0;
                }
            }
            break;
        }
        return 1;
    }

    /// <summary>
    /// The combo is set from the short at offset 556 before any edit is filled. Shape n then copies
    /// the n floats that follow it, at 560, 564 and 568, into the same edits and in the same order
    /// that ValidateLitShape checks. Other shape values fill no edit and leave earlier contents in
    /// place.
    /// </summary>
    internal static unsafe void
      CLumDimensionsPage_LoadLitShape(CLumDimensionsPage* page, CLumDat* apLumDat)
    {
        rqw(
          (CClxComboBox*)((nint)page + 3068),
          *(short*)((nint)apLumDat + 556));
        int shape = *(short*)((nint)apLumDat + 556);
        switch (shape)
        {
        case 1:
            rnv(
              (CClxNumEdit*)((nint)page + 1388),
              *(float*)((nint)apLumDat + 556 + 4));
            break;
        case 2:
            rnv(
              (CClxNumEdit*)((nint)page + 1388),
              *(float*)((nint)apLumDat + 556 + 4));
            rnv(
              (CClxNumEdit*)((nint)page + 1248),
              *(float*)((nint)apLumDat + 556 + 8));
            break;
        case 3:
            rnv(
              (CClxNumEdit*)((nint)page + 1388),
              *(float*)((nint)apLumDat + 556 + 4));
            rnv(
              (CClxNumEdit*)((nint)page + 1248),
              *(float*)((nint)apLumDat + 556 + 8));
            rnv(
              (CClxNumEdit*)((nint)page + 1528),
              *(float*)((nint)apLumDat + 556 + 12));
            break;
        }
    }

    /// <summary>
    /// Mirrors ValidateLitShape for the combo at 2676, with the edits at 700, 560 and 840 required
    /// in that order. aGiveMsg is again not forwarded.
    /// </summary>
    internal static unsafe int
      CLumDimensionsPage_ValidateOuterShape(CLumDimensionsPage* page, int aGiveMsg)
    {
        int shape = rra((CClxComboBox*)((nint)page + 2676));
        switch (shape)
        {
        case 1:
            if (rnu(
              (CClxNumEdit*)((nint)page + 700),
              1) !=
              0)
            {
                break;
            }

            return 0;
        case 2:
            if (rnu(
              (CClxNumEdit*)((nint)page + 700),
              1) !=
              0 &&
              rnu(
              (CClxNumEdit*)((nint)page + 560),
              1) !=
              0)
            {
                break;
            }

            return 0;
        default:
            if (shape == 3)
            {
                if (rnu(
                  (CClxNumEdit*)((nint)page + 700),
                  1) ==
                  0 ||
                  rnu(
                  (CClxNumEdit*)((nint)page + 560),
                  1) ==
                  0 ||
                  rnu(
                  (CClxNumEdit*)((nint)page + 840),
                  1) ==
                  0)
                {
                    return 0;
                }
            }
            break;
        }
        return 1;
    }

    /// <summary>
    /// Mirrors LoadLitShape using the short at offset 572 and the floats at 576, 580 and 584. The
    /// combo is again set before the edits.
    /// </summary>
    internal static unsafe void
      CLumDimensionsPage_LoadOuterShape(CLumDimensionsPage* page, CLumDat* apLumDat)
    {
        rqw(
          (CClxComboBox*)((nint)page + 2676),
          *(short*)((nint)apLumDat + 572));
        int shape = *(short*)((nint)apLumDat + 572);
        switch (shape)
        {
        case 1:
            rnv(
              (CClxNumEdit*)((nint)page + 700),
              *(float*)((nint)apLumDat + 572 + 4));
            break;
        case 2:
            rnv(
              (CClxNumEdit*)((nint)page + 700),
              *(float*)((nint)apLumDat + 572 + 4));
            rnv(
              (CClxNumEdit*)((nint)page + 560),
              *(float*)((nint)apLumDat + 572 + 8));
            break;
        case 3:
            rnv(
              (CClxNumEdit*)((nint)page + 700),
              *(float*)((nint)apLumDat + 572 + 4));
            rnv(
              (CClxNumEdit*)((nint)page + 560),
              *(float*)((nint)apLumDat + 572 + 8));
            rnv(
              (CClxNumEdit*)((nint)page + 840),
              *(float*)((nint)apLumDat + 572 + 12));
            break;
        }
    }

    /// <summary>
    /// The angle is held as a double in radians at offset 848 and shown in degrees. Multiplying by
    /// 57.29577951308232, which is 180/π, turns π/6 into 30.
    /// </summary>
    internal static unsafe void
      CLumDimensionsPage_LoadAngle(CLumDimensionsPage* page, CLumDat* apLumDat) =>
        ClxNumEdit_SetDouble(
          (CClxNumEdit*)((nint)page + 980),
          *(double*)((nint)apLumDat + 848) * 57.29577951308232);

    /// <summary>
    /// This reverses LoadAngle: 30 in the edit is stored as about 0.5236 radians. A load and store
    /// round trip can differ in the last bits of the double.
    /// </summary>
    internal static unsafe void
      CLumDimensionsPage_StoreAngle(CLumDimensionsPage* page, CLumDat* apLumDat) =>
        CLumDat_SetAngle(apLumDat, srt((CClxNumEdit*)((nint)page + 980)) / 57.29577951308232);

    /// <summary>
    /// Unlike the shape checks, this one passes aGiveMsg straight through to rnu.
    /// </summary>
    internal static unsafe int
      CLumDimensionsPage_ValidateAngle(CLumDimensionsPage* page, int aGiveMsg) =>
        rnu((CClxNumEdit*)((nint)page + 980), aGiveMsg);

    /// <summary>
    /// The base exchange runs first, then three controls are bound by ID to members at offsets 140,
    /// 268 and 352.
    /// </summary>
    internal static unsafe void
      CLumIsoCandelaPage_DoDataExchange(
        CLumIsoCandelaPage* page,
        CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        DDX_Control(pDX, 7136, (CWnd*)((nint)page + 140));
        DDX_Control(pDX, 7139, (CWnd*)((nint)page + 268));
        DDX_Control(pDX, 7137, (CWnd*)((nint)page + 352));
    }

    internal static unsafe AFX_MSGMAP*
      CLumIsoCandelaPage_GetMessageMap(CLumIsoCandelaPage* page) =>
        CLumIsoCandelaPage_MessageMap();

    /// <summary>
    /// As with the other pages, the base exchange precedes the three DDX_Control bindings at
    /// offsets 140, 224 and 308.
    /// </summary>
    internal static unsafe void
      CLumPolarPage_DoDataExchange(
        CLumPolarPage* page,
        CDataExchange* pDX)
    {
        rsy((CClxPropertyPage*)page, pDX);
        DDX_Control(pDX, 7005, (CWnd*)((nint)page + 140));
        DDX_Control(pDX, 7003, (CWnd*)((nint)page + 224));
        DDX_Control(pDX, 7002, (CWnd*)((nint)page + 308));
    }

    internal static unsafe AFX_MSGMAP*
      CLumPolarPage_GetMessageMap(CLumPolarPage* page) =>
        CLumPolarPage_MessageMap();
}
