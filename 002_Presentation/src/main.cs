/*
 * Static Module helpers that reach native frame, dialog, toolbar, list, progress and security
 * objects through raw pointers and fixed byte offsets. Pointer fields are read and written as
 * 32-bit ints, so these layouts hold only in a 32-bit process. Most toolbar helpers fetch a bar
 * from e, at an offset or through bkn with a group and an ID, and pass cme a flag derived from
 * cmf's result. bro and brp create and release one shared CSecurityCtr held in avv. brj, brk and
 * brl work with a GCHandle stored inside native objects.
 */
using System;

internal unsafe partial class Module {

/// <summary>
/// Calls clj first and returns 0 if clj does. Only after clj succeeds is the int at offset 32 of cs
/// overwritten with a fixed value and 1 returned.
/// </summary>
public static int bkt(DRARATEC.Presentation.Views.Windows.CMainFrame* e, tagCREATESTRUCTA* cs)
{
    if (clj((CMDIFrameWnd*)e, cs) == 0) {
        return 0;
    }
    *(int*)((byte*)cs + 32) = 30375936;
    return 1;
}

/// <summary>
/// Returns the address of an object embedded in e at offset 1280, not a new object, so it lives as
/// long as e. bqg and bqh treat this same object as a CComponentCatalogDlg.
/// </summary>
public static CDialog* bku(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    return (CDialog*)((byte*)e + 1280);
}

public static CDialog* bkv(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    return (CDialog*)((byte*)e + 1448);
}

public static void blc(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
}

public static void bld(DRARATEC.Presentation.Views.Windows.CMainFrame* e, int bShow, uint nStatus)
{
    Module.cfx((CWnd*)e);
}

public static void blm(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.boi(e);
}

public static void blq(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
}

/// <summary>
/// blr and blt differ only in the value, 1 or 2, passed to cln along with bxc's result.
/// </summary>
public static void blr(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.cln(Module.bxc(), 1U);
}

public static void blt(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.cln(Module.bxc(), 2U);
}

public static void blv(DRARATEC.Presentation.Views.Windows.CMainFrame* e, CCmdUI* pCmdUI)
{
}

public static void bmg(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
}

public static void bmi(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
}

public static void bmy(kk* e)
{
    Module.btf((CPtrList*)e);
}

public static void bmz(kl* e)
{
    Module.btf((CPtrList*)e);
}

public static void bnc(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    DRARATEC.Presentation.Views.Windows.CMainFrame* bar = (DRARATEC.Presentation.Views.Windows.CMainFrame*)((byte*)e + 956);
    // ~(x >> 28) & 1 is 1 when bit 28 of cmf's result is clear and 0 when it is set; e.g.
    // 0x10000000 gives 0 and 0 gives 1. bnd and bne apply the same rule to the bars at offsets 632
    // and 956.
    Module.cme((CFrameWnd*)e, (CControlBar*)bar, ~((int)Module.cmf((CWnd*)bar) >> 28) & 1, 0);
}

public static void bnd(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    DRARATEC.Presentation.Views.Windows.CMainFrame* bar = (DRARATEC.Presentation.Views.Windows.CMainFrame*)((byte*)e + 632);
    Module.cme((CFrameWnd*)e, (CControlBar*)bar, ~((int)Module.cmf((CWnd*)bar) >> 28) & 1, 0);
}

public static void bne(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    DRARATEC.Presentation.Views.Windows.CMainFrame* bar = (DRARATEC.Presentation.Views.Windows.CMainFrame*)((byte*)e + 956);
    Module.cme((CFrameWnd*)e, (CControlBar*)bar, ~((int)Module.cmf((CWnd*)bar) >> 28) & 1, 0);
}

public static void bnh(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    CToolBar* toolBar = (CToolBar*)Module.bkn(e, 0U, 128U);
    if (toolBar != null) {
        Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, ~((int)Module.cmf((CWnd*)toolBar) >> 28) & 1, 0);
    }
}

public static void bni(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    CToolBar* toolBar = (CToolBar*)Module.bkn(e, 0U, 519U);
    if (toolBar != null) {
        Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, ~((int)Module.cmf((CWnd*)toolBar) >> 28) & 1, 0);
    }
}

public static void bnl(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    CToolBar* toolBar;
    // The int at offset 2048 picks the toolbar: 1 uses group 1 with ID 523, 2 uses group 2 with ID
    // 131, and any other value returns without a call. bnn and bnp follow the same pattern with
    // their own IDs.
    uint mode = (uint)(*(int*)((byte*)e + 2048));
    if (mode == 1U) {
        toolBar = (CToolBar*)Module.bkn(e, 1U, 523U);
    }
    else if (mode == 2U) {
        toolBar = (CToolBar*)Module.bkn(e, 2U, 131U);
    }
    else {
        return;
    }
    if (toolBar != null) {
        Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, ~((int)Module.cmf((CWnd*)toolBar) >> 28) & 1, 0);
    }
}

