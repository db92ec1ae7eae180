// The program's own parts the files call but do not hold: message maps, dialog templates, the
// dialogs' own steps and the record members.
internal partial class Module1
{
    private const uint WM_SHOWWINDOW = 24u, WM_COMMAND = 273u, WM_TIMER = 275u;

    // Dialog templates: the child control ids of each dialog.
    internal static readonly int[] GbusiDlg_Template = { 1, 2 };
    internal static readonly int[] KanrijyohoTorokuDlg_Template = { 1009, 1010, 1011, 1014, 1017, 1020, 1065, 1112, 1133, 1, 2 };
    internal static readonly int[] NinsyoSentakuDlg_Template = { 1, 2 };
    internal static readonly int[] NoticeDocDlg_Template = { 1044, 1010, 1, 4 };
    internal static readonly int[] ShinseidataSoushinDlg_Template = { 1, 2 };
    internal static readonly int[] MynumberPortalDlg_Template = { 1, 2 };

    private static unsafe AFX_MSGMAP* gbusiMap, kanrijyohoTorokuMap, mynumberPortalAppMap, mynumberPortalMap, ninsyoSentakuMap, noticeDocMap, shinseidataSoushinMap;

    internal static unsafe AFX_MSGMAP* pdx()
    {
        return gbusiMap != null ? gbusiMap : gbusiMap = MessageMap(YOEDialogBase_GetMessageMap(),
            MessageEntry(WM_TIMER, 0u, 0u, 2, (delegate*<CGbusiDlg*, uint, void>)&GbusiDlg_OnTimer),
            MessageEntry(WM_SHOWWINDOW, 0u, 0u, 3, (delegate*<CGbusiDlg*, int, uint, void>)&GbusiDlg_OnShowWindow),
            MessageEntry(WM_COMMAND, 0u, 1u, 1, (delegate*<CGbusiDlg*, void>)&GbusiDlg_Finish));
    }

    internal static unsafe AFX_MSGMAP* pfx()
    {
        return kanrijyohoTorokuMap != null ? kanrijyohoTorokuMap : kanrijyohoTorokuMap = MessageMap(YOEDialogBase_GetMessageMap(),
            MessageEntry(WM_SHOWWINDOW, 0u, 0u, 3, (delegate*<CKanrijyohoTorokuDlg*, int, uint, void>)&KanrijyohoTorokuDlg_OnShowWindow),
            MessageEntry(WM_COMMAND, 0u, 1014u, 1, (delegate*<CKanrijyohoTorokuDlg*, void>)&KanrijyohoTorokuDlg_UpdateControlState),
            MessageEntry(WM_COMMAND, 0u, 1020u, 1, (delegate*<CKanrijyohoTorokuDlg*, void>)&KanrijyohoTorokuDlg_TogglePasswordDisplay));
    }

    internal static unsafe AFX_MSGMAP* php()
    {
        return mynumberPortalAppMap != null ? mynumberPortalAppMap : mynumberPortalAppMap = MessageMap(null);
    }

    internal static unsafe AFX_MSGMAP* plb()
    {
        return mynumberPortalMap != null ? mynumberPortalMap : mynumberPortalMap = MessageMap(YOEDialogBase_GetMessageMap(),
            MessageEntry(WM_COMMAND, 0u, 1u, 1, (delegate*<CMynumberPortalDlg*, void>)&MynumberPortalDlg_Ok),
            MessageEntry(WM_COMMAND, 0u, 2u, 1, (delegate*<CMynumberPortalDlg*, void>)&MynumberPortalDlg_Cancel));
    }

    internal static unsafe AFX_MSGMAP* pme()
    {
        return ninsyoSentakuMap != null ? ninsyoSentakuMap : ninsyoSentakuMap = MessageMap(YOEDialogBase_GetMessageMap(),
            MessageEntry(WM_SHOWWINDOW, 0u, 0u, 3, (delegate*<CNinsyoSentakuDlg*, int, uint, void>)&NinsyoSentakuDlg_OnShowWindow));
    }

    internal static unsafe AFX_MSGMAP* pnt()
    {
        return noticeDocMap != null ? noticeDocMap : noticeDocMap = MessageMap(YOEDialogBase_GetMessageMap(),
            MessageEntry(WM_SHOWWINDOW, 0u, 0u, 3, (delegate*<CNoticeDocDlg*, int, uint, void>)&NoticeDocDlg_OnShowWindow),
            MessageEntry(WM_COMMAND, 0u, 1010u, 1, (delegate*<CNoticeDocDlg*, void>)&NoticeDocDlg_Update));
    }

    internal static unsafe AFX_MSGMAP* qlm()
    {
        return shinseidataSoushinMap != null ? shinseidataSoushinMap : shinseidataSoushinMap = MessageMap(YOEDialogBase_GetMessageMap(),
            MessageEntry(WM_SHOWWINDOW, 0u, 0u, 3, (delegate*<CShinseidataSoushinDlg*, int, uint, void>)&qlt));
    }

    // Gbusi's init: the base init, then the timer its OnTimer waits on, its id kept at +232.
    internal static unsafe int GbusiDlg_OnInitDialog(CGbusiDlg* dialog)
    {
        rwd((CDialog*)dialog);
        *(uint*)((byte*)dialog + 232) = SetTimer(*(HWND__**)((byte*)dialog + 32), 1u);
        return 1;
    }

    // NinsyoSentaku's own init step: its OnInitDialog returns 0, so the step sets the focus itself,
    // on the default button.
    internal static unsafe void pmj(CNinsyoSentakuDlg* dialog)
    {
        GotoDlgCtrl((CDialog*)dialog, rxp((CWnd*)dialog, 1));
    }

    // ShinseidataSoushin's two own init steps: the members they set up are not in the files.
    internal static unsafe void qlu(CShinseidataSoushinDlg* dialog)
    {
    }

    internal static unsafe void qlv(CShinseidataSoushinDlg* dialog)
    {
    }

    // NoticeDoc's refresh: redraws the document control 1044 and enables its buttons again.
    internal static unsafe void pnv(CNoticeDocDlg* dialog)
    {
        npg((CWnd*)((byte*)dialog + 208), 1);
        NoticeDocDlg_EnableButtons(dialog, 1);
    }

    // The record holds no memory of its own to release.
    internal static unsafe void pfp(tagBELVANIX20004SG_RECORD* record)
    {
    }

    // TagShinseiDataListDenbun's seven wstrings, 24 bytes apart: move-construct, copy-construct,
    // destroy.
    internal static unsafe TagShinseiDataListDenbun* qel(TagShinseiDataListDenbun* a, TagShinseiDataListDenbun* right)
    {
        for (int offset = 0; offset < 168; offset += 24)
        {
            sch(WString_Construct((std.co*)((byte*)a + offset), null, 0u), (std.co*)((byte*)right + offset));
        }
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun* sfe(TagShinseiDataListDenbun* a, TagShinseiDataListDenbun* right)
    {
        for (int offset = 0; offset < 168; offset += 24)
        {
            std.co* member = (std.co*)((byte*)right + offset);
            WString_Construct((std.co*)((byte*)a + offset), sby((std.dn*)member), *(uint*)((byte*)member + 16));
        }
        return a;
    }

    internal static unsafe void qem(TagShinseiDataListDenbun* a)
    {
        for (int offset = 0; offset < 168; offset += 24)
        {
            WString_Destroy((std.co*)((byte*)a + offset));
        }
    }
}
