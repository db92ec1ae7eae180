// Stand-in for MFC and the vendor dialog base CYOEDialogBase (x86 layouts: CWnd's HWND at +32,
// CDC's HDC at +4, the module state's current app at +4), with the part of MFC the start plays:
// a dialog window created from its template, and message-map dispatch.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CButton { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CEdit { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CListCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 208)] internal struct CYOEDialogBase { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDC { }
internal struct CRect { public int left, top, right, bottom; }
internal unsafe struct CDataExchange { public int m_bSaveAndValidate; public CWnd* m_pDlgWnd; }
internal unsafe struct CRuntimeClass { public sbyte* m_lpszClassName; public int m_nObjectSize; }

// nSig: 0 ends the entries; 1 void(), 2 void(UINT) as OnTimer, 3 void(BOOL, UINT) as OnShowWindow.
internal unsafe struct AFX_MSGMAP_ENTRY { public uint nMessage, nCode, nID, nLastID; public int nSig; public void* pfn; }
internal unsafe struct AFX_MSGMAP { public AFX_MSGMAP* pBaseMap; public AFX_MSGMAP_ENTRY* lpEntries; }

internal partial class Module1
{
    private static unsafe void* moduleState;
    private static unsafe CRuntimeClass* yoeDialogBaseClass;
    private static unsafe AFX_MSGMAP* yoeDialogBaseMap;
    private static unsafe HWND__* desktop;

    internal static unsafe void* AfxGetModuleState()
    {
        return moduleState != null ? moduleState : moduleState = @new(8u);
    }

    internal static unsafe HINSTANCE__* AfxGetInstanceHandle()
    {
        return (HINSTANCE__*)AfxGetModuleState();
    }

    internal static unsafe HINSTANCE__* AfxFindResourceHandle(char* lpszName, char* lpszType)
    {
        return AfxGetInstanceHandle();
    }

    // CWinApp's constructor makes the app the module state's current one; ~CWinApp clears it.
    internal static unsafe CWinApp* WinApp_Construct(CWinApp* app)
    {
        *(CWinApp**)((byte*)AfxGetModuleState() + 4) = app;
        return app;
    }

    internal static unsafe void ryy(CWinApp* app)
    {
        if (AfxGetApp() == app)
        {
            *(CWinApp**)((byte*)AfxGetModuleState() + 4) = null;
        }
    }

    // Creates the dialog's window (400 x 300) and one child per control id of its template.
    internal static unsafe HWND__* CreateDialogWindow(void* dialog, AFX_MSGMAP* messageMap, int[] template)
    {
        HWND__* hWnd = CreateWindow(null, 0, new tagRECT { right = 400, bottom = 300 });
        WindowOf(hWnd).Object = dialog;
        WindowOf(hWnd).MessageMap = messageMap;
        *(HWND__**)((byte*)dialog + 32) = hWnd;
        foreach (int id in template)
        {
            CreateWindow(hWnd, id, default);
        }
        return hWnd;
    }

    internal static unsafe AFX_MSGMAP* MessageMap(AFX_MSGMAP* baseMap, params AFX_MSGMAP_ENTRY[] entries)
    {
        AFX_MSGMAP* map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
        map->pBaseMap = baseMap;
        map->lpEntries = (AFX_MSGMAP_ENTRY*)@new((uint)((entries.Length + 1) * sizeof(AFX_MSGMAP_ENTRY)));
        entries.CopyTo(new Span<AFX_MSGMAP_ENTRY>(map->lpEntries, entries.Length));
        return map;
    }

    internal static unsafe AFX_MSGMAP_ENTRY MessageEntry(uint message, uint code, uint id, int sig, void* pfn)
    {
        return new AFX_MSGMAP_ENTRY { nMessage = message, nCode = code, nID = id, nLastID = id, nSig = sig, pfn = pfn };
    }

    // CYOEDialogBase's map, holding its base CDialog's IDOK and IDCANCEL handlers.
    internal static unsafe AFX_MSGMAP* YOEDialogBase_GetMessageMap()
    {
        return yoeDialogBaseMap != null ? yoeDialogBaseMap : yoeDialogBaseMap = MessageMap(null,
            MessageEntry(273u, 0u, 1u, 1, (delegate*<CDialog*, void>)&rxs),
            MessageEntry(273u, 0u, 2u, 1, (delegate*<CDialog*, void>)&rxt));
    }

