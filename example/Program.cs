// The start: plays MFC's part for the program. It constructs the app, then runs each dialog as
// DoModal would (window from its template, DoDataExchange, OnInitDialog, WM_SHOWWINDOW), sends the
// clicks and ticks a user and the clock would, prints what came back and destroys the dialog.
internal static unsafe class Program
{
    private static readonly CDataExchange* exchange = (CDataExchange*)Module1.NewObject((uint)sizeof(CDataExchange));

    /// <summary>
    /// Builds the dialog window and one child per template id, then points the shared exchange at
    /// this dialog. DDX_Control looks controls up as children of m_pDlgWnd, so Open must run before
    /// the dialog's DoDataExchange.
    /// </summary>
    private static HWND__* Open(void* dialog, AFX_MSGMAP* messageMap, int[] template)
    {
        HWND__* hWnd = Module1.CreateDialogWindow(dialog, messageMap, template);
        exchange->m_pDlgWnd = (CWnd*)dialog;
        return hWnd;
    }

    private static void Show(HWND__* hWnd)
    {
        // Sends WM_SHOWWINDOW with wParam 1. If the dialog's map has an entry for it, that handler
        // runs; otherwise AfxWndProc marks the window shown itself.
        Module1.SendMessage(hWnd, 24u, 1u, 0);
        Window window = Module1.WindowOf(hWnd);
        // When a small icon handle is set, it is read as an int and printed.
        Console.WriteLine($"  shown {window.Shown}, rect ({window.Rect.left},{window.Rect.top})-({window.Rect.right},{window.Rect.bottom}), small icon {(window.SmallIcon == null ? "none" : *(int*)window.SmallIcon)}");
    }

    private static void Click(HWND__* hWnd, int id, int check)
    {
        // rxp finds the child with this id and returns its CWnd, whose window handle sits at +32.
        CWnd* control = Module1.rxp((CWnd*)Module1.WindowOf(hWnd).Object, id);
        HWND__* child = *(HWND__**)((byte*)control + 32);
        // Message 241 gives the child its check value before the WM_COMMAND goes out, so the
        // handler reads the new state. That command's wParam is the id with notification code 0:
        // id 1014 gives wParam 1014, which matches entries keyed on code 0 and id 1014.
        Module1.SendMessage(child, 241u, (uint)check, 0);
        Module1.SendMessage(hWnd, 273u, (uint)id, (int)child);
    }

    private static string Enabled(HWND__* hWnd, params int[] ids)
    {
        // Formats each id as id:on or id:off from its child window's Enabled flag and joins them
        // with spaces, for example "1014:on".
        return string.Join(" ", ids.Select(id => $"{id}:{(Module1.WindowOf(Module1.rxp((CWnd*)Module1.WindowOf(hWnd).Object, id)).Enabled ? "on" : "off")}"));
    }

    private static void Close(HWND__* hWnd, void* dialog)
    {
        // EndResult stays null until some handler calls EndDialog, and it then prints "not
        // called".
        Console.WriteLine($"  EndDialog {Module1.WindowOf(hWnd).EndResult?.ToString() ?? "not called"}");
        // The base destructor marks the window and all its children destroyed and clears their
        // timers.
        Module1.rnx((CYOEDialogBase*)dialog);
        Console.WriteLine($"  destroyed {Module1.WindowOf(hWnd).Destroyed}");
    }

