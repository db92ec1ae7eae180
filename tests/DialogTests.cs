/*
 * Drives each dialog through a simulated window layer. CreateDialogWindow pairs a dialog object
 * with its message map and template, and SendMessage and Click dispatch to the handlers that map
 * names. WindowOf exposes what each window recorded: timers, end result, icons, focus, enabled
 * flags and redraws. Most tests call DoDataExchange first so that member controls are bound before
 * OnInitDialog or clicks reach them. SignInFinished is a shared static flag, so the sign-in test
 * resets it after use.
 */
using SH.FCS.MYNUMP.DOTNET;
using Xunit;
using static Module1;
using static Runner;

// The dialogs (jobs 1-6), their handlers reached through SendMessage and their message maps.
internal static unsafe class DialogTests
{
    /// <summary>
    /// Every CWnd-based object here keeps its window handle at offset 32.
    /// </summary>
    private static HWND__* Handle(void* dialog) => *(HWND__**)((byte*)dialog + 32);

    private static CGbusiDlg* SignInWait()
    {
        CGbusiDlg* dialog = New<CGbusiDlg>();
        CreateDialogWindow(dialog, GbusiDlg_GetMessageMap(dialog), GbusiDlg_Template);
        return dialog;
    }

    [Fact]
    internal static void SignInWaitEndsWith0OnItsOwnTickOnceSignInFinishes()
    {
        CGbusiDlg* dialog = SignInWait();
        Assert.Equal(1, GbusiDlg_OnInitDialog(dialog));
        // OnInitDialog leaves the id of the timer it started at offset 232.
        uint timerId = *(uint*)((byte*)dialog + 232);
        Window window = WindowOf(Handle(dialog));
        // A tick before sign-in finishes does nothing. Once the flag is set, a tick with another
        // id is still ignored, so the timer stays and no result is recorded.
        SendMessage(Handle(dialog), 275u, timerId, 0);
        SignInFinished = true;
        SendMessage(Handle(dialog), 275u, timerId + 1u, 0);
        Assert.Equal(new[] { timerId }, window.Timers);
        Assert.Null(window.EndResult);
        // Only the dialog's own id ends it with 0 and kills the timer. The flag is cleared right
        // after so later tests start unfinished.
        SendMessage(Handle(dialog), 275u, timerId, 0);
        SignInFinished = false;
        Assert.Empty(window.Timers);
        Assert.Equal(0, window.EndResult);
    }

    [Fact]
    internal static void SignInWaitFinishEndsWith1AndKillsNoTimerForId0()
    {
        CGbusiDlg* running = SignInWait(), idle = SignInWait();
        GbusiDlg_OnInitDialog(running);
        *(uint*)((byte*)idle + 232) = SetTimer(Handle(idle), 0u);
        // idle skipped OnInitDialog and holds a timer with id 0. Button 1 ends both dialogs with
        // 1, but only running's timer is killed.
        Click(running, 1);
        Click(idle, 1);
        Assert.Empty(WindowOf(Handle(running)).Timers);
        Assert.Equal(new uint[] { 0u }, WindowOf(Handle(idle)).Timers);
        Assert.Equal(1, WindowOf(Handle(running)).EndResult);
        Assert.Equal(1, WindowOf(Handle(idle)).EndResult);
        // Cancel leaves the timer to the window's destruction, which ends it.
        CGbusiDlg* cancelled = SignInWait();
        GbusiDlg_OnInitDialog(cancelled);
        Window window = WindowOf(Handle(cancelled));
        Click(cancelled, 2);
        rnx((CYOEDialogBase*)cancelled);
        Assert.Equal(2, window.EndResult);
        Assert.Empty(window.Timers);
    }

    [Fact]
    internal static void EveryDialogIsCentredOnTheDesktopWhenShown()
    {
        CGbusiDlg* gbusi = New<CGbusiDlg>();
        CKanrijyohoTorokuDlg* kanri = New<CKanrijyohoTorokuDlg>();
        CNinsyoSentakuDlg* ninsyo = New<CNinsyoSentakuDlg>();
        CNoticeDocDlg* notice = New<CNoticeDocDlg>();
        CShinseidataSoushinDlg* soushin = New<CShinseidataSoushinDlg>();
        HWND__*[] windows =
        {
            CreateDialogWindow(gbusi, GbusiDlg_GetMessageMap(gbusi), GbusiDlg_Template),
            CreateDialogWindow(kanri, KanrijyohoTorokuDlg_GetMessageMap(kanri), KanrijyohoTorokuDlg_Template),
            CreateDialogWindow(ninsyo, NinsyoSentakuDlg_GetMessageMap(ninsyo), NinsyoSentakuDlg_Template),
            CreateDialogWindow(notice, NoticeDocDlg_GetMessageMap(notice), NoticeDocDlg_Template),
            CreateDialogWindow(soushin, qll(soushin), ShinseidataSoushinDlg_Template),
        };
        foreach (HWND__* hWnd in windows)
        {
            // After message 24 with wParam 1, each window is shown as a 400 × 300 rectangle
            // centred on (960, 540).
            SendMessage(hWnd, 24u, 1u, 0);
            tagRECT rect = WindowOf(hWnd).Rect;
            Assert.Equal((760, 390, 1160, 690), (rect.left, rect.top, rect.right, rect.bottom));
            Assert.True(WindowOf(hWnd).Shown);
        }
    }

