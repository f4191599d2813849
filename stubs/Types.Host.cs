// Stand-in for the MFC, Win32 and C runtime types the program names: sizes as the host lays
// them out, no C# fields; members are reached by byte offset as the program does.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CCmdTarget { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CToolBarCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CMDIChildWnd { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CMDIFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CView { }
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct CPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct CPropertySheet { }
[StructLayout(LayoutKind.Sequential, Size = 252)] internal struct COleIPFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 1028)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CMenu { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDataExchange { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CCmdUI { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CRuntimeClass { }
/// <summary>
/// Only 16 bytes here, where MFC's AFX_MODULE_STATE is far larger; the host reads just the int at
/// +4 as the application.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MODULE_STATE { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CPrintPreviewState { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _iobuf { }

namespace ATL
{
    /// <summary>CString: +0 an @new ANSI buffer (int), 0 = empty.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CString { }
}

internal unsafe struct AFX_MSGMAP_ENTRY { internal uint nMessage, nCode, nID, nLastID; internal int nSig; internal void* pfn; }
internal unsafe struct AFX_MSGMAP { internal void* pfnGetBaseMap; internal AFX_MSGMAP_ENTRY* lpEntries; }