public static void bnn(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    CToolBar* toolBar;
    uint mode = (uint)(*(int*)((byte*)e + 2048));
    if (mode == 1U) {
        toolBar = (CToolBar*)Module.bkn(e, 1U, 525U);
    }
    else if (mode == 2U) {
        toolBar = (CToolBar*)Module.bkn(e, 2U, 521U);
    }
    else {
        return;
    }
    if (toolBar != null) {
        Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, ~((int)Module.cmf((CWnd*)toolBar) >> 28) & 1, 0);
    }
}

public static void bnp(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    CToolBar* toolBar;
    uint mode = (uint)(*(int*)((byte*)e + 2048));
    if (mode == 1U) {
        toolBar = (CToolBar*)Module.bkn(e, 1U, 527U);
    }
    else if (mode == 2U) {
        toolBar = (CToolBar*)Module.bkn(e, 2U, 133U);
    }
    else {
        return;
    }
    if (toolBar != null) {
        Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, ~((int)Module.cmf((CWnd*)toolBar) >> 28) & 1, 0);
    }
}

public static void bnv(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    CToolBar* toolBar = (CToolBar*)Module.bkn(e, 0U, 203U);
    if (toolBar != null) {
        Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, ~((int)Module.cmf((CWnd*)toolBar) >> 28) & 1, 0);
    }
}

public static void bnx(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
}

public static void bny(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    // Shows the shared About dialog modally; GetInstance reuses one form until
    // AboutWindowW.Destroy runs.
    DRARATEC.Presentation.Views.NetDialogs.AboutWindowW.GetInstance().ShowDialog();
}

/// <summary>
/// cnh handles the size change first; the rest runs only once, the first time the frame is found
/// maximized. The byte at offset 212 records that the rest has run, and IsZoomed on the handle at
/// offset 28 is nonzero only for a maximized window.
/// </summary>
public static void boc(DRARATEC.Presentation.Views.Windows.CMainFrame* e, uint nType, int cx, int cy)
{
    Module.cnh((CMDIFrameWnd*)e, nType, cx, cy);
    if (*((byte*)e + 212) != 0 || IsZoomed(*(int*)((byte*)e + 28)) == 0) {
        return;
    }
    *((sbyte*)e + 212) = 1;
    DRARATEC.Presentation.Views.Windows.CToolBarEx* toolBar = Module.bkn(e, 0U, 128U);
    Module.cme((CFrameWnd*)e, (CControlBar*)toolBar, 1, 0);
    Module.cmd((CFrameWnd*)e, (CControlBar*)toolBar, 0U, 0);
    // Each bnb call names the toolbar placed in the step before as its last argument, so the order
    // 128, 519, 521, 133, 131, 203 must be kept.
    Module.bnb(e, (CToolBar*)Module.bkn(e, 0U, 519U), 1, (CToolBar*)Module.bkn(e, 0U, 128U));
    Module.bnb(e, (CToolBar*)Module.bkn(e, 2U, 521U), 1, (CToolBar*)Module.bkn(e, 0U, 519U));
    Module.bnb(e, (CToolBar*)Module.bkn(e, 2U, 133U), 1, (CToolBar*)Module.bkn(e, 2U, 521U));
    Module.bnb(e, (CToolBar*)Module.bkn(e, 2U, 131U), 1, (CToolBar*)Module.bkn(e, 2U, 133U));
    Module.bnb(e, (CToolBar*)Module.bkn(e, 0U, 203U), 1, (CToolBar*)Module.bkn(e, 2U, 131U));
}

public static void bog(DRARATEC.Presentation.Views.Windows.CMainFrame* e, CCmdUI* pCmdUI)
{
}

public static void boh(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
}

public static void bop(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.boo(e);
}

public static void bor(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.cmm((DRARATEC.Presentation.Views.Windows.CHobbesSplash*)((byte*)e + 216));
}

public static void bos(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    UpdateWindow(*(int*)((byte*)e + 244));
}

public static void bov(DRARATEC.Presentation.Views.Windows.CMainFrame* e, CCmdUI* pCmdUI)
{
}

public static void bpc(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    // Does nothing when bpd finds no view. Otherwise it sends a fixed message to the view's window
    // handle at offset 28 and waits, because SendMessageA returns only after the message is
    // handled.
    DRARATEC.Presentation.Views.Windows.CQuoteView* quoteView = Module.bpd(e);
    if (quoteView == null) {
        return;
    }
    SendMessageA(*(int*)((byte*)quoteView + 28), 33087U, 0U, 0);
}

