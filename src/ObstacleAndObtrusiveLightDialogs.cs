/*
 * Data-exchange bindings and message handlers for a group of MFC obstacle dialogs, obtrusive-light
 * pages and profile property pages. They are written as static functions that take the object as a
 * raw pointer and reach its members by byte offset. Each DoDataExchange binds control IDs to
 * members with DDX_Control, kbi or khj, after first passing the exchange to rpi or rsy, except in
 * the obstacles dialog. The half-pillar, pillar and poly-block dialogs share one member layout and
 * send their radio, kill-focus and OK handlers to mhz, mia and mif through a CObstacleDlg cast.
 * The obtrusive-light list dialog builds a 16-column spreadsheet when it initialises. The profile
 * quality page reshapes its spreadsheet on activation from the int at offset 2000, which its
 * kill-active handler also passes to stl.
 */
using System;
using PPS;
using PPS.Spreadsheet;

internal partial class Module1
{
    /// <summary>
    /// Binds the half-pillar dialog's controls on each exchange. Members sit at fixed byte offsets
    /// from pThis: plain windows in 84-byte slots and number edits in 140-byte slots. Each offset
    /// must match the member layout the rest of the code reads, or DDX_Control attaches a control
    /// over the wrong bytes.
    /// </summary>
    internal static unsafe void ObstacleHalfPillarDlg_DoDataExchange(CObstacleHalfPillarDlg* pThis, CDataExchange* pDX)
    {
        // rpi gets the exchange, with pThis viewed as a CClxDialog, before any control below is
        // bound.
        rpi((CClxDialog*)pThis, pDX);
        // IDs 1 and 2 are the Windows IDOK and IDCANCEL values. These two bindings use the same
        // offsets, 2544 and 2628, in the pillar and poly-block dialogs.
        DDX_Control(pDX, 1, (CWnd*)((IntPtr)pThis + 2544));
        DDX_Control(pDX, 2, (CWnd*)((IntPtr)pThis + 2628));
        // MFC's DDX_Control subclasses the dialog item with the given ID into the CWnd at that
        // address on the first exchange. Slots run 84 bytes apart, e.g. 2712, 2796, 2880, covering
        // 2712 to 3468 and then 3552 to 3888.
        DDX_Control(pDX, 4647, (CWnd*)((IntPtr)pThis + 2712));
        DDX_Control(pDX, 4648, (CWnd*)((IntPtr)pThis + 2796));
        DDX_Control(pDX, 4603, (CWnd*)((IntPtr)pThis + 2880));
        DDX_Control(pDX, 4605, (CWnd*)((IntPtr)pThis + 2964));
        DDX_Control(pDX, 4608, (CWnd*)((IntPtr)pThis + 3048));
        DDX_Control(pDX, 4611, (CWnd*)((IntPtr)pThis + 3132));
        DDX_Control(pDX, 4614, (CWnd*)((IntPtr)pThis + 3216));
        DDX_Control(pDX, 4610, (CWnd*)((IntPtr)pThis + 3300));
        DDX_Control(pDX, 4613, (CWnd*)((IntPtr)pThis + 3384));
        DDX_Control(pDX, 4616, (CWnd*)((IntPtr)pThis + 3468));
        // These four go to 4392 through 4644, beyond the 3972 to 4308 slots that kbi fills with
        // statics below. Each control is tied to its member by the offset it is given, whatever
        // the call order.
        DDX_Control(pDX, 4628, (CWnd*)((IntPtr)pThis + 4392));
        DDX_Control(pDX, 4631, (CWnd*)((IntPtr)pThis + 4476));
        DDX_Control(pDX, 4630, (CWnd*)((IntPtr)pThis + 4560));
        DDX_Control(pDX, 4633, (CWnd*)((IntPtr)pThis + 4644));
        // Offsets in this run are not in call order: 4620 goes to 3636, between 3552 and 3720.
        DDX_Control(pDX, 4618, (CWnd*)((IntPtr)pThis + 3552));
        DDX_Control(pDX, 4621, (CWnd*)((IntPtr)pThis + 3720));
        DDX_Control(pDX, 4624, (CWnd*)((IntPtr)pThis + 3804));
        DDX_Control(pDX, 4620, (CWnd*)((IntPtr)pThis + 3636));
        DDX_Control(pDX, 4623, (CWnd*)((IntPtr)pThis + 3888));
        // kbi takes the dialog, the exchange, an ID and a typed member pointer. The overload that
        // runs follows the pointer type: static, radio button, text edit, number edit or combo
        // box. The five statics fill 3972 to 4308 in 84-byte steps.
        kbi((CClxDialog*)pThis, pDX, 4626, (CClxStatic*)((IntPtr)pThis + 3972));
        kbi((CClxDialog*)pThis, pDX, 4639, (CClxStatic*)((IntPtr)pThis + 4056));
        kbi((CClxDialog*)pThis, pDX, 4640, (CClxStatic*)((IntPtr)pThis + 4140));
        kbi((CClxDialog*)pThis, pDX, 4643, (CClxStatic*)((IntPtr)pThis + 4224));
        kbi((CClxDialog*)pThis, pDX, 4644, (CClxStatic*)((IntPtr)pThis + 4308));
        // The four radio buttons sit at 1808, 1892, 1976 and 2060 in each of the three obstacle
        // dialogs.
        kbi((CClxDialog*)pThis, pDX, 4635, (CClxRadioButton*)((IntPtr)pThis + 1808));
        kbi((CClxDialog*)pThis, pDX, 4636, (CClxRadioButton*)((IntPtr)pThis + 1892));
        kbi((CClxDialog*)pThis, pDX, 4637, (CClxRadioButton*)((IntPtr)pThis + 1976));
        kbi((CClxDialog*)pThis, pDX, 4638, (CClxRadioButton*)((IntPtr)pThis + 2060));
        // The text edit at 560 and the number edits at 688, 828, 968 and 1108, 140 bytes apart,
        // have the same offsets in the pillar and poly-block dialogs.
        kbi((CClxDialog*)pThis, pDX, 4604, (CClxTxtEdit*)((IntPtr)pThis + 560));
        kbi((CClxDialog*)pThis, pDX, 4606, (CClxNumEdit*)((IntPtr)pThis + 688));
        kbi((CClxDialog*)pThis, pDX, 4609, (CClxNumEdit*)((IntPtr)pThis + 828));
        kbi((CClxDialog*)pThis, pDX, 4612, (CClxNumEdit*)((IntPtr)pThis + 968));
        kbi((CClxDialog*)pThis, pDX, 4615, (CClxNumEdit*)((IntPtr)pThis + 1108));
        // This dialog's own number edits start at 4728, the first byte past the last 84-byte slot
        // (4644 + 84), and continue at 4868 and 5008.
        kbi((CClxDialog*)pThis, pDX, 4629, (CClxNumEdit*)((IntPtr)pThis + 4728));
        kbi((CClxDialog*)pThis, pDX, 4632, (CClxNumEdit*)((IntPtr)pThis + 4868));
        kbi((CClxDialog*)pThis, pDX, 4619, (CClxNumEdit*)((IntPtr)pThis + 5008));
        // These four edits, 1248 to 1668, continue the 140-byte run that stopped at 1108 (1108 +
        // 140 = 1248). The other two obstacle dialogs use the same offsets for them.
        kbi((CClxDialog*)pThis, pDX, 4622, (CClxNumEdit*)((IntPtr)pThis + 1248));
        kbi((CClxDialog*)pThis, pDX, 4625, (CClxNumEdit*)((IntPtr)pThis + 1388));
        kbi((CClxDialog*)pThis, pDX, 4641, (CClxNumEdit*)((IntPtr)pThis + 1528));
        kbi((CClxDialog*)pThis, pDX, 4642, (CClxNumEdit*)((IntPtr)pThis + 1668));
        // The combo box at 168 is the lowest bound offset in each obstacle dialog.
        kbi((CClxDialog*)pThis, pDX, 4646, (CClxComboBox*)((IntPtr)pThis + 168));
    }