    // What the window procedure does with a message: the first entry for it in the window's
    // message map or a base map runs; WM_COMMAND entries also match the notification code and id.
    internal static unsafe int AfxWndProc(Window window, uint message, uint wParam, int lParam)
    {
        for (AFX_MSGMAP* map = window.MessageMap; map != null; map = map->pBaseMap)
        {
            for (AFX_MSGMAP_ENTRY* entry = map->lpEntries; entry->nSig != 0; entry++)
            {
                if (entry->nMessage != message || (message == 273u && (entry->nCode != wParam >> 16 || entry->nID != (wParam & 65535u))))
                {
                    continue;
                }
                if (entry->nSig == 1)
                {
                    ((delegate*<void*, void>)entry->pfn)(window.Object);
                }
                else if (entry->nSig == 2)
                {
                    ((delegate*<void*, uint, void>)entry->pfn)(window.Object, wParam);
                }
                else
                {
                    ((delegate*<void*, int, uint, void>)entry->pfn)(window.Object, (int)wParam, (uint)lParam);
                }
                return 0;
            }
        }
        // Unhandled, as DefWindowProc: WM_SHOWWINDOW shows or hides the window.
        if (message == 24u)
        {
            window.Shown = wParam != 0u;
        }
        return 0;
    }

    // The CWnd that holds a window's handle: its bound member, else one made for it.
    private static unsafe CWnd* CWndOf(HWND__* hWnd)
    {
        Window window = WindowOf(hWnd);
        if (window.Object == null)
        {
            window.Object = @new((uint)sizeof(CWnd));
            *(HWND__**)((byte*)window.Object + 32) = hWnd;
        }
        return (CWnd*)window.Object;
    }

    private static unsafe HWND__* ChildOf(CWnd* wnd, int id)
    {
        int parent = *(int*)((byte*)wnd + 32);
        int child = Windows.FindIndex(w => w != null && w.Parent == parent && w.Id == id && !w.Destroyed);
        return (HWND__*)(child < 0 ? 0 : child);
    }

