// Placeholders: missing functions not written yet, grouped by the area whose issue writes them.
// Each area issue moves its own out; the last one deletes this file.
using System;

internal unsafe partial class Module1
{
    // ---- host ----

    // ---- controls ----

    // ---- shell ----
    internal static int qao(CProgressMonitor* a0, float a1) => throw new NotImplementedException("qao");

    // ---- room ----

    // ---- road ----
    internal static void kce(cw* a0) => throw new NotImplementedException("kce");
    internal static void kcf(cw* a0, cw* a1) => throw new NotImplementedException("kcf");
    internal static int kcn(cw* a0) => throw new NotImplementedException("kcn");
    internal static int kky(cv* a0) => throw new NotImplementedException("kky");
    internal static AFX_MSGMAP* mps() => throw new NotImplementedException("mps");
    internal static AFX_MSGMAP* mqm() => throw new NotImplementedException("mqm");
    internal static int mqu(CProfileQualityFigPage* a0, int a1) => throw new NotImplementedException("mqu");
    internal static int mqw(CProfileQualityFigPage* a0, int a1) => throw new NotImplementedException("mqw");
    internal static int mqy(CProfileQualityFigPage* a0, int a1) => throw new NotImplementedException("mqy");
    internal static void mrb(CProfileQualityFigPage* a0, eReqIndex a1, int a2) => throw new NotImplementedException("mrb");
    internal static int mrd(CProfileQualityFigPage* a0, int a1, eReqIndex a2, int a3) => throw new NotImplementedException("mrd");
    internal static AFX_MSGMAP* mri() => throw new NotImplementedException("mri");
    internal static AFX_MSGMAP* mrt() => throw new NotImplementedException("mrt");
    internal static void mrw(CQualityFigures* a0) => throw new NotImplementedException("mrw");
    internal static void mry(CQualityFigures* a0) => throw new NotImplementedException("mry");
    internal static void msr(int a0) => throw new NotImplementedException("msr");
    internal static void mxn(CSchemesEditorDlg* a0, int a1) => throw new NotImplementedException("mxn");
    internal static AFX_MSGMAP* mxs() => throw new NotImplementedException("mxs");
    internal static void myl(CSchemesEditorDlg* a0) => throw new NotImplementedException("myl");
    internal static void nbd(CSchemesSpreadSheet* a0) => throw new NotImplementedException("nbd");
    internal static void ncd(CSchemesSpreadSheet* a0, int a1, int a2) => throw new NotImplementedException("ncd");
    internal static void nch(CSchemesSpreadSheet* a0, int a1, int a2, int a3) => throw new NotImplementedException("nch");
    internal static void ncy(cv* a0) => throw new NotImplementedException("ncy");
    internal static void ncz(cv* a0, cv* a1) => throw new NotImplementedException("ncz");
    internal static CProgressMonitor* qaj(CProgressMonitor* a0) => throw new NotImplementedException("qaj");
    internal static void qak(CProgressMonitor* a0) => throw new NotImplementedException("qak");
    internal static void qam(CProgressMonitor* a0, int a1) => throw new NotImplementedException("qam");
    internal static void qan(CProgressMonitor* a0, sbyte* a1) => throw new NotImplementedException("qan");
    internal static void qaq(CProgressMonitor* a0) => throw new NotImplementedException("qaq");
    internal static sbyte* rww(int a0) => throw new NotImplementedException("rww");
    internal static EReqUsageType srv(int a0) => throw new NotImplementedException("srv");
    internal static int srx(int a0) => throw new NotImplementedException("srx");
    internal static void ssc(int a0, short a1) => throw new NotImplementedException("ssc");
    internal static int ssd(int a0) => throw new NotImplementedException("ssd");
    internal static void sse(int a0, short a1) => throw new NotImplementedException("sse");
    internal static int ssf(int a0) => throw new NotImplementedException("ssf");
    internal static void ssg(int a0, short a1) => throw new NotImplementedException("ssg");
    internal static int ssh(int a0) => throw new NotImplementedException("ssh");
    internal static void ssi(int a0, short a1) => throw new NotImplementedException("ssi");
    internal static int ssj(int a0) => throw new NotImplementedException("ssj");
    internal static void ssk(int a0, CListFloat* a1) => throw new NotImplementedException("ssk");
    internal static CListFloat* ssl(int a0) => throw new NotImplementedException("ssl");
    internal static void ssm(int a0, CListFloat* a1) => throw new NotImplementedException("ssm");
    internal static CListFloat* ssn(int a0) => throw new NotImplementedException("ssn");
    internal static void sso(int a0, CListFloat* a1) => throw new NotImplementedException("sso");
    internal static CListFloat* ssp(int a0) => throw new NotImplementedException("ssp");
    internal static void ssq(int a0, CListFloat* a1) => throw new NotImplementedException("ssq");
    internal static CListFloat* ssr(int a0) => throw new NotImplementedException("ssr");
    internal static void sss(int a0, short a1) => throw new NotImplementedException("sss");
    internal static int sst(int a0) => throw new NotImplementedException("sst");
    internal static void stl(int a0, CRoadReq* a1) => throw new NotImplementedException("stl");
    internal static int svd(int a0) => throw new NotImplementedException("svd");
    internal static CListLumType* sve(int a0) => throw new NotImplementedException("sve");
    internal static void sxn(int a0, short a1) => throw new NotImplementedException("sxn");
    internal static void sxo(int a0, CListLumType* a1) => throw new NotImplementedException("sxo");
    internal static int syb(int a0) => throw new NotImplementedException("syb");
    internal static CProgressMonitor* dlp;

    // ---- obstacles ----

    // ---- luminaires ----

    // ---- drawing ----
}
