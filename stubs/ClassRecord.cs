// Stand-in for the part of each MFC class definition that the program's methods lack: the runtime
// record the host uses to make, exchange and dispatch a dialog, property sheet, page or view.
internal sealed unsafe class ClassRecord
{
    internal string Name;
    /// <summary>1 dialog, 2 property sheet, 3 page, 4 view.</summary>
    internal int Kind;
    internal uint Size;
    /// <summary>A view: `open` runs `menu Command` when it is nonzero.</summary>
    internal uint Command;
    internal delegate*<void*, CCalculuxDocument*, void> Construct;
    internal delegate*<void*, CDataExchange*, void> DoDataExchange;
    internal delegate*<void*, AFX_MSGMAP*> GetMessageMap;
    internal delegate*<void*, int> OnInitDialog, OnSetActive, OnKillActive, OnOK;
    internal delegate*<void*, int, int, int, int, void> Update;
    internal string[] Pages;
    /// <summary>Pairs (control id, window kind) for the windows DDX_Control makes.</summary>
    internal int[] Kinds;
}