    internal static unsafe void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl)
    {
        HWND__* hWnd = ChildOf(pDX->m_pDlgWnd, nIDC);
        *(HWND__**)((byte*)rControl + 32) = hWnd;
        WindowOf(hWnd).Object = rControl;
    }

    // GetDlgItem: null when the template has no such control.
    internal static unsafe CWnd* rxp(CWnd* wnd, int nID)
    {
        HWND__* hWnd = ChildOf(wnd, nID);
        return hWnd == null ? null : CWndOf(hWnd);
    }

    // IsDlgButtonChecked.
    internal static unsafe uint rxq(CWnd* wnd, int nIDButton)
    {
        return (uint)SendMessage(ChildOf(wnd, nIDButton), 240u, 0u, 0);
    }

    // CButton::GetCheck.
    internal static unsafe int mvq(CButton* button)
    {
        return SendMessage(*(HWND__**)((byte*)button + 32), 240u, 0u, 0);
    }

    // EnableWindow: returns nonzero when the window was disabled before.
    internal static unsafe int rwj(CWnd* wnd, int bEnable)
    {
        Window window = WindowOf(wnd);
        int wasDisabled = window.Enabled ? 0 : 1;
        window.Enabled = bEnable != 0;
        return wasDisabled;
    }

    // CEdit::SetPasswordChar.
    internal static unsafe void nph(CEdit* edit, char ch)
    {
        WindowOf((CWnd*)edit).PasswordChar = ch;
    }

    // CWnd::Invalidate.
    internal static unsafe void npg(CWnd* wnd, int bErase)
    {
        WindowOf(wnd).Redraws++;
    }

    // CWnd::KillTimer.
    internal static unsafe int mbv(CWnd* wnd, uint nIDEvent)
    {
        return WindowOf(wnd).Timers.Remove(nIDEvent) ? 1 : 0;
    }

    // CDialog::EndDialog.
    internal static unsafe void rxo(CDialog* dialog, int nResult)
    {
        WindowOf((CWnd*)dialog).EndResult = nResult;
    }

    internal static unsafe void rxs(CDialog* dialog)
    {
        rxo(dialog, 1);
    }

    internal static unsafe void rxt(CDialog* dialog)
    {
        rxo(dialog, 2);
    }

    // CWnd::OnShowWindow: the default shows or hides the window.
    internal static unsafe void mbz(CWnd* wnd, int bShow, uint nStatus)
    {
        WindowOf(wnd).Shown = bShow != 0;
    }

    // GetDesktopWindow: the screen, 1920 x 1080.
    internal static unsafe CWnd* mbw()
    {
        if (desktop == null)
        {
            desktop = CreateWindow(null, 0, new tagRECT { right = 1920, bottom = 1080 });
        }
        return CWndOf(desktop);
    }

    // CWnd::CenterWindow on the alternate owner's rectangle.
    internal static unsafe void rwn(CWnd* wnd, CWnd* pAlternateOwner)
    {
        Window window = WindowOf(wnd);
        tagRECT owner = WindowOf(pAlternateOwner).Rect;
        int width = window.Rect.right - window.Rect.left, height = window.Rect.bottom - window.Rect.top;
        window.Rect.left = (owner.left + owner.right - width) / 2;
        window.Rect.top = (owner.top + owner.bottom - height) / 2;
        window.Rect.right = window.Rect.left + width;
        window.Rect.bottom = window.Rect.top + height;
    }

    // CWnd::SetIcon: returns the icon it replaces.
    internal static unsafe HICON__* mby(CWnd* wnd, HICON__* hIcon, int bBigIcon)
    {
        Window window = WindowOf(wnd);
        HICON__* previous = bBigIcon != 0 ? window.BigIcon : window.SmallIcon;
        if (bBigIcon != 0)
        {
            window.BigIcon = hIcon;
        }
        else
        {
            window.SmallIcon = hIcon;
        }
        return previous;
    }

    // CWnd::Default, as for WM_QUERYDRAGICON: the window's icon.
    internal static unsafe HICON__* rwo(CWnd* wnd)
    {
        Window window = WindowOf(wnd);
        return window.BigIcon != null ? window.BigIcon : window.SmallIcon;
    }

    // CDialog::OnInitDialog.
    internal static unsafe int rwd(CDialog* dialog)
    {
        return 1;
    }

    // CDialog::GotoDlgCtrl: moves the focus to the control.
    internal static unsafe void GotoDlgCtrl(CDialog* dialog, CWnd* control)
    {
        WindowOf((CWnd*)dialog).Focus = *(HWND__**)((byte*)control + 32);
    }

    // CYOEDialogBase's runtime class.
    internal static unsafe CRuntimeClass* rns()
    {
        if (yoeDialogBaseClass == null)
        {
            yoeDialogBaseClass = (CRuntimeClass*)@new((uint)sizeof(CRuntimeClass));
            yoeDialogBaseClass->m_lpszClassName = (sbyte*)Marshal.StringToHGlobalAnsi("CYOEDialogBase");
            yoeDialogBaseClass->m_nObjectSize = sizeof(CYOEDialogBase);
        }
        return yoeDialogBaseClass;
    }

    // CYOEDialogBase::DoDataExchange: the base binds no controls.
    internal static unsafe void rny(CYOEDialogBase* dialog, CDataExchange* pDX)
    {
    }

    // ~CYOEDialogBase: destroys the window and its controls, which ends their timers.
    internal static unsafe void rnx(CYOEDialogBase* dialog)
    {
        int hWnd = *(int*)((byte*)dialog + 32);
        foreach (Window window in Windows)
        {
            if (window != null && window.Parent == hWnd)
            {
                window.Destroyed = true;
                window.Timers.Clear();
            }
        }
        Windows[hWnd].Destroyed = true;
        Windows[hWnd].Timers.Clear();
        *(HWND__**)((byte*)dialog + 32) = null;
    }
}
