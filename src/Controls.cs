// The program's own controls (CClx*): bindings, edits, check boxes, radios, combos, lists, the
// monitor and the message function, over the host's windows.
using System.Globalization;

internal unsafe partial class Module1
{
    private static Win ClxWin(void* ctl) => AfxWin(*(int*)((byte*)ctl + 32));

    /// <summary>Binds CTL to the dialog's child ID (DDX_Control); the typed binding decides its kind.</summary>
    internal static void ClxBind(CDataExchange* pDX, int id, CWnd* ctl, int kind)
    {
        DDX_Control(pDX, id, ctl);
        if (ClxWin(ctl) is Win w) w.Kind = kind;
    }

    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxStatic* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Static);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxTxtEdit* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Edit);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxNumEdit* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.NumEdit);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxComboBox* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Combo);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxListBox* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.List);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxButton* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Button);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxRadioButton* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Radio);
    internal static void kbi(CClxDialog* self, CDataExchange* pDX, int id, CClxSpreadSheet* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Sheet);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxStatic* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Static);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxTxtEdit* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Edit);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxNumEdit* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.NumEdit);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxComboBox* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Combo);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxListBox* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.List);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxButton* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Button);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxRadioButton* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Radio);
    internal static void khj(CClxPropertyPage* self, CDataExchange* pDX, int id, CClxCheckBox* c) => ClxBind(pDX, id, (CWnd*)c, WinKind.Check);

    /// <summary>CClxDialog's part of the exchange: the bindings that follow go under self's window.</summary>
    internal static void rpi(CClxDialog* self, CDataExchange* pDX) => *(int*)((byte*)pDX + 4) = (int)self;

    internal static void rsy(CClxPropertyPage* self, CDataExchange* pDX) => *(int*)((byte*)pDX + 4) = (int)self;

    /// <summary>CClxDialog::OnInitDialog: binds everything through the record's exchange.</summary>
    internal static int ClxDialog_OnInitDialog(CClxDialog* self)
    {
        AfxUpdateData((CWnd*)self, 0);
        return 1;
    }

    private static bool ClxParse(string text, out double v) =>
        double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) && !double.IsNaN(v) && !double.IsInfinity(v);

    /// <summary>1 when the edit holds a number; else 0, first naming the control and the entry when asked.</summary>
    internal static int rnu(CClxNumEdit* e, int aGiveMsg)
    {
        Win w = ClxWin(e);
        if (w == null) return 0;
        if (ClxParse(w.Text, out _)) return 1;
        if (aGiveMsg != 0) ClxMessage(w.Parent, w.Id + " " + w.Text, 0x30);
        return 0;
    }

    internal static double srt(CClxNumEdit* e) => ClxWin(e) is Win w && ClxParse(w.Text, out double v) ? v : 0;

    internal static float rnw(CClxNumEdit* e) => (float)srt(e);

    internal static void rnv(CClxNumEdit* e, float v) { if (ClxWin(e) is Win w) w.Text = v.ToString("G7", CultureInfo.InvariantCulture); }

    internal static void ClxNumEdit_SetDouble(CClxNumEdit* e, double v) { if (ClxWin(e) is Win w) w.Text = v.ToString("G7", CultureInfo.InvariantCulture); }

    internal static int ryr(CClxCheckBox* c) => SendMessageA(*(int*)((byte*)c + 32), 240, 0, 0);

    internal static int ClxRadioButton_GetCheck(CClxRadioButton* r) => SendMessageA(*(int*)((byte*)r + 32), 240, 0, 0);

    /// <summary>Selects the first entry whose data is VALUE; none when no entry has it.</summary>
    internal static void rqw(CClxComboBox* c, int value)
    {
        int h = *(int*)((byte*)c + 32), n = SendMessageA(h, 326, 0, 0), i = 0;
        while (i < n && SendMessageA(h, 336, (uint)i, 0) != value) i++;
        SendMessageA(h, 334, i < n ? (uint)i : uint.MaxValue, 0);
    }

    /// <summary>The data of the selected entry; 0 with no selection.</summary>
    internal static int rra(CClxComboBox* c)
    {
        int h = *(int*)((byte*)c + 32), sel = SendMessageA(h, 327, 0, 0);
        return sel < 0 ? 0 : SendMessageA(h, 336, (uint)sel, 0);
    }

    internal static void rru(CClxListBox* l) => SendMessageA(*(int*)((byte*)l + 32), 388, 0, 0);

    internal static int ClxListBox_GetCount(CClxListBox* l) => SendMessageA(*(int*)((byte*)l + 32), 395, 0, 0);

    /// <summary>Entry I of the list as a number; 0 when out of range or not a number.</summary>
    internal static float ClxListBox_GetItemFloat(CClxListBox* l, int i)
    {
        int h = *(int*)((byte*)l + 32), len = SendMessageA(h, 394, (uint)i, 0);
        if (len < 0 || ClxWin(l) == null) return 0;
        sbyte* buf = (sbyte*)@new((uint)len + 1);
        SendMessageA(h, 393, (uint)i, (int)buf);
        string t = new string(buf);
        delete(buf);
        return ClxParse(t, out double v) ? (float)v : 0;
    }

    /// <summary>Gives the monitor its window on first use, clears its drawing and marks it for repaint.</summary>
    internal static void ClxMonitor_Clear(CClxMonitor* m)
    {
        if (*(int*)((byte*)m + 32) == 0) AfxCreateWindow(m, WinKind.Monitor, AfxCurrentWindow()?.Handle ?? 0, 0, null, null);
        Win w = ClxWin(m);
        w.Drawing.Clear();
        w.Invalid = true;
    }

    private static int ClxMessage(int hWnd, string text, uint type)
    {
        sbyte* p = AfxAnsi(text);
        int r = MessageBoxA(hWnd, p, null, type);
        delete(p);
        return r;
    }

    internal static int error(int category, int id) => ClxMessage(0, "#" + id, category == 5 ? 0x24u : 0x30u);

    /// <summary>Message `#id`, then the argument; category 5 asks yes/no, the others inform.</summary>
    internal static int error(int category, int id, sbyte* arg) =>
        ClxMessage(0, "#" + id + (arg == null ? "" : " " + new string(arg)), category == 5 ? 0x24u : 0x30u);
}