public static void bpl(DRARATEC.Presentation.Views.Windows.CMainFrame* e, CCmdUI* pCmdUI)
{
}

public static void bqg(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.cmz((DRARATEC.Presentation.Views.Dialogs.CComponentCatalogDlg*)((byte*)e + 1280));
}

public static void bqh(DRARATEC.Presentation.Views.Windows.CMainFrame* e)
{
    Module.cna((DRARATEC.Presentation.Views.Dialogs.CComponentCatalogDlg*)((byte*)e + 1280));
}

public static int bqv(CComboBox* e, int nIndexStart, sbyte* lpszFind)
{
    return SendMessageA(*(int*)((byte*)e + 28), 344U, (uint)nIndexStart, lpszFind);
}

/// <summary>
/// The int at offset 4 holds a GCHandle. When the handle's target is set, that ISearchProgress
/// receives the percentage; otherwise the shared FindAPartW receives it, and GetInstance creates
/// that dialog if needed. The percentage is returned unchanged and must lie in 0 to 100 for
/// FindAPartW's bar.
/// </summary>
public static int brj(CSearchProgress* e, int nPorcentage)
{
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)e + 4));
    if (handle.Target != null)
        ((DRARATEC.Presentation.Views.NetDialogs.ISearchProgress)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)e + 4))).Target).SetProgress(nPorcentage);
    else
        DRARATEC.Presentation.Views.NetDialogs.FindAPartW.GetInstance().SetProgress(nPorcentage);
    return nPorcentage;
}

/// <summary>
/// The int at offset 4 must already hold an allocated handle, because converting zero to a GCHandle
/// throws InvalidOperationException. Setting Target on this copy changes the shared handle slot, so
/// brj sees the new target.
/// </summary>
public static void brk(CSearchProgress* e, DRARATEC.Presentation.Views.NetDialogs.ISearchProgress pSearchProgress)
{
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((byte*)e + 4));
    handle.Target = (object)pSearchProgress;
}

/// <summary>
/// Frees the handle in the first int of e, then zeroes that int; a second call would find zero, and
/// converting zero to a GCHandle throws.
/// </summary>
public static void brl(kx* e)
{
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)e);
    handle.Free();
    *(int*)e = 0;
}

public static DRARATEC.Services.Security.CSecurityCtr* bro()
{
    if (Module.avv == null) {
        DRARATEC.Services.Security.CSecurityCtr* ptr = (DRARATEC.Services.Security.CSecurityCtr*)Module.@new(24U);
        bool constructed = false;
        DRARATEC.Services.Security.CSecurityCtr* securityCtr;
        try {
            securityCtr = ptr != null ? Module.brm(ptr) : null;
            constructed = true;
        }
        finally {
            if (!constructed) {
                Module.delete((void*)ptr);
            }
        }
        Module.avv = securityCtr;
    }
    return Module.avv;
}

/// <summary>
/// Does nothing when avv is null. brn runs while the memory is still valid, then the memory is
/// deleted and avv is cleared so a later bro builds a new object.
/// </summary>
public static void brp()
{
    if (Module.avv == null) {
        return;
    }
    DRARATEC.Services.Security.CSecurityCtr* securityCtrPtr = Module.avv;
    Module.brn(Module.avv);
    Module.delete((void*)securityCtrPtr);
    Module.avv = null;
}

public static el* bsb(DRARATEC.Services.Security.CSecurityCtr* e)
{
    return (el*)(*(int*)e);
}

public static uint bse(DRARATEC.Services.Security.CSecurityCtr* e)
{
    return (uint)(*(int*)((byte*)e + 4));
}

public static void bsh(DRARATEC.Services.Security.CSecurityCtr* e, ATL.g* sCountryPriceType)
{
    Module.bac((ATL.aq*)((byte*)e + 12), (ATL.aq*)sCountryPriceType);
}

/// <summary>
/// Stores only the pointer value at offset 8; the document is neither owned nor freed here.
/// </summary>
public static void bsi(DRARATEC.Services.Security.CSecurityCtr* e, CHobbesDoc* pHobbesDoc)
{
    *(int*)((byte*)e + 8) = (int)pHobbesDoc;
}

public static void bsq(fx* e)
{
    Module.btf((CPtrList*)e);
}

public static void bsr(ii* e)
{
    Module.btf((CPtrList*)e);
}

public static void bss(la* e)
{
    Module.btf((CPtrList*)e);
}
}