    /// <summary>
    /// Returns the dialog's static message map; pThis is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ObstacleHalfPillarDlg_GetMessageMap(CObstacleHalfPillarDlg* pThis)
    {
        return ObstacleHalfPillarDlg_MessageMap();
    }

    /// <summary>
    /// Radio clicks in all three obstacle dialogs go to mhz; only the pointer type passed in
    /// differs.
    /// </summary>
    internal static unsafe void ObstacleHalfPillarDlg_OnClickedRadio(CObstacleHalfPillarDlg* pThis)
    {
        mhz((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// A value control losing focus goes to mia, the same call the pillar and poly-block dialogs
    /// make.
    /// </summary>
    internal static unsafe void ObstacleHalfPillarDlg_OnKillFocusValue(CObstacleHalfPillarDlg* pThis)
    {
        mia((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// OK is handled by mif alone; nothing runs before or after it here.
    /// </summary>
    internal static unsafe void ObstacleHalfPillarDlg_OnOK(CObstacleHalfPillarDlg* pThis)
    {
        mif((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// Same pattern as ObstacleHalfPillarDlg_DoDataExchange, for the pillar dialog. Its own number
    /// edits are at 4560 and 4700.
    /// </summary>
    internal static unsafe void ObstaclePillarDlg_DoDataExchange(CObstaclePillarDlg* pThis, CDataExchange* pDX)
    {
        // rpi gets the exchange before any binding here too.
        rpi((CClxDialog*)pThis, pDX);
        DDX_Control(pDX, 1, (CWnd*)((IntPtr)pThis + 2544));
        DDX_Control(pDX, 2, (CWnd*)((IntPtr)pThis + 2628));
        // The pillar dialog reuses the half-pillar offsets with its own IDs: 4600 and 4601 land
        // where 4647 and 4648 did, at 2712 and 2796.
        DDX_Control(pDX, 4600, (CWnd*)((IntPtr)pThis + 2712));
        DDX_Control(pDX, 4601, (CWnd*)((IntPtr)pThis + 2796));
        DDX_Control(pDX, 4546, (CWnd*)((IntPtr)pThis + 2880));
        DDX_Control(pDX, 4550, (CWnd*)((IntPtr)pThis + 2964));
        DDX_Control(pDX, 4560, (CWnd*)((IntPtr)pThis + 3048));
        DDX_Control(pDX, 4566, (CWnd*)((IntPtr)pThis + 3132));
        DDX_Control(pDX, 4569, (CWnd*)((IntPtr)pThis + 3216));
        DDX_Control(pDX, 4565, (CWnd*)((IntPtr)pThis + 3300));
        DDX_Control(pDX, 4568, (CWnd*)((IntPtr)pThis + 3384));
        DDX_Control(pDX, 4571, (CWnd*)((IntPtr)pThis + 3468));
        // 4580 to 4585 fill 4224 to 4476. This dialog has only three statics, at 3972 to 4140, so
        // slot 4224, which holds a static in the half-pillar dialog, holds a plain control here.
        DDX_Control(pDX, 4580, (CWnd*)((IntPtr)pThis + 4224));
        DDX_Control(pDX, 4583, (CWnd*)((IntPtr)pThis + 4308));
        DDX_Control(pDX, 4582, (CWnd*)((IntPtr)pThis + 4392));
        DDX_Control(pDX, 4585, (CWnd*)((IntPtr)pThis + 4476));
        // IDs 4572, 4576, 4574 and 4578 map to 3552, 3636, 3720 and 3804, in that order.
        DDX_Control(pDX, 4572, (CWnd*)((IntPtr)pThis + 3552));
        DDX_Control(pDX, 4576, (CWnd*)((IntPtr)pThis + 3636));
        DDX_Control(pDX, 4574, (CWnd*)((IntPtr)pThis + 3720));
        DDX_Control(pDX, 4578, (CWnd*)((IntPtr)pThis + 3804));
        DDX_Control(pDX, 4591, (CWnd*)((IntPtr)pThis + 3888));
        kbi((CClxDialog*)pThis, pDX, 4592, (CClxStatic*)((IntPtr)pThis + 3972));
        kbi((CClxDialog*)pThis, pDX, 4594, (CClxStatic*)((IntPtr)pThis + 4056));
        kbi((CClxDialog*)pThis, pDX, 4596, (CClxStatic*)((IntPtr)pThis + 4140));
        // Radio buttons use the shared offsets 1808 to 2060, matching the half-pillar dialog.
        kbi((CClxDialog*)pThis, pDX, 4587, (CClxRadioButton*)((IntPtr)pThis + 1808));
        kbi((CClxDialog*)pThis, pDX, 4588, (CClxRadioButton*)((IntPtr)pThis + 1892));
        kbi((CClxDialog*)pThis, pDX, 4589, (CClxRadioButton*)((IntPtr)pThis + 1976));
        kbi((CClxDialog*)pThis, pDX, 4590, (CClxRadioButton*)((IntPtr)pThis + 2060));
        kbi((CClxDialog*)pThis, pDX, 4547, (CClxTxtEdit*)((IntPtr)pThis + 560));
        kbi((CClxDialog*)pThis, pDX, 4558, (CClxNumEdit*)((IntPtr)pThis + 688));
        kbi((CClxDialog*)pThis, pDX, 4561, (CClxNumEdit*)((IntPtr)pThis + 828));
        kbi((CClxDialog*)pThis, pDX, 4567, (CClxNumEdit*)((IntPtr)pThis + 968));
        kbi((CClxDialog*)pThis, pDX, 4570, (CClxNumEdit*)((IntPtr)pThis + 1108));
        kbi((CClxDialog*)pThis, pDX, 4581, (CClxNumEdit*)((IntPtr)pThis + 4560));
        kbi((CClxDialog*)pThis, pDX, 4584, (CClxNumEdit*)((IntPtr)pThis + 4700));
        kbi((CClxDialog*)pThis, pDX, 4573, (CClxNumEdit*)((IntPtr)pThis + 1248));
        kbi((CClxDialog*)pThis, pDX, 4577, (CClxNumEdit*)((IntPtr)pThis + 1388));
        kbi((CClxDialog*)pThis, pDX, 4593, (CClxNumEdit*)((IntPtr)pThis + 1528));
        kbi((CClxDialog*)pThis, pDX, 4595, (CClxNumEdit*)((IntPtr)pThis + 1668));
        // Combo 4599 goes to the shared offset 168.
        kbi((CClxDialog*)pThis, pDX, 4599, (CClxComboBox*)((IntPtr)pThis + 168));
    }

    internal static unsafe AFX_MSGMAP* ObstaclePillarDlg_GetMessageMap(CObstaclePillarDlg* pThis)
    {
        return ObstaclePillarDlg_MessageMap();
    }

    /// <summary>
    /// Same mhz call as the half-pillar dialog, with the pillar dialog cast to CObstacleDlg*.
    /// </summary>
    internal static unsafe void ObstaclePillarDlg_OnClickedRadio(CObstaclePillarDlg* pThis)
    {
        mhz((CObstacleDlg*)pThis);
    }

    internal static unsafe void ObstaclePillarDlg_OnKillFocusValue(CObstaclePillarDlg* pThis)
    {
        mia((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// OK is handled by mif, as in the other two obstacle dialogs.
    /// </summary>
    internal static unsafe void ObstaclePillarDlg_OnOK(CObstaclePillarDlg* pThis)
    {
        mif((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// Reads the 32-bit value stored at offset 272 of the obstacle and returns it as a CPolyLine
    /// pointer; a zero there gives null. Nothing is allocated, so the caller gets the stored
    /// pointer itself.
    /// </summary>
    internal static unsafe CPolyLine* Obstacle_GetPolyLine(CObstacle* pThis)
    {
        return (CPolyLine*)*(int*)((IntPtr)pThis + 272);
    }

    /// <summary>
    /// Binds the poly-block dialog. Its 84-byte run reaches further than in the other two: 19 plain
    /// controls fill 2712 to 4224 and nine statics fill 4308 to 4980. Its own number edits
    /// therefore begin at 5064 (4980 + 84).
    /// </summary>
    internal static unsafe void ObstaclePolyBlockDlg_DoDataExchange(CObstaclePolyBlockDlg* pThis, CDataExchange* pDX)
    {
        rpi((CClxDialog*)pThis, pDX);
        DDX_Control(pDX, 1, (CWnd*)((IntPtr)pThis + 2544));
        DDX_Control(pDX, 2, (CWnd*)((IntPtr)pThis + 2628));
        DDX_Control(pDX, 4693, (CWnd*)((IntPtr)pThis + 2712));
        DDX_Control(pDX, 4694, (CWnd*)((IntPtr)pThis + 2796));
        DDX_Control(pDX, 4699, (CWnd*)((IntPtr)pThis + 2880));
        DDX_Control(pDX, 4700, (CWnd*)((IntPtr)pThis + 2964));
        DDX_Control(pDX, 4651, (CWnd*)((IntPtr)pThis + 3048));
        DDX_Control(pDX, 4652, (CWnd*)((IntPtr)pThis + 3132));
        DDX_Control(pDX, 4656, (CWnd*)((IntPtr)pThis + 3216));
        DDX_Control(pDX, 4659, (CWnd*)((IntPtr)pThis + 3300));
        DDX_Control(pDX, 4662, (CWnd*)((IntPtr)pThis + 3384));
        DDX_Control(pDX, 4676, (CWnd*)((IntPtr)pThis + 3468));
        DDX_Control(pDX, 4658, (CWnd*)((IntPtr)pThis + 3552));
        DDX_Control(pDX, 4661, (CWnd*)((IntPtr)pThis + 3636));
        DDX_Control(pDX, 4664, (CWnd*)((IntPtr)pThis + 3720));
        DDX_Control(pDX, 4678, (CWnd*)((IntPtr)pThis + 3804));
        DDX_Control(pDX, 4666, (CWnd*)((IntPtr)pThis + 3888));
        DDX_Control(pDX, 4669, (CWnd*)((IntPtr)pThis + 3972));
        DDX_Control(pDX, 4672, (CWnd*)((IntPtr)pThis + 4056));
        DDX_Control(pDX, 4668, (CWnd*)((IntPtr)pThis + 4140));
        DDX_Control(pDX, 4671, (CWnd*)((IntPtr)pThis + 4224));
        kbi((CClxDialog*)pThis, pDX, 4674, (CClxStatic*)((IntPtr)pThis + 4308));
        kbi((CClxDialog*)pThis, pDX, 4684, (CClxStatic*)((IntPtr)pThis + 4392));
        kbi((CClxDialog*)pThis, pDX, 4685, (CClxStatic*)((IntPtr)pThis + 4476));
        kbi((CClxDialog*)pThis, pDX, 4688, (CClxStatic*)((IntPtr)pThis + 4560));
        kbi((CClxDialog*)pThis, pDX, 4689, (CClxStatic*)((IntPtr)pThis + 4644));
        kbi((CClxDialog*)pThis, pDX, 4696, (CClxStatic*)((IntPtr)pThis + 4728));
        kbi((CClxDialog*)pThis, pDX, 4697, (CClxStatic*)((IntPtr)pThis + 4812));
        kbi((CClxDialog*)pThis, pDX, 4702, (CClxStatic*)((IntPtr)pThis + 4896));
        kbi((CClxDialog*)pThis, pDX, 4703, (CClxStatic*)((IntPtr)pThis + 4980));
        // Radio buttons and the text edit use the shared offsets 1808 to 2060 and 560.
        kbi((CClxDialog*)pThis, pDX, 4680, (CClxRadioButton*)((IntPtr)pThis + 1808));
        kbi((CClxDialog*)pThis, pDX, 4681, (CClxRadioButton*)((IntPtr)pThis + 1892));
        kbi((CClxDialog*)pThis, pDX, 4682, (CClxRadioButton*)((IntPtr)pThis + 1976));
        kbi((CClxDialog*)pThis, pDX, 4683, (CClxRadioButton*)((IntPtr)pThis + 2060));
        kbi((CClxDialog*)pThis, pDX, 4653, (CClxTxtEdit*)((IntPtr)pThis + 560));
        kbi((CClxDialog*)pThis, pDX, 4654, (CClxNumEdit*)((IntPtr)pThis + 688));
        kbi((CClxDialog*)pThis, pDX, 4657, (CClxNumEdit*)((IntPtr)pThis + 828));
        kbi((CClxDialog*)pThis, pDX, 4660, (CClxNumEdit*)((IntPtr)pThis + 968));
        kbi((CClxDialog*)pThis, pDX, 4663, (CClxNumEdit*)((IntPtr)pThis + 1108));
        // 4677 is bound at 5204 before 4667 at 5064, so call order and offset order differ here.
        // 4695 and 4698 follow at 5344 and 5484.
        kbi((CClxDialog*)pThis, pDX, 4677, (CClxNumEdit*)((IntPtr)pThis + 5204));
        kbi((CClxDialog*)pThis, pDX, 4667, (CClxNumEdit*)((IntPtr)pThis + 5064));
        kbi((CClxDialog*)pThis, pDX, 4670, (CClxNumEdit*)((IntPtr)pThis + 1248));
        kbi((CClxDialog*)pThis, pDX, 4673, (CClxNumEdit*)((IntPtr)pThis + 1388));
        kbi((CClxDialog*)pThis, pDX, 4686, (CClxNumEdit*)((IntPtr)pThis + 1528));
        kbi((CClxDialog*)pThis, pDX, 4687, (CClxNumEdit*)((IntPtr)pThis + 1668));
        kbi((CClxDialog*)pThis, pDX, 4695, (CClxNumEdit*)((IntPtr)pThis + 5344));
        kbi((CClxDialog*)pThis, pDX, 4698, (CClxNumEdit*)((IntPtr)pThis + 5484));
        // The list box at 5624 is 140 bytes after the last number edit at 5484 and is the highest
        // offset bound here.
        kbi((CClxDialog*)pThis, pDX, 4701, (CClxListBox*)((IntPtr)pThis + 5624));
        kbi((CClxDialog*)pThis, pDX, 4692, (CClxComboBox*)((IntPtr)pThis + 168));
    }

    internal static unsafe AFX_MSGMAP* ObstaclePolyBlockDlg_GetMessageMap(CObstaclePolyBlockDlg* pThis)
    {
        return ObstaclePolyBlockDlg_MessageMap();
    }

    internal static unsafe void ObstaclePolyBlockDlg_OnClickedRadio(CObstaclePolyBlockDlg* pThis)
    {
        mhz((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// Kill-focus goes to mia, as in the other two obstacle dialogs.
    /// </summary>
    internal static unsafe void ObstaclePolyBlockDlg_OnKillFocusValue(CObstaclePolyBlockDlg* pThis)
    {
        mia((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// OK goes to mif, as in the other two obstacle dialogs.
    /// </summary>
    internal static unsafe void ObstaclePolyBlockDlg_OnOK(CObstaclePolyBlockDlg* pThis)
    {
        mif((CObstacleDlg*)pThis);
    }

    /// <summary>
    /// Binds six controls of the obstacles dialog. This is the only DoDataExchange here that calls
    /// neither rpi nor rsy, so nothing acts on the exchange before these bindings.
    /// </summary>
    internal static unsafe void ObstaclesDlg_DoDataExchange(CObstaclesDlg* pThis, CDataExchange* pDX)
    {
        // Only ID 2, the Windows IDCANCEL value, is bound here, at offset 120; ID 1 is not bound.
        DDX_Control(pDX, 2, (CWnd*)((IntPtr)pThis + 120));
        DDX_Control(pDX, 4504, (CWnd*)((IntPtr)pThis + 400));
        DDX_Control(pDX, 4505, (CWnd*)((IntPtr)pThis + 484));
        DDX_Control(pDX, 4503, (CWnd*)((IntPtr)pThis + 568));
        // 4502 binds at 204, 84 bytes after the cancel slot at 120; the other three plain controls
        // use 400 to 568, and 4501 is at 652.
        DDX_Control(pDX, 4502, (CWnd*)((IntPtr)pThis + 204));
        DDX_Control(pDX, 4501, (CWnd*)((IntPtr)pThis + 652));
    }

    internal static unsafe AFX_MSGMAP* ObstaclesDlg_GetMessageMap(CObstaclesDlg* pThis)
    {
        return ObstaclesDlg_MessageMap();
    }

    /// <summary>
    /// Removes whichever obstacle ObstaclesDlg_DeleteCurrentObstacle treats as current; this
    /// handler adds no check of its own.
    /// </summary>
    internal static unsafe void ObstaclesDlg_OnClickedDelete(CObstaclesDlg* pThis)
    {
        ObstaclesDlg_DeleteCurrentObstacle(pThis);
    }

    /// <summary>
    /// Each of the four add buttons calls mlw with its own EObstacleType, 0 through 3. A further
    /// type would need its own handler like these.
    /// </summary>
    internal static unsafe void ObstaclesDlg_OnClickedAddType0(CObstaclesDlg* pThis)
    {
        mlw(pThis, (EObstacleType)0);
    }

    internal static unsafe void ObstaclesDlg_OnClickedAddType1(CObstaclesDlg* pThis)
    {
        mlw(pThis, (EObstacleType)1);
    }

    internal static unsafe void ObstaclesDlg_OnClickedAddType2(CObstaclesDlg* pThis)
    {
        mlw(pThis, (EObstacleType)2);
    }

    internal static unsafe void ObstaclesDlg_OnClickedAddType3(CObstaclesDlg* pThis)
    {
        mlw(pThis, (EObstacleType)3);
    }

    /// <summary>
    /// rpi runs first, then ID 1, the Windows IDOK value, is bound at 120 and ID 15019 at 208, the
    /// spreadsheet member set up in ObtrusiveLightListDlg_OnInitDialog.
    /// </summary>
    internal static unsafe void ObtrusiveLightListDlg_DoDataExchange(CObtrusiveLightListDlg* pThis, CDataExchange* pDX)
    {
        rpi((CClxDialog*)pThis, pDX);
        DDX_Control(pDX, 1, (CWnd*)((IntPtr)pThis + 120));
        DDX_Control(pDX, 15019, (CWnd*)((IntPtr)pThis + 208));
    }

    internal static unsafe AFX_MSGMAP* ObtrusiveLightListDlg_GetMessageMap(CObtrusiveLightListDlg* pThis)
    {
        return ObtrusiveLightListDlg_MessageMap();
    }

    /// <summary>
    /// The sheet at offset 208 is the control bound to 15019 in
    /// ObtrusiveLightListDlg_DoDataExchange. ClxDialog_OnInitDialog runs before any call on
    /// it.
    /// </summary>
    internal static unsafe int ObtrusiveLightListDlg_OnInitDialog(CObtrusiveLightListDlg* pThis)
    {
        Module1.ClxDialog_OnInitDialog((CClxDialog*)pThis);
        // The pointer keeps the dialog type but addresses the spreadsheet member; each call below
        // casts it to CClxSpreadSheet*.
        CObtrusiveLightListDlg* sheet = (CObtrusiveLightListDlg*)((IntPtr)pThis + 208);
        // The first count passed, 16, equals the highest column number set up below. The dialog
        // itself is passed as the parent window.
        ClxSpreadSheet_Create((CClxSpreadSheet*)sheet, 16, 0, 1, 1, (ESSSelectionType)3, (ESSResizeType)1, (CWnd*)pThis);
        // ryc receives style 1 once for the whole sheet, before any column is configured.
        ryc((CClxSpreadSheet*)sheet, (EClxStyle)1);
        // Each column from 1 to 16 gets siq with 0 and a numeric ID, ryb with a cell type, rye
        // with a number, sin for some columns, and sil with two doubles, the first never above the
        // second. Column 1 uses cell type 1 with 0.0 and 10000.0.
        siq((CClxSpreadSheet*)sheet, 1, 0, 3041);
        ryb((CClxSpreadSheet*)sheet, 1, (ESSCellType)1);
        rye((CClxSpreadSheet*)sheet, 1, 9);
        sil((CClxSpreadSheet*)sheet, 1, 0.0, 10000.0);
        // Columns 2, 3 and 10 use cell type 0 with rye values 28, 28 and 30. Like column 1, they
        // get no sin call.
        siq((CClxSpreadSheet*)sheet, 2, 0, 3042);
        ryb((CClxSpreadSheet*)sheet, 2, (ESSCellType)0);
        rye((CClxSpreadSheet*)sheet, 2, 28);
        sil((CClxSpreadSheet*)sheet, 2, 0.0, 25.0);
        siq((CClxSpreadSheet*)sheet, 3, 0, 3043);
        ryb((CClxSpreadSheet*)sheet, 3, (ESSCellType)0);
        rye((CClxSpreadSheet*)sheet, 3, 28);
        sil((CClxSpreadSheet*)sheet, 3, 0.0, 24.0);
        siq((CClxSpreadSheet*)sheet, 4, 0, 3044);
        ryb((CClxSpreadSheet*)sheet, 4, (ESSCellType)1);
        rye((CClxSpreadSheet*)sheet, 4, 9);
        // Column 4 is the first to get sin, called between rye and sil, here with 0.
        sin((CClxSpreadSheet*)sheet, 4, 0);
        sil((CClxSpreadSheet*)sheet, 4, 0.0, 1.0E7);
        siq((CClxSpreadSheet*)sheet, 5, 0, 3045);
        ryb((CClxSpreadSheet*)sheet, 5, (ESSCellType)2);
        rye((CClxSpreadSheet*)sheet, 5, 9);
        sin((CClxSpreadSheet*)sheet, 5, 1);
        // 0.10000000149011612 is the float 0.1 widened to double. It is the only bound in this
        // sheet that is not a whole number.
        sil((CClxSpreadSheet*)sheet, 5, 0.10000000149011612, 10.0);
        // Columns 6, 8 and 9 share cell type 7, rye 9, sin 0 and the bounds 0.0 and 9.0.
        siq((CClxSpreadSheet*)sheet, 6, 0, 3046);
        ryb((CClxSpreadSheet*)sheet, 6, (ESSCellType)7);
        rye((CClxSpreadSheet*)sheet, 6, 9);
        sin((CClxSpreadSheet*)sheet, 6, 0);
        sil((CClxSpreadSheet*)sheet, 6, 0.0, 9.0);
        siq((CClxSpreadSheet*)sheet, 7, 0, 3057);
        ryb((CClxSpreadSheet*)sheet, 7, (ESSCellType)2);
        rye((CClxSpreadSheet*)sheet, 7, 9);
        sin((CClxSpreadSheet*)sheet, 7, 0);
        sil((CClxSpreadSheet*)sheet, 7, 0.0, 1.0E9);
        siq((CClxSpreadSheet*)sheet, 8, 0, 3047);
        ryb((CClxSpreadSheet*)sheet, 8, (ESSCellType)7);
        rye((CClxSpreadSheet*)sheet, 8, 9);
        sin((CClxSpreadSheet*)sheet, 8, 0);
        sil((CClxSpreadSheet*)sheet, 8, 0.0, 9.0);
        siq((CClxSpreadSheet*)sheet, 9, 0, 3058);
        ryb((CClxSpreadSheet*)sheet, 9, (ESSCellType)7);
        rye((CClxSpreadSheet*)sheet, 9, 9);
        sin((CClxSpreadSheet*)sheet, 9, 0);
        sil((CClxSpreadSheet*)sheet, 9, 0.0, 9.0);
        siq((CClxSpreadSheet*)sheet, 10, 0, 3048);
        ryb((CClxSpreadSheet*)sheet, 10, (ESSCellType)0);
        rye((CClxSpreadSheet*)sheet, 10, 30);
        sil((CClxSpreadSheet*)sheet, 10, 0.0, 60.0);
        siq((CClxSpreadSheet*)sheet, 11, 0, 3049);
        // For columns 11 to 16, rye is called before ryb, the reverse of columns 1 to 10. All six
        // use cell type 2, rye 11 and bounds -10000.0 and 10000.0. They differ only in their ID
        // and sin value: 2 for columns 11 to 13 and 1 for 14 to 16.
        rye((CClxSpreadSheet*)sheet, 11, 11);
        ryb((CClxSpreadSheet*)sheet, 11, (ESSCellType)2);
        sin((CClxSpreadSheet*)sheet, 11, 2);
        sil((CClxSpreadSheet*)sheet, 11, -10000.0, 10000.0);
        siq((CClxSpreadSheet*)sheet, 12, 0, 3050);
        rye((CClxSpreadSheet*)sheet, 12, 11);
        ryb((CClxSpreadSheet*)sheet, 12, (ESSCellType)2);
        sin((CClxSpreadSheet*)sheet, 12, 2);
        sil((CClxSpreadSheet*)sheet, 12, -10000.0, 10000.0);
        siq((CClxSpreadSheet*)sheet, 13, 0, 3051);
        rye((CClxSpreadSheet*)sheet, 13, 11);
        ryb((CClxSpreadSheet*)sheet, 13, (ESSCellType)2);
        sin((CClxSpreadSheet*)sheet, 13, 2);
        sil((CClxSpreadSheet*)sheet, 13, -10000.0, 10000.0);
        siq((CClxSpreadSheet*)sheet, 14, 0, 3052);
        rye((CClxSpreadSheet*)sheet, 14, 11);
        ryb((CClxSpreadSheet*)sheet, 14, (ESSCellType)2);
        sin((CClxSpreadSheet*)sheet, 14, 1);
        sil((CClxSpreadSheet*)sheet, 14, -10000.0, 10000.0);
        siq((CClxSpreadSheet*)sheet, 15, 0, 3053);
        rye((CClxSpreadSheet*)sheet, 15, 11);
        ryb((CClxSpreadSheet*)sheet, 15, (ESSCellType)2);
        sin((CClxSpreadSheet*)sheet, 15, 1);
        sil((CClxSpreadSheet*)sheet, 15, -10000.0, 10000.0);
        siq((CClxSpreadSheet*)sheet, 16, 0, 3054);
        rye((CClxSpreadSheet*)sheet, 16, 11);
        ryb((CClxSpreadSheet*)sheet, 16, (ESSCellType)2);
        sin((CClxSpreadSheet*)sheet, 16, 1);
        sil((CClxSpreadSheet*)sheet, 16, -10000.0, 10000.0);
        // mmp and then mmr run once all sixteen columns are configured.
        mmp(pThis);
        mmr(pThis);
        // Returning 0 from dialog initialisation tells Windows that focus was handled here, so no
        // default focus is set.
        return 0;
    }

    /// <summary>
    /// Returns the CWnd runtime class, the same value the ML, TI and ULR pages return from their
    /// GetBaseClass.
    /// </summary>
    internal static unsafe CRuntimeClass* ObtrusiveLightMIPage_GetBaseClass()
    {
        return CWndRuntimeClass();
    }

    internal static unsafe void ObtrusiveLightMIPage_DoDataExchange(CObtrusiveLightMIPage* pThis, CDataExchange* pDX)
    {
        // rsy is called with the page as CClxPropertyPage* and gets the exchange before the
        // bindings. Every property page here follows that order.
        Module1.rsy((CClxPropertyPage*)pThis, pDX);
        // 15001 at 144 and 15005 at 440 are 296 bytes apart, while 736, 820 and 904 keep the usual
        // 84-byte step.
        DDX_Control(pDX, 15001, (CWnd*)((IntPtr)pThis + 144));
        DDX_Control(pDX, 15005, (CWnd*)((IntPtr)pThis + 440));
        DDX_Control(pDX, 15002, (CWnd*)((IntPtr)pThis + 736));
        DDX_Control(pDX, 15003, (CWnd*)((IntPtr)pThis + 820));
        DDX_Control(pDX, 15004, (CWnd*)((IntPtr)pThis + 904));
    }

    internal static unsafe AFX_MSGMAP* ObtrusiveLightMIPage_GetMessageMap(CObtrusiveLightMIPage* pThis)
    {
        return ObtrusiveLightMIPage_MessageMap();
    }

    /// <summary>
    /// Reads the int at offset 12. The ML and TI list GetCount functions read the same offset of
    /// their own types.
    /// </summary>
    internal static unsafe int ListMICalculation_GetCount(CListMICalculation* pThis)
    {
        return *(int*)((IntPtr)pThis + 12);
    }

    internal static unsafe CRuntimeClass* ObtrusiveLightMLPage_GetBaseClass()
    {
        return CWndRuntimeClass();
    }

    /// <summary>
    /// Same shape as the MI page with one more control, 15016 at 988, which is 84 bytes past 904.
    /// </summary>
    internal static unsafe void ObtrusiveLightMLPage_DoDataExchange(CObtrusiveLightMLPage* pThis, CDataExchange* pDX)
    {
        Module1.rsy((CClxPropertyPage*)pThis, pDX);
        DDX_Control(pDX, 15013, (CWnd*)((IntPtr)pThis + 144));
        DDX_Control(pDX, 15017, (CWnd*)((IntPtr)pThis + 440));
        DDX_Control(pDX, 15014, (CWnd*)((IntPtr)pThis + 736));
        DDX_Control(pDX, 15015, (CWnd*)((IntPtr)pThis + 820));
        DDX_Control(pDX, 15018, (CWnd*)((IntPtr)pThis + 904));
        DDX_Control(pDX, 15016, (CWnd*)((IntPtr)pThis + 988));
    }

    internal static unsafe AFX_MSGMAP* ObtrusiveLightMLPage_GetMessageMap(CObtrusiveLightMLPage* pThis)
    {
        return ObtrusiveLightMLPage_MessageMap();
    }

    internal static unsafe int ListMLCalculation_GetCount(CListMLCalculation* pThis)
    {
        return *(int*)((IntPtr)pThis + 12);
    }

    internal static unsafe AFX_MSGMAP* ObtrusiveLightSheet_GetMessageMap(CObtrusiveLightSheet* pThis)
    {
        return ObtrusiveLightSheet_MessageMap();
    }

    /// <summary>
    /// Presses sheet button 1 through PropertySheetPressButton, the same route PressFinish takes
    /// with 2. No page state is checked first.
    /// </summary>
    internal static unsafe void ObtrusiveLightSheet_PressNext(CObtrusiveLightSheet* pThis)
    {
        PropertySheetPressButton((CPropertySheet*)pThis, 1);
    }

    internal static unsafe void ObtrusiveLightSheet_PressFinish(CObtrusiveLightSheet* pThis)
    {
        PropertySheetPressButton((CPropertySheet*)pThis, 2);
    }

    internal static unsafe CRuntimeClass* ObtrusiveLightTIPage_GetBaseClass()
    {
        return CWndRuntimeClass();
    }

    /// <summary>
    /// Binds 15007 at 144, then 15008 and 15009 at 440 and 524.
    /// </summary>
    internal static unsafe void ObtrusiveLightTIPage_DoDataExchange(CObtrusiveLightTIPage* pThis, CDataExchange* pDX)
    {
        Module1.rsy((CClxPropertyPage*)pThis, pDX);
        DDX_Control(pDX, 15007, (CWnd*)((IntPtr)pThis + 144));
        DDX_Control(pDX, 15008, (CWnd*)((IntPtr)pThis + 440));
        DDX_Control(pDX, 15009, (CWnd*)((IntPtr)pThis + 524));
    }

    internal static unsafe AFX_MSGMAP* ObtrusiveLightTIPage_GetMessageMap(CObtrusiveLightTIPage* pThis)
    {
        return ObtrusiveLightTIPage_MessageMap();
    }

    internal static unsafe int ListTICalculation_GetCount(CListTICalculation* pThis)
    {
        return *(int*)((IntPtr)pThis + 12);
    }

    internal static unsafe CRuntimeClass* ObtrusiveLightULRPage_GetBaseClass()
    {
        return CWndRuntimeClass();
    }

    /// <summary>
    /// Binds a single control, 15011 at 144, after rsy.
    /// </summary>
    internal static unsafe void ObtrusiveLightULRPage_DoDataExchange(CObtrusiveLightULRPage* pThis, CDataExchange* pDX)
    {
        Module1.rsy((CClxPropertyPage*)pThis, pDX);
        DDX_Control(pDX, 15011, (CWnd*)((IntPtr)pThis + 144));
    }

    internal static unsafe AFX_MSGMAP* ObtrusiveLightULRPage_GetMessageMap(CObtrusiveLightULRPage* pThis)
    {
        return ObtrusiveLightULRPage_MessageMap();
    }

    internal static unsafe void ObtrusiveLightULRPage_Update(CObtrusiveLightULRPage* pThis, int aSubject, int aHint, int aData1, int aData2)
    {
    }

    /// <summary>
    /// Binds 21 plain controls and one number edit. Offsets 140 and 280 are 140 apart. The rest
    /// step by 84 from 420 to 2016, except for a 168-byte jump from 1260 to 1428.
    /// </summary>
    internal static unsafe void ProfileOptPage_DoDataExchange(CProfileOptPage* pThis, CDataExchange* pDX)
    {
        Module1.rsy((CClxPropertyPage*)pThis, pDX);
        DDX_Control(pDX, 13040, (CWnd*)((IntPtr)pThis + 140));
        DDX_Control(pDX, 13039, (CWnd*)((IntPtr)pThis + 280));
        DDX_Control(pDX, 13054, (CWnd*)((IntPtr)pThis + 420));
        DDX_Control(pDX, 13053, (CWnd*)((IntPtr)pThis + 504));
        DDX_Control(pDX, 13052, (CWnd*)((IntPtr)pThis + 588));
        DDX_Control(pDX, 13051, (CWnd*)((IntPtr)pThis + 672));
        DDX_Control(pDX, 13050, (CWnd*)((IntPtr)pThis + 756));
        DDX_Control(pDX, 13048, (CWnd*)((IntPtr)pThis + 840));
        DDX_Control(pDX, 13046, (CWnd*)((IntPtr)pThis + 924));
        DDX_Control(pDX, 13047, (CWnd*)((IntPtr)pThis + 1008));
        DDX_Control(pDX, 13049, (CWnd*)((IntPtr)pThis + 1092));
        DDX_Control(pDX, 13045, (CWnd*)((IntPtr)pThis + 1176));
        DDX_Control(pDX, 13030, (CWnd*)((IntPtr)pThis + 1260));
        DDX_Control(pDX, 13031, (CWnd*)((IntPtr)pThis + 1428));
        DDX_Control(pDX, 13033, (CWnd*)((IntPtr)pThis + 1512));
        DDX_Control(pDX, 13032, (CWnd*)((IntPtr)pThis + 1596));
        DDX_Control(pDX, 13034, (CWnd*)((IntPtr)pThis + 1680));
        DDX_Control(pDX, 13041, (CWnd*)((IntPtr)pThis + 1764));
        DDX_Control(pDX, 13043, (CWnd*)((IntPtr)pThis + 1848));
        DDX_Control(pDX, 13042, (CWnd*)((IntPtr)pThis + 1932));
        DDX_Control(pDX, 13044, (CWnd*)((IntPtr)pThis + 2016));
        // The number edit goes through khj, which takes the page as CClxPropertyPage* where the
        // dialogs use kbi. It sits at 2100, 84 bytes past the last plain control.
        khj((CClxPropertyPage*)pThis, pDX, 13076, (CClxNumEdit*)((IntPtr)pThis + 2100));
    }

    internal static unsafe AFX_MSGMAP* ProfileOptPage_GetMessageMap(CProfileOptPage* pThis)
    {
        return ProfileOptPage_MessageMap();
    }

    /// <summary>
    /// Destruction only empties the list through ListFloatBase_RemoveAll, with the list viewed as
    /// cw*. Nothing else is released here.
    /// </summary>
    internal static unsafe void ListFloat_Destruct(CListFloat* pThis)
    {
        Module1.ListFloatBase_RemoveAll((cw*)pThis);
    }

    /// <summary>
    /// The frequency is the short at offset 0, the first two bytes of the requirement.
    /// </summary>
    internal static unsafe short Requirement_GetFrequency(CRequirement* pThis)
    {
        return *(short*)pThis;
    }

    /// <summary>
    /// These three getters read ints 16 bytes apart, at 124, 140 and 156.
    /// </summary>
    internal static unsafe int QualityFigurePres_GetValue124(CQualityFigurePres* pThis)
    {
        return *(int*)((IntPtr)pThis + 124);
    }

    internal static unsafe int QualityFigurePres_GetValue140(CQualityFigurePres* pThis)
    {
        return *(int*)((IntPtr)pThis + 140);
    }

    internal static unsafe int QualityFigurePres_GetValue156(CQualityFigurePres* pThis)
    {
        return *(int*)((IntPtr)pThis + 156);
    }

    /// <summary>
    /// Binds eleven controls, four of which are used elsewhere in this class. Control 13055 at 648
    /// is used in ProfileQualityFigPage_ShowUsageType. Controls 13070 at 1040 and 13072 at 1432 are
    /// used in ProfileQualityFigPage_OnSelChangeRTable, and 13060 at 1704 in
    /// ProfileQualityFigPage_OnSetActive.
    /// </summary>
    internal static unsafe void ProfileQualityFigPage_DoDataExchange(CProfileQualityFigPage* pThis, CDataExchange* apDX)
    {
        Module1.rsy((CClxPropertyPage*)pThis, apDX);
        DDX_Control(apDX, 13062, (CWnd*)((IntPtr)pThis + 144));
        DDX_Control(apDX, 13061, (CWnd*)((IntPtr)pThis + 228));
        DDX_Control(apDX, 13069, (CWnd*)((IntPtr)pThis + 312));
        DDX_Control(apDX, 13071, (CWnd*)((IntPtr)pThis + 396));
        DDX_Control(apDX, 13059, (CWnd*)((IntPtr)pThis + 480));
        DDX_Control(apDX, 13058, (CWnd*)((IntPtr)pThis + 564));
        DDX_Control(apDX, 13055, (CWnd*)((IntPtr)pThis + 648));
        // From here the offsets are not ascending: 1040, then 1572, 1432 and 1704.
        DDX_Control(apDX, 13070, (CWnd*)((IntPtr)pThis + 1040));
        DDX_Control(apDX, 13057, (CWnd*)((IntPtr)pThis + 1572));
        DDX_Control(apDX, 13072, (CWnd*)((IntPtr)pThis + 1432));
        DDX_Control(apDX, 13060, (CWnd*)((IntPtr)pThis + 1704));
    }

    internal static unsafe AFX_MSGMAP* ProfileQualityFigPage_GetMessageMap(CProfileQualityFigPage* pThis)
    {
        return ProfileQualityFigPage_MessageMap();
    }

    /// <summary>
    /// Refreshes columns 3 to 6 of the spreadsheet at offset 1704 for the current usage type. If
    /// PropertyPageOnSetActive gives 0, the page returns 0 at once and the sheet is left as it was.
    /// </summary>
    internal static unsafe int ProfileQualityFigPage_OnSetActive(CProfileQualityFigPage* pThis)
    {
        if (PropertyPageOnSetActive((CPropertyPage*)pThis) == 0)
        {
            return 0;
        }
        CProfileQualityFigPage* sheet = (CProfileQualityFigPage*)((IntPtr)pThis + 1704);
        // rya gets 0 before the column changes and 1 after them, so every branch of the switch
        // runs between the two calls.
        rya((CClxSpreadSheet*)sheet, 0);
        // The int at offset 2000 is the same field ProfileQualityFigPage_OnKillActive passes to
        // stl, so the columns chosen here
        // follow whatever that field holds.
        EReqUsageType eReqUsageType = srv(*(int*)((IntPtr)pThis + 2000));
        // Worked example: with usage type 2, siw gives 0 to columns 3 to 6, and siq gives columns
        // 5 and 6 the IDs 1699 and 1700. With type 1, only column 6 gets siw 1, and both columns 5
        // and 6 take ID 1701.
        switch (eReqUsageType)
        {
        case (EReqUsageType)1:
            siw((CClxSpreadSheet*)sheet, 3, 0);
            siw((CClxSpreadSheet*)sheet, 4, 0);
            siw((CClxSpreadSheet*)sheet, 5, 0);
            siw((CClxSpreadSheet*)sheet, 6, 1);
            siq((CClxSpreadSheet*)sheet, 5, 0, 1701);
            siq((CClxSpreadSheet*)sheet, 6, 0, 1701);
            break;
        case (EReqUsageType)2:
            siw((CClxSpreadSheet*)sheet, 3, 0);
            siw((CClxSpreadSheet*)sheet, 4, 0);
            siw((CClxSpreadSheet*)sheet, 5, 0);
            siw((CClxSpreadSheet*)sheet, 6, 0);
            siq((CClxSpreadSheet*)sheet, 5, 0, 1699);
            siq((CClxSpreadSheet*)sheet, 6, 0, 1700);
            break;
        // Any other usage type sets siw to 1 on all four columns and calls no siq, so columns 5
        // and 6 are given no new siq values on this path.
        default:
            siw((CClxSpreadSheet*)sheet, 3, 1);
            siw((CClxSpreadSheet*)sheet, 4, 1);
            siw((CClxSpreadSheet*)sheet, 5, 1);
            siw((CClxSpreadSheet*)sheet, 6, 1);
            break;
        }
        rya((CClxSpreadSheet*)sheet, 1);
        return 1;
    }

    internal static unsafe int ProfileQualityFigPage_OnKillActive(CProfileQualityFigPage* pThis)
    {
        // The four checks run in order and && short-circuits, so the first check that returns 0
        // stops the rest. For example, if mqw gives 0, mqy and mrc are never called. The result is
        // 1 only when all four are nonzero.
        int result = ((Module1.mqu((CProfileQualityFigPage*)pThis, 1) != 0 && Module1.mqw((CProfileQualityFigPage*)pThis, 1) != 0 && Module1.mqy((CProfileQualityFigPage*)pThis, 1) != 0 && Module1.mrc((CProfileQualityFigPage*)pThis, 1) != 0) ? 1 : 0);
        // stl runs whatever the checks returned, so the int at 2000 and the CRoadReq at 2004 are
        // passed to stl even when a check fails and 0 is returned.
        stl(*(int*)((IntPtr)pThis + 2000), (CRoadReq*)((IntPtr)pThis + 2004));
        return result;
    }

    internal static unsafe void ProfileQualityFigPage_ShowUsageType(CProfileQualityFigPage* pThis)
    {
        // Selects in the combo at offset 648, bound to control 13055 in
        // ProfileQualityFigPage_DoDataExchange, using the short
        // stored at offset 2066.
        rqw((CClxComboBox*)((IntPtr)pThis + 648), *(short*)((IntPtr)pThis + 2066));
    }

    /// <summary>
    /// Copies a float from the table chosen in the combo at 1040 (control 13070) into the number
    /// edit at 1432 (control 13072).
    /// </summary>
    internal static unsafe void ProfileQualityFigPage_OnSelChangeRTable(CProfileQualityFigPage* pThis)
    {
        // The value rra returns for the combo is read as a CRTable pointer.
        CRTable* ptr = (CRTable*)rra((CClxComboBox*)((IntPtr)pThis + 1040));
        // A null result leaves the number edit as it was.
        if (ptr != null)
        {
            // The value taken is the float at offset 28 of the table, and rnv receives it
            // unchanged.
            float pValue = *(float*)((IntPtr)ptr + 28);
            rnv((CClxNumEdit*)((IntPtr)pThis + 1432), pValue);
        }
    }
}
