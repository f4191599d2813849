// The program's own native classes: sizes the code allocates or the end of the last member
// it reaches; no C# fields, members are reached by byte offset.
using System.Runtime.InteropServices;

/// <summary>
/// Each size is what sizeof gives for the type in unsafe code. So a CAboutDlg* plus 1 moves 480
/// bytes, and an allocation of sizeof(CAboutDlg) gets 480 bytes. Every size in this list is a
/// multiple of 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 480)] internal struct CAboutDlg { }
/// <summary>
/// A Size must never fall below the end of the last member the code reaches by offset, or blocks
/// allocated at that size are written past their end. It also sets the stride of pointer arithmetic
/// on the type, so changing it moves every array element after the first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2316)] internal struct CApplFieldDefAthleticPage { }
[StructLayout(LayoutKind.Sequential, Size = 2624)] internal struct CApplFieldDefBaseballPage { }
/// <summary>
/// At 4196 bytes this page is larger than the athletic, baseball and softball pages around it
/// (2316, 2624 and 2932).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4196)] internal struct CApplFieldDefPage { }
/// <summary>
/// 512 bytes, the same as CPropertySheet; CObtrusiveLightSheet, CProfileSheet and CRoomSheet share
/// that size, while CCalcPresDefSheet (536) and CLumDetailsSheet (520) run 24 and 8 bytes past it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CApplFieldDefSheet { }
[StructLayout(LayoutKind.Sequential, Size = 2932)] internal struct CApplFieldDefSoftballPage { }
/// <summary>
/// 24 bytes, six 4-byte slots.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CCalc { }
[StructLayout(LayoutKind.Sequential, Size = 1492)] internal struct CCalcPresDefGeneralPage { }
[StructLayout(LayoutKind.Sequential, Size = 1124)] internal struct CCalcPresDefIsoValuePage { }
[StructLayout(LayoutKind.Sequential, Size = 580)] internal struct CCalcPresDefPresFormsPage { }
[StructLayout(LayoutKind.Sequential, Size = 844)] internal struct CCalcPresDefQualityFigPage { }
[StructLayout(LayoutKind.Sequential, Size = 536)] internal struct CCalcPresDefSheet { }
/// <summary>
/// 1028 bytes, equal to the size given for CWinApp, so the code reaches no byte of CCalculuxApp
/// beyond that size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1028)] internal struct CCalculuxApp { }
/// <summary>
/// 220 bytes, 136 more than the 84 given for CMDIChildWnd and CWnd.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 220)] internal struct CCalculuxChildWindow { }
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct CCalculuxDocument { }
/// <summary>
/// 84 bytes, the same as CMDIFrameWnd, so no byte past that size is reached in the main frame.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CCalculuxMainFrame { }
[StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct CCalculuxProject { }
/// <summary>
/// Four bytes, room for a single int; CCostParams, COpenLine, CPolyLine and CxFile are the same
/// size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CClxArchive { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CClxPreviewView { }
[StructLayout(LayoutKind.Sequential, Size = 3800)] internal struct CCostCalcDlg { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CCostParams { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawLumDatObj { }
/// <summary>
/// CDrawLumObj, CDrawRoadSchemeObj and CDrawRoomObj are 28 bytes, one int more than CDrawObj and
/// the other CDraw*Obj types at 24. CDrawManager (68), CDrawPolar (248) and CDrawTextualTableObj
/// (328) are larger.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CDrawLumObj { }
[StructLayout(LayoutKind.Sequential, Size = 68)] internal struct CDrawManager { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawMountainObj { }
/// <summary>
/// An array walked through a CDrawObj* steps 24 bytes per element, so that pointer cannot step
/// through an array of the 28-byte kinds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawObsObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawObstacleObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawOrientationObj { }
[StructLayout(LayoutKind.Sequential, Size = 248)] internal struct CDrawPolar { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawPolyBlockObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawPolyLineObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawRepAxesObj { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CDrawRoadSchemeObj { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CDrawRoomObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawScreenAxesObj { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CDrawShapeObj { }
[StructLayout(LayoutKind.Sequential, Size = 328)] internal struct CDrawTextualTableObj { }
/// <summary>
/// The list types come in four sizes: 12 bytes for CListFloat, CListLumType and CListRoadScheme, 8
/// for CListRTable, 16 for CListD3 and 28 for the calculation lists.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CListFloat { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CListGROnFreePointCalculation { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CListLumType { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CListMICalculation { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CListMLCalculation { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CListRTable { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CListRoadScheme { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CListTICalculation { }
[StructLayout(LayoutKind.Sequential, Size = 436)] internal struct CLumCartesianPage { }
/// <summary>
/// 912 bytes, 16 more than CProjLum's 896, so a block sized for a CProjLum is too small to hold a
/// CLumDat.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 912)] internal struct CLumDat { }
[StructLayout(LayoutKind.Sequential, Size = 3876)] internal struct CLumDescriptionPage { }
[StructLayout(LayoutKind.Sequential, Size = 520)] internal struct CLumDetailsSheet { }
[StructLayout(LayoutKind.Sequential, Size = 3464)] internal struct CLumDimensionsPage { }
[StructLayout(LayoutKind.Sequential, Size = 436)] internal struct CLumIsoCandelaPage { }
[StructLayout(LayoutKind.Sequential, Size = 392)] internal struct CLumPolarPage { }
/// <summary>
/// 5812 bytes, the largest size in this list; the obstacle dialogs follow at 5708, 5148 and 4840.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 5812)] internal struct CLumQualityFigPage { }
/// <summary>
/// 144 bytes, the same as CCalculuxDocument and CShapesPage.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct CLumType { }
[StructLayout(LayoutKind.Sequential, Size = 280)] internal struct CObstacle { }
[StructLayout(LayoutKind.Sequential, Size = 5148)] internal struct CObstacleHalfPillarDlg { }
[StructLayout(LayoutKind.Sequential, Size = 4840)] internal struct CObstaclePillarDlg { }
[StructLayout(LayoutKind.Sequential, Size = 5708)] internal struct CObstaclePolyBlockDlg { }
[StructLayout(LayoutKind.Sequential, Size = 740)] internal struct CObstaclesDlg { }
[StructLayout(LayoutKind.Sequential, Size = 508)] internal struct CObtrusiveLightListDlg { }
[StructLayout(LayoutKind.Sequential, Size = 988)] internal struct CObtrusiveLightMIPage { }
[StructLayout(LayoutKind.Sequential, Size = 1072)] internal struct CObtrusiveLightMLPage { }
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CObtrusiveLightSheet { }
[StructLayout(LayoutKind.Sequential, Size = 608)] internal struct CObtrusiveLightTIPage { }
[StructLayout(LayoutKind.Sequential, Size = 440)] internal struct CObtrusiveLightULRPage { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct COpenLine { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CPolyLine { }
[StructLayout(LayoutKind.Sequential, Size = 96)] internal struct CPreferences { }
[StructLayout(LayoutKind.Sequential, Size = 2240)] internal struct CProfileOptPage { }
[StructLayout(LayoutKind.Sequential, Size = 2964)] internal struct CProfileQualityFigPage { }
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CProfileSheet { }
[StructLayout(LayoutKind.Sequential, Size = 896)] internal struct CProjLum { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CQualityFigurePres { }
[StructLayout(LayoutKind.Sequential, Size = 676)] internal struct CQualityFigures { }
/// <summary>
/// 32 bytes per CRTable, while CListRTable itself takes only 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CRTable { }
[StructLayout(LayoutKind.Sequential, Size = 640)] internal struct CReplaceProjLum { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRequirement { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CRoadLayer { }
[StructLayout(LayoutKind.Sequential, Size = 76)] internal struct CRoadProfile { }
[StructLayout(LayoutKind.Sequential, Size = 960)] internal struct CRoadReq { }
[StructLayout(LayoutKind.Sequential, Size = 756)] internal struct CRoadScheme { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CRoom { }
[StructLayout(LayoutKind.Sequential, Size = 2640)] internal struct CRoomAdvancedPage { }
[StructLayout(LayoutKind.Sequential, Size = 4640)] internal struct CRoomDefinitionPage { }
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CRoomSheet { }
[StructLayout(LayoutKind.Sequential, Size = 1240)] internal struct CSchemesEditorDlg { }
[StructLayout(LayoutKind.Sequential, Size = 456)] internal struct CSchemesSpreadSheet { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CShape { }
[StructLayout(LayoutKind.Sequential, Size = 1748)] internal struct CShapeArcDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1260)] internal struct CShapePointsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1652)] internal struct CShapePolygonDlg { }
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct CShapesPage { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CLumSpacing { }
/// <summary>
/// CxFile takes 4 bytes, CxIOFile 12, CxMemFile 24 and CxImage 388.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CxFile { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CxIOFile { }
[StructLayout(LayoutKind.Sequential, Size = 388)] internal struct CxImage { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CxMemFile { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct D2 { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct D3 { }
/// <summary>
/// Pos takes 12 bytes, three 4-byte slots, the same size as D3.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct Pos { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct dd { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mm { }
/// <summary>
/// 84 bytes, the same as CWnd; CClxCheckBox, CClxListBox, CClxRadioButton and CClxStatic match it
/// too. CClxComboBox (392), CClxTxtEdit (128) and CClxNumEdit (140) are larger.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CClxButton { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CClxCheckBox { }
[StructLayout(LayoutKind.Sequential, Size = 392)] internal struct CClxComboBox { }
/// <summary>
/// 120 bytes, 8 more than the 112 given for CDialog; CClxPropertyPage (140) likewise runs 20 bytes
/// past CPropertyPage's 120.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct CClxDialog { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CClxListBox { }
[StructLayout(LayoutKind.Sequential, Size = 400)] internal struct CClxMonitor { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct CClxNumEdit { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct CClxPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CClxRadioButton { }
/// <summary>
/// 296 bytes, 160 fewer than CSchemesSpreadSheet's 456.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 296)] internal struct CClxSpreadSheet { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CClxStatic { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CClxTxtEdit { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CListD3 { }
[StructLayout(LayoutKind.Sequential, Size = 2144)] internal struct CObstacleDlg { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CProgressMonitor { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct cr { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cv { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cw { }

/// <summary>
/// ELumShape has no members, like the enums from EApplicationFileType down. A value exists only
/// through a cast from int, and ToString prints its number.
/// </summary>
internal enum ELumShape { }
/// <summary>
/// Numbering starts at 1 and runs to eTextualTable = 13. So default(EDrawObjType), or a zero-filled
/// field, is 0, which names no member.
/// </summary>
internal enum EDrawObjType { eRoom = 1, eRoadScheme = 2, eLum = 3, eObstacle = 4, eShape = 5, ePolyBlock = 6, ePolyLine = 7, eMountain = 8, eObs = 9, eOrientation = 10, eRepAxes = 11, eScreenAxes = 12, eTextualTable = 13 }
/// <summary>
/// Values run from 1 to 7, with e3D last; 0, or anything above 7, is not a named direction.
/// </summary>
internal enum EViewDir { eTop = 1, eBottom = 2, eRight = 3, eLeft = 4, eFront = 5, eBack = 6, e3D = 7 }
/// <summary>
/// Plan is the only member and is 0, so default(EViewType) and a zeroed field read as Plan; any
/// other value comes only from a cast.
/// </summary>
internal enum EViewType { Plan = 0 }
/// <summary>
/// eParallel is 0, so, as with EViewType, an unset value reads as eParallel.
/// </summary>
internal enum EProjMethod { eParallel = 0 }
/// <summary>
/// All these enums are int-backed, so each takes 4 bytes wherever it is stored.
/// </summary>
internal enum EApplicationFileType { }
internal enum EFieldType { }
internal enum EReportType { }
internal enum ERoadInstType { }
internal enum eReqLevelType { }
internal enum eReqIndex { }
internal enum EReqUsageType { }
internal enum EClxStyle { }
internal enum EObstacleType { }
internal enum EWallIndex { }
internal enum ESSCellType { }
internal enum ESSFontStyle { }
internal enum ESSResizeType { }
internal enum ESSSelectionType { }

namespace std
{
    /// <summary>
    /// Every struct in this namespace, the nested _Node types included, is 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bi { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bm { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bo { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bq { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bz { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct dy { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ec { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ee { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct eg { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ek { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct eo { }
    /// <summary>
    /// The outer struct only scopes _Node. With no fields and no Size, its own sizeof is 1, so only
    /// dx._Node carries the 12-byte layout.
    /// </summary>
    internal struct dx { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { } }
    internal struct eb { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { } }
    internal struct ed { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { } }
    internal struct ef { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { } }
    internal struct ej { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { } }
    internal struct en { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { } }
}

namespace PPS { }
namespace PPS.Spreadsheet { }
/// <summary>
/// Declared as an enum, not an interface. It has no members and is int-backed, so an IModel value
/// is an int obtained by a cast.
/// </summary>
internal enum IModel { }