    /// <summary>
    /// Check box 1014 is set after binding and before any handler runs, so OnInitDialog and clicks
    /// read that state.
    /// </summary>
    private static CKanrijyohoTorokuDlg* Registration(int ticked)
    {
        CKanrijyohoTorokuDlg* dialog = New<CKanrijyohoTorokuDlg>();
        CreateDialogWindow(dialog, KanrijyohoTorokuDlg_GetMessageMap(dialog), KanrijyohoTorokuDlg_Template);
        KanrijyohoTorokuDlg_DoDataExchange(dialog, Exchange(dialog));
        Child(dialog, 1014).Check = ticked;
        return dialog;
    }

    [Fact]
    internal static void RegistrationBindsItsEightMembersToTheirControls()
    {
        CKanrijyohoTorokuDlg* dialog = Registration(0);
        int[] ids = { 1009, 1014, 1020, 1010, 1011, 1017, 1065, 1112 };
        for (int i = 0; i < ids.Length; i++)
        {
            // The eight bound controls lie 128 bytes apart from offset 208, in the order of ids.
            Assert.Equal(ids[i], WindowOf((CWnd*)((byte*)dialog + 208 + i * 128)).Id);
        }
    }

    [Fact]
    internal static void RegistrationInitSetsIcon181AndTheControlsAsCheckBox1014Says()
    {
        foreach (int ticked in new[] { 0, 1 })
        {
            CKanrijyohoTorokuDlg* dialog = Registration(ticked);
            // This OnInitDialog returns 0. Controls 1133, 1009 and 1020 are enabled exactly when
            // 1014 is ticked.
            Assert.Equal(0, KanrijyohoTorokuDlg_OnInitDialog(dialog));
            Assert.Equal(181, *(int*)WindowOf(Handle(dialog)).SmallIcon);
            foreach (int id in new[] { 1133, 1009, 1020 })
            {
                Assert.Equal(ticked == 1, Child(dialog, id).Enabled);
            }
        }
    }

    [Fact]
    internal static void RegistrationClickOn1014EnablesOrDisablesThreeControlsTogether()
    {
        CKanrijyohoTorokuDlg* dialog = Registration(0);
        foreach (int ticked in new[] { 1, 0 })
        {
            // Click sets the check state before sending the command, so the handler switches all
            // three controls to match it.
            Click(dialog, 1014, ticked);
            foreach (int id in new[] { 1133, 1009, 1020 })
            {
                Assert.Equal(ticked == 1, Child(dialog, id).Enabled);
            }
        }
    }

    [Fact]
    internal static void RegistrationClickOn1020SwitchesThePasswordCharacterOf1009()
    {
        CKanrijyohoTorokuDlg* dialog = Registration(1);
        Window edit = Child(dialog, 1009);
        // Ticking 1020 clears 1009's password character and unticking restores '*'. Each change
        // redraws the edit once, giving 2.
        Click(dialog, 1020, 1);
        Assert.Equal('\0', edit.PasswordChar);
        Click(dialog, 1020, 0);
        Assert.Equal('*', edit.PasswordChar);
        Assert.Equal(2, edit.Redraws);
    }

    [Fact]
    internal static void AuthenticationChoiceInitSetsIcon181AndFocusesTheDefaultButton()
    {
        CNinsyoSentakuDlg* dialog = New<CNinsyoSentakuDlg>();
        CreateDialogWindow(dialog, NinsyoSentakuDlg_GetMessageMap(dialog), NinsyoSentakuDlg_Template);
        NinsyoSentakuDlg_DoDataExchange(dialog, Exchange(dialog));
        Assert.Equal(0, NinsyoSentakuDlg_OnInitDialog(dialog));
        Assert.Equal(181, *(int*)WindowOf(Handle(dialog)).SmallIcon);
        // Focus goes to control 1.
        Assert.Equal(1, WindowOf(WindowOf(Handle(dialog)).Focus).Id);
    }

    [Fact]
    internal static void NoticeDocBindsItsDocumentAndUpdateRefreshesItAndItsButtons()
    {
        CNoticeDocDlg* dialog = New<CNoticeDocDlg>();
        CreateDialogWindow(dialog, NoticeDocDlg_GetMessageMap(dialog), NoticeDocDlg_Template);
        NoticeDocDlg_DoDataExchange(dialog, Exchange(dialog));
        Window document = WindowOf((CWnd*)((byte*)dialog + 208));
        Assert.Equal(1044, document.Id);
        foreach (int enable in new[] { 0, 1 })
        {
            // EnableButtons(0) disables 1, 1010 and 4, and a click on 1010 enables all three
            // again. Only the second pass clicks, so the document is refreshed once.
            NoticeDocDlg_EnableButtons(dialog, 0);
            if (enable == 1)
            {
                Click(dialog, 1010);
            }
            foreach (int id in new[] { 1, 1010, 4 })
            {
                Assert.Equal(enable == 1, Child(dialog, id).Enabled);
            }
        }
        Assert.Equal(1, document.Redraws);
    }