    public static int Main()
    {
        CMynumberPortalApp* app = (CMynumberPortalApp*)Module1.NewObject((uint)sizeof(CMynumberPortalApp));
        Module1.WinApp_Construct((CWinApp*)app);
        // WinApp_Construct stores the app as the module state's current app, so AfxGetApp returns
        // it from here on.
        Console.WriteLine($"app: AfxGetApp returns it: {Module1.AfxGetApp() == (CWinApp*)app}, icon 128 loaded: {*(int*)Module1.WinApp_LoadIcon((CWinApp*)app, 128u)}");

        Console.WriteLine("main dialog:");
        CMynumberPortalDlg* main = (CMynumberPortalDlg*)Module1.NewObject((uint)sizeof(CMynumberPortalDlg));
        HWND__* hWnd = Open(main, Module1.MynumberPortalDlg_GetMessageMap(main), Module1.MynumberPortalDlg_Template);
        Module1.MynumberPortalDlg_DoDataExchange(main, exchange);
        Console.WriteLine($"  OnInitDialog {Module1.rwd((CDialog*)main)}");
        Show(hWnd);
        // wParam 1 means code 0, id 1. AfxWndProc searches the dialog's own map before the base
        // map, so MynumberPortalDlg_Ok runs rather than the base handler that would end with 1.
        Module1.SendMessage(hWnd, 273u, 1u, 0);
        Console.WriteLine($"  EndDialog after OK {Module1.WindowOf(hWnd).EndResult}");
        Module1.MynumberPortalDlg_Destruct(main);
        Console.WriteLine($"  destroyed {Module1.WindowOf(hWnd).Destroyed}");

        Console.WriteLine("sign-in wait:");
        CGbusiDlg* gbusi = (CGbusiDlg*)Module1.NewObject((uint)sizeof(CGbusiDlg));
        hWnd = Open(gbusi, Module1.GbusiDlg_GetMessageMap(gbusi), Module1.GbusiDlg_Template);
        Console.WriteLine($"  OnInitDialog {Module1.GbusiDlg_OnInitDialog(gbusi)}, timers started [{string.Join(",", Module1.WindowOf(hWnd).Timers)}]");
        // Reads back the id that GbusiDlg_OnInitDialog stored at +232, so WM_TIMER can pass it as
        // wParam to the map's signature-2 OnTimer entry.
        uint timerId = *(uint*)((byte*)gbusi + 232);
        Show(hWnd);
        // This tick and the next differ only in SignInFinished, so the two printed lines show what
        // the flag changes.
        Module1.SendMessage(hWnd, 275u, timerId, 0);
        Console.WriteLine($"  tick before sign-in finished: timers [{string.Join(",", Module1.WindowOf(hWnd).Timers)}], ended {Module1.WindowOf(hWnd).EndResult != null}");
        Module1.SignInFinished = true;
        Module1.SendMessage(hWnd, 275u, timerId, 0);
        Console.WriteLine($"  tick after sign-in finished: timers [{string.Join(",", Module1.WindowOf(hWnd).Timers)}]");
        Close(hWnd, gbusi);

        Console.WriteLine("management-info registration:");
        CKanrijyohoTorokuDlg* kanri = (CKanrijyohoTorokuDlg*)Module1.NewObject((uint)sizeof(CKanrijyohoTorokuDlg));
        hWnd = Open(kanri, Module1.KanrijyohoTorokuDlg_GetMessageMap(kanri), Module1.KanrijyohoTorokuDlg_Template);
        Module1.KanrijyohoTorokuDlg_DoDataExchange(kanri, exchange);
        Console.WriteLine($"  OnInitDialog {Module1.KanrijyohoTorokuDlg_OnInitDialog(kanri)}: {Enabled(hWnd, 1133, 1009, 1020)}");
        Show(hWnd);
        Click(hWnd, 1014, 1);
        Console.WriteLine($"  1014 ticked: {Enabled(hWnd, 1133, 1009, 1020)}");
        Click(hWnd, 1020, 1);
        // The member at +208 of this dialog; its window's password character and redraw count are
        // printed after the 1020 click.
        Window edit = Module1.WindowOf((CWnd*)((byte*)kanri + 208));
        Console.WriteLine($"  1020 clicked: password character of 1009 {(edit.PasswordChar == '\0' ? "none" : edit.PasswordChar)}, redraws {edit.Redraws}");
        Click(hWnd, 1014, 0);
        Console.WriteLine($"  1014 unticked: {Enabled(hWnd, 1133, 1009, 1020)}");
        Close(hWnd, kanri);

        Console.WriteLine("authentication choice:");
        CNinsyoSentakuDlg* ninsyo = (CNinsyoSentakuDlg*)Module1.NewObject((uint)sizeof(CNinsyoSentakuDlg));
        hWnd = Open(ninsyo, Module1.NinsyoSentakuDlg_GetMessageMap(ninsyo), Module1.NinsyoSentakuDlg_Template);
        Module1.NinsyoSentakuDlg_DoDataExchange(ninsyo, exchange);
        Console.WriteLine($"  OnInitDialog {Module1.NinsyoSentakuDlg_OnInitDialog(ninsyo)}, focus on control {Module1.WindowOf(Module1.WindowOf(hWnd).Focus).Id}");
        Show(hWnd);
        // This map has no WM_COMMAND entries, so id 2 falls through to the base map's handler,
        // which calls EndDialog with 2.
        Module1.SendMessage(hWnd, 273u, 2u, 0);
        Close(hWnd, ninsyo);

        Console.WriteLine("notice document:");
        CNoticeDocDlg* notice = (CNoticeDocDlg*)Module1.NewObject((uint)sizeof(CNoticeDocDlg));
        hWnd = Open(notice, Module1.NoticeDocDlg_GetMessageMap(notice), Module1.NoticeDocDlg_Template);
        Module1.NoticeDocDlg_DoDataExchange(notice, exchange);
        Show(hWnd);
        // Disables the buttons first so that the later line shows the state NoticeDocDlg_Update
        // leaves.
        Module1.NoticeDocDlg_EnableButtons(notice, 0);
        Console.WriteLine($"  buttons disabled: {Enabled(hWnd, 1, 1010, 4)}; text \"null\" shows as \"{Module1.NoticeDocDlg_NormalizeText(notice, "null")}\"");
        Module1.NoticeDocDlg_Update(notice);
        Console.WriteLine($"  updated: {Enabled(hWnd, 1, 1010, 4)}, 1044 redraws {Module1.WindowOf((CWnd*)((byte*)notice + 208)).Redraws}");
        // This map handles only id 1010 commands, so id 1 reaches the base handler and ends with
        // 1.
        Module1.SendMessage(hWnd, 273u, 1u, 0);
        Close(hWnd, notice);

        Console.WriteLine("application-data sending:");
        CShinseidataSoushinDlg* soushin = (CShinseidataSoushinDlg*)Module1.NewObject((uint)sizeof(CShinseidataSoushinDlg));
        // qll's result is used as the message map here, where the other dialogs pass their
        // GetMessageMap results.
        hWnd = Open(soushin, Module1.qll(soushin), Module1.ShinseidataSoushinDlg_Template);
        Module1.qlk(soushin, exchange);
        Console.WriteLine($"  OnInitDialog {Module1.qln(soushin)}");
        Show(hWnd);
        var xml = new SH.FCS.MYNUMP.DOTNET.CXml();
        // Gives the document one Item under Form, so the path "/Form/Item" passed to qme has a
        // node to match.
        xml.LoadXml("<Form><Item/></Form>");
        std.co value;
        fixed (char* text = "sent")
        {
            // Builds the wide string from the 4 characters of "sent" while the literal is pinned.
            Module1.WString_Construct(&value, text, 4u);
        }
        Module1.qme(soushin, "/Form/Item", &value, xml);
        // OuterXml shows what qme left in the document.
        Console.WriteLine($"  written: {xml.OuterXml}");
        Module1.SendMessage(hWnd, 273u, 1u, 0);
        Close(hWnd, soushin);

        Module1.MynumberPortalApp_Destruct(app);
        // AfxGetApp reads null only if the app's destructor cleared the module state's current
        // app, as ryy does when that app is the current one.
        Console.WriteLine($"app destroyed: AfxGetApp null: {Module1.AfxGetApp() == null}");
        return 0;
    }
}
