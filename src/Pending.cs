// Placeholders: missing functions not written yet, grouped by the area whose issue writes them.
// Each area issue moves its own out; the last one deletes this file.
using System;

internal unsafe partial class Module1
{
    // ---- host ----

    // ---- controls ----

    // ---- shell ----
    internal static int msq(int a0, int a1) => throw new NotImplementedException("msq");
    internal static void ndf(std.bm* a0) => throw new NotImplementedException("ndf");
    internal static int qay(int a0, int a1) => throw new NotImplementedException("qay");
    internal static int qej(int a0) => throw new NotImplementedException("qej");
    internal static int qel(CCalculuxApp* a0) => throw new NotImplementedException("qel");
    internal static void qgo(CCalculuxDocument* a0, int a1) => throw new NotImplementedException("qgo");
    internal static void qgt(CCalculuxDocument* a0) => throw new NotImplementedException("qgt");
    internal static void qgv(CCalculuxDocument* a0) => throw new NotImplementedException("qgv");
    internal static void qhh(CCalculuxDocument* a0) => throw new NotImplementedException("qhh");
    internal static void qik(CCalculuxDocument* a0) => throw new NotImplementedException("qik");
    internal static void qjr(cr* a0) => throw new NotImplementedException("qjr");
    internal static void qju(da* a0) => throw new NotImplementedException("qju");
    internal static void qjx(db* a0) => throw new NotImplementedException("qjx");
    internal static void qkb(df* a0) => throw new NotImplementedException("qkb");
    internal static void qkq(std.bi* a0) => throw new NotImplementedException("qkq");
    internal static void qkt(std.bo* a0) => throw new NotImplementedException("qkt");
    internal static void qkw(std.bq* a0) => throw new NotImplementedException("qkw");
    internal static void qkz(std.bz* a0) => throw new NotImplementedException("qkz");
    internal static int qpa(CCalculuxMainFrame* a0, uint a1, ATL.cf* a2) => throw new NotImplementedException("qpa");
    internal static int qee(int a0) => throw new NotImplementedException("qee");
    internal static D3* rtw(D3* a0, D3* a1) => throw new NotImplementedException("rtw");

    // ---- room ----

    // ---- road ----

    // ---- obstacles ----

    // ---- luminaires ----
    internal static AFX_MSGMAP* oiu() => throw new NotImplementedException("oiu");
    internal static AFX_MSGMAP* ojj() => throw new NotImplementedException("ojj");
    internal static AFX_MSGMAP* ojn() => throw new NotImplementedException("ojn");
    internal static AFX_MSGMAP* ojz() => throw new NotImplementedException("ojz");
    internal static void oke(CLumDimensionsPage* a0, ELumShape a1) => throw new NotImplementedException("oke");
    internal static void okf(CLumDimensionsPage* a0, ELumShape a1) => throw new NotImplementedException("okf");
    internal static AFX_MSGMAP* okv() => throw new NotImplementedException("okv");
    internal static AFX_MSGMAP* olf() => throw new NotImplementedException("olf");
    internal static AFX_MSGMAP* olp() => throw new NotImplementedException("olp");
    internal static AFX_MSGMAP* olw() => throw new NotImplementedException("olw");
    internal static void oma(CProjLum* a0) => throw new NotImplementedException("oma");
    internal static void omb(CProjLum* a0, int a1, int a2, int a3) => throw new NotImplementedException("omb");
    internal static void ome(CProjLum* a0) => throw new NotImplementedException("ome");
    internal static void omf(CProjLum* a0) => throw new NotImplementedException("omf");
    internal static AFX_MSGMAP* omu() => throw new NotImplementedException("omu");
    internal static void ond(CReplaceProjLum* a0) => throw new NotImplementedException("ond");
    internal static AFX_MSGMAP* onj() => throw new NotImplementedException("onj");
    internal static void onq(CApplFieldDefAthleticPage* a0) => throw new NotImplementedException("onq");
    internal static AFX_MSGMAP* onz() => throw new NotImplementedException("onz");
    internal static void oog(CApplFieldDefBaseballPage* a0) => throw new NotImplementedException("oog");
    internal static AFX_MSGMAP* oop() => throw new NotImplementedException("oop");
    internal static void oox(CApplFieldDefPage* a0) => throw new NotImplementedException("oox");
    internal static AFX_MSGMAP* opg() => throw new NotImplementedException("opg");
    internal static AFX_MSGMAP* opr() => throw new NotImplementedException("opr");
    internal static void opz(CApplFieldDefSoftballPage* a0) => throw new NotImplementedException("opz");
    internal static AFX_MSGMAP* oqi() => throw new NotImplementedException("oqi");
    internal static AFX_MSGMAP* oqq() => throw new NotImplementedException("oqq");
    internal static void oqy(CCalcPresDefIsoValuePage* a0) => throw new NotImplementedException("oqy");
    internal static AFX_MSGMAP* orf() => throw new NotImplementedException("orf");
    internal static AFX_MSGMAP* orn() => throw new NotImplementedException("orn");
    internal static AFX_MSGMAP* orr() => throw new NotImplementedException("orr");
    internal static AFX_MSGMAP* osf() => throw new NotImplementedException("osf");
    internal static AFX_MSGMAP* qcc() => throw new NotImplementedException("qcc");
    internal static void tfs(CLumDat* a0, double a1) => throw new NotImplementedException("tfs");
    internal static void tik(CLumType* a0, int a1) => throw new NotImplementedException("tik");
    internal static CPreferences* tjp(CPreferences* a0, CPreferences* a1) => throw new NotImplementedException("tjp");
    internal static void tjq(CPreferences* a0) => throw new NotImplementedException("tjq");

    // ---- drawing ----
    internal static void oam(CDrawLumObj* a0, int a1, CRect* a2, CDrawManager* a3) => throw new NotImplementedException("oam");
    internal static EViewDir obi(CDrawManager* a0) => throw new NotImplementedException("obi");
    internal static void ock(CDrawObj* a0) => throw new NotImplementedException("ock");
    internal static CDrawPolar* oec(CDrawPolar* a0, CDrawPolar* a1) => throw new NotImplementedException("oec");
    internal static void ogb(CDrawRoadSchemeObj* a0, CDC* a1, CDrawManager* a2) => throw new NotImplementedException("ogb");
    internal static void ogc(CDrawRoadSchemeObj* a0, CDC* a1, CDrawManager* a2) => throw new NotImplementedException("ogc");
    internal static void qgx(CCalculuxDocument* a0, EViewType a1, int a2, int a3) => throw new NotImplementedException("qgx");
    internal static void rmo(int a0, double a1, double a2, double a3, double a4) => throw new NotImplementedException("rmo");
    internal static void rvb(int a0, Pos* a1) => throw new NotImplementedException("rvb");
    internal static int rvr(int a0) => throw new NotImplementedException("rvr");
    internal static void sog(D3* a0, float a1, float a2, float a3) => throw new NotImplementedException("sog");
    internal static int tda(int a0) => throw new NotImplementedException("tda");
    internal static void tet(int a0) => throw new NotImplementedException("tet");
}
