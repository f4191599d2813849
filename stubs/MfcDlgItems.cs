// Stand-in for MFC's inline dialog-item members the program calls: CWnd::GetDlgItemInt,
// CWnd::SetDlgItemInt (called on CProjLum) and CPropertyPage::SetModified.
using System.Globalization;
using System.Text.RegularExpressions;

internal unsafe partial class Module1
{
    private static Win AfxDlgItem(CWnd* self, int nID) => AfxFindChild(AfxWin(*(int*)((byte*)self + 32)), nID);

    /// <summary>CWnd::GetDlgItemInt: the leading integer of the child's text, 0 when there is none.</summary>
    internal static int WndGetDlgItemInt(CWnd* self, int nID)
    {
        Match m = Regex.Match(AfxDlgItem(self, nID)?.Text ?? "", @"^\s*[+-]?\d+");
        return m.Success && int.TryParse(m.Value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v) ? v : 0;
    }

    /// <summary>CWnd::SetDlgItemInt: the child's text, without EN_CHANGE.</summary>
    internal static void WndSetDlgItemInt(CProjLum* self, int nID, int nValue, int bSigned)
    {
        Win w = AfxDlgItem((CWnd*)self, nID);
        if (w != null) w.Text = bSigned != 0 ? nValue.ToString(CultureInfo.InvariantCulture) : ((uint)nValue).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>CPropertyPage::SetModified: the sheet's Apply button (0x3021) follows bChanged.</summary>
    internal static void CPropertyPage_SetModified(CPropertyPage* page, int bChanged)
    {
        Win w = AfxWin(*(int*)((byte*)page + 32));
        Win apply = w == null ? null : AfxWin(w.Parent)?.Children.Find(x => x.Id == 0x3021);
        if (apply != null) apply.Enabled = bChanged != 0;
    }
}