    [Fact]
    internal static void NoticeDocNormalizesEmptyNullAndMissingTextToEmpty()
    {
        // An empty string, the text "null" and a null reference all become empty; other text
        // passes through.
        Assert.Equal(new[] { "", "", "", "text" }, new[] { "", "null", null, "text" }.Select(text => NoticeDocDlg_NormalizeText(null, text)));
    }

    [Fact]
    internal static void ApplicationDataSendingInitSetsTheIconAndReturns1()
    {
        CShinseidataSoushinDlg* dialog = New<CShinseidataSoushinDlg>();
        CreateDialogWindow(dialog, qll(dialog), ShinseidataSoushinDlg_Template);
        qlk(dialog, Exchange(dialog));
        // This dialog's OnInitDialog returns 1, unlike the others above.
        Assert.Equal(1, qln(dialog));
        Assert.Equal(181, *(int*)WindowOf(Handle(dialog)).SmallIcon);
    }

    [Fact]
    internal static void ApplicationDataSendingWritesValueChildrenAndOnlyExistingAttributes()
    {
        CXml xml = new CXml();
        xml.LoadXml("<F><A/><B n=\"1\"><Value>old</Value></B><E/></F>");
        std.co text = WStr("new"), empty = WStr("");
        // qme writes the text into the node's Value child, creating it when missing, and leaves an
        // empty element for empty text. A path that matches no node changes nothing.
        qme(null, "/F/A", &text, xml);
        qme(null, "/F/B", &text, xml);
        qme(null, "/F/C", &text, xml);
        qme(null, "/F/E", &empty, xml);
        // qmf sets an attribute only where the node and the attribute both exist, so m is not
        // added.
        qmf(null, "/F/B", "n", &text, xml);
        qmf(null, "/F/B", "m", &text, xml);
        qmf(null, "/F/C", "n", &text, xml);
        Assert.Equal("<F><A><Value>new</Value></A><B n=\"new\"><Value>new</Value></B><E><Value /></E></F>", xml.OuterXml);
    }

    [Fact]
    internal static void MainAppIsTheCurrentAppWhileItLives()
    {
        CMynumberPortalApp* app = New<CMynumberPortalApp>();
        WinApp_Construct((CWinApp*)app);
        // While the app lives it is the current app; destruction clears that. An entry signature
        // of 0 in the first slot means the map has no handlers.
        Assert.True(AfxGetApp() == (CWinApp*)app);
        MynumberPortalApp_Destruct(app);
        Assert.True(AfxGetApp() == null);
        Assert.True(MynumberPortalApp_GetMessageMap(app)->lpEntries->nSig == 0);
    }

    [Fact]
    internal static void MainDialogEndsWithIdOkOrIdCancelAndDestructionEndsItsWindow()
    {
        foreach (int id in new[] { 1, 2 })
        {
            CMynumberPortalDlg* dialog = New<CMynumberPortalDlg>();
            HWND__* hWnd = CreateDialogWindow(dialog, MynumberPortalDlg_GetMessageMap(dialog), MynumberPortalDlg_Template);
            MynumberPortalDlg_DoDataExchange(dialog, Exchange(dialog));
            // The clicked id becomes the end result. Destruction then destroys the window and
            // nulls the object's handle.
            Click(dialog, id);
            Assert.Equal(id, WindowOf(hWnd).EndResult);
            MynumberPortalDlg_Destruct(dialog);
            Assert.True(WindowOf(hWnd).Destroyed);
            Assert.True(Wnd_GetSafeHwnd((CWnd*)dialog) == null);
        }
    }

    [Fact]
    internal static void AppLoadsIconsByTheLow16BitsOfTheIdAndReturnsMaskedRestartBits()
    {
        CWinApp* app = New<CWinApp>();
        // Only the low 16 bits of 65536 + 128 are used, giving icon 128.
        Assert.Equal(128, *(int*)WinApp_LoadIcon(app, 65536u + 128u));
        *(int*)((byte*)app + 172) = 8 | 32;
        // The flags at offset 172 are 8 | 32, and each query returns its own bit of them. So only
        // the autosave-interval and restore-autosaved queries are nonzero.
        Assert.Equal(8, WinApp_SupportsAutosaveAtInterval(app));
        Assert.Equal(32, WinApp_RestoreAutosavedFilesAtRestart(app));
        Assert.Equal(0, WinApp_SupportsRestartManager(app) | WinApp_SupportsApplicationRecovery(app) | WinApp_SupportsAutosaveAtRestart(app) | WinApp_ReopenPreviousFilesAtRestart(app));
    }
}
