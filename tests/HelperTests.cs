/*
 * Checks the runtime, window, COM and file helpers the dialogs use, each with values aimed at its
 * edge cases. These include overflowing or null arguments, unnormalised rectangles, oversized
 * widths, the invalid handle value, reference release and real file operations under the temp
 * folder. Window and device objects are plain allocations with a handle written at a fixed offset,
 * so each helper acts on a window the test created. InvalidParameterReports is a shared counter,
 * so it is checked as a delta.
 */
using SH.FCS.MYNUMP.COM;
using Xunit;
using static Module1;
using static Runner;

// The helpers the dialogs rest on (jobs 7-9, 16-18).
internal static unsafe class HelperTests
{
    [Fact]
    internal static void MemcpySCopiesOrFailsWithErrnoClearingTheDestination()
    {
        byte* source = stackalloc byte[] { 1, 2, 3, 4 };
        byte* destination = stackalloc byte[4];
        int reports = InvalidParameterReports;
        Assert.Equal(0, MemcpyS(destination, 4u, source, 4u));
        Assert.Equal(4, destination[3]);
        // Zero counts with null pointers succeed without a report. A null destination fails with
        // 22 and sets errno to match.
        Assert.Equal(0, MemcpyS(null, 0u, null, 0u));
        Assert.Equal(22, MemcpyS(null, 4u, source, 4u));
        Assert.Equal(22, *_errno());
        // A null source fails and zeroes the valid destination, so byte 3 becomes 0.
        Assert.Equal(22, MemcpyS(destination, 4u, null, 4u));
        Assert.Equal(0, destination[3]);
        destination[0] = 9;
        // Four bytes into a 3-byte destination fails with 34 and zeroes the destination. The three
        // failures each add one report.
        Assert.Equal(34, MemcpyS(destination, 3u, source, 4u));
        Assert.Equal(34, *_errno());
        Assert.Equal(0, destination[0]);
        Assert.Equal(reports + 3, InvalidParameterReports);
    }

    [Fact]
    internal static void UIntAddAndMultFailOnOverflowAndLeaveTheResult()
    {
        uint result = 7u;
        // 4294967295 + 2 and 65536 × 65536 overflow 32 bits, return the failure code and leave
        // result at 7. 4294967294 + 1 and 65535 × 65537 land exactly on 4294967295.
        Assert.Equal(-2147024362, UIntAdd(4294967295u, 2u, &result));
        Assert.Equal(-2147024362, UIntMult(65536u, 65536u, &result));
        Assert.Equal(7u, result);
        Assert.Equal(0, UIntAdd(4294967294u, 1u, &result));
        Assert.Equal(4294967295u, result);
        Assert.Equal(0, UIntMult(65535u, 65537u, &result));
        Assert.Equal(4294967295u, result);
    }

    [Fact]
    internal static void BstrReadsBackNarrowAndWideTextAndReleasesTwiceSafely()
    {
        _bstr_t narrow, wide;
        // Each data block is 12 bytes, and the narrow text is read back as wide.
        fixed (byte* text = "abc\0"u8)
        {
            *(_bstr_t.Data_t**)&narrow = BstrData_Construct((_bstr_t.Data_t*)NewBlock(12u), (sbyte*)text);
        }
        fixed (char* text = "wide")
        {
            *(_bstr_t.Data_t**)&wide = BstrData_Construct((_bstr_t.Data_t*)NewBlock(12u), text);
        }
        Assert.Equal(("abc", 3u), (new string(BstrT_GetWString(&narrow)), BstrT_Length(&narrow)));
        Assert.Equal(("wide", 4u), (new string(BstrT_GetWString(&wide)), BstrT_Length(&wide)));
        // Destroy followed by Release leaves a null string of length 0.
        BstrT_Destroy(&narrow);
        BstrT_Release(&narrow);
        Assert.True(BstrT_GetWString(&narrow) == null);
        Assert.Equal(0u, BstrT_Length(&narrow));
        Assert.True(*(char**)BstrData_Construct((_bstr_t.Data_t*)NewBlock(12u), (char*)null) == null);
    }

    [Fact]
    internal static void WindowHelpersWorkOnTheWindowTheirObjectHolds()
    {
        CRect unnormalised = new CRect { left = 110, top = 20, right = 10, bottom = 5 };
        // No normalising happens: width 10 − 110 = −100, height 5 − 20 = −15.
        Assert.Equal((-100, -15), (Rect_Width(&unnormalised), Rect_Height(&unnormalised)));
        Assert.True(Wnd_GetSafeHwnd(null) == null && Dc_GetSafeHdc(null) == null);
        HWND__* hWnd = CreateWindow(null, 0, new tagRECT { left = 1, top = 2, right = 3, bottom = 4 });
        CWnd* wnd = New<CWnd>();
        *(HWND__**)((byte*)wnd + 32) = hWnd;
        WindowOf(hWnd).Iconic = true;
        Assert.Equal(1, Wnd_IsIconic(wnd));
        tagRECT rect;
        Wnd_GetWindowRect(wnd, &rect);
        Assert.Equal((1, 2, 3, 4), (rect.left, rect.top, rect.right, rect.bottom));
        HICON__* icon = LoadIconW(AfxGetInstanceHandle(), (char*)181);
        // The icon mby installs is what OnQueryDragIcon returns.
        mby(wnd, icon, 1);
        Assert.True(Wnd_OnQueryDragIcon(wnd) == icon);
        CDC* dc = New<CDC>();
        *(HDC__**)((byte*)dc + 4) = (HDC__*)hWnd;
        // The device context's handle sits at offset 4 and here names the window, which records
        // the drawn icon and position.
        Assert.Equal(1, Dc_DrawIcon(dc, 5, 6, icon));
        Assert.True(WindowOf(hWnd).DrawnIcon == icon && WindowOf(hWnd).DrawnY == 6);
        // 70000 − 65536 = 4464, so only the low 16 bits are kept. Message 4125 reads the same
        // width back.
        ListCtrl_SetColumnWidth((CListCtrl*)wnd, 0, 70000);
        Assert.Equal(4464, ListCtrl_GetColumnWidth((CListCtrl*)wnd, 0));
        Assert.Equal(4464, Wnd_Send(wnd, 4125u, 0u, 0));
    }

    [Fact]
    internal static void HandleWrapperTreatsOnlyMinus1AsInvalid()
    {
        HANDLE_Wrapper* wrapper = New<HANDLE_Wrapper>();
        // Only −1 counts as invalid; null does not.
        Assert.True(HandleWrapper_Set(wrapper, (void*)-1) == (void*)-1);
        Assert.True(HandleWrapper_IsInvalid(wrapper));
        HandleWrapper_Set(wrapper, null);
        Assert.False(HandleWrapper_IsInvalid(wrapper));
        Assert.True(HandleWrapper_Get(wrapper) == null);
        CommonManager* manager = New<CommonManager>();
        CommonManager_SetHandle(manager, (void*)5);
        // The manager keeps its handle at offset 4.
        Assert.Equal(5, *(int*)((byte*)manager + 4));
    }

    [Fact]
    internal static void ComPtrReleasesItsInterfaceWhenDestroyed()
    {
        ATL.vx pointer;
        ComPtr_Construct(&pointer);
        Assert.True(ComPtrBase_Get((ATL.vy*)&pointer) == null);
        IFileOpenDialog dialog = new IFileOpenDialog { RefCount = 1 };
        *ComPtrBase_Address((ATL.vy*)&pointer) = &dialog;
        Assert.True(ComPtrBase_Get((ATL.vy*)&pointer) == (ATL.vz*)&dialog);
        // Destruction releases the interface once, taking its count from 1 to 0.
        ComPtr_Destruct(&pointer);
        Assert.Equal(0, dialog.RefCount);
    }

    [Fact]
    internal static void FilesAreCreatedCopiedAndDeletedOnRealPaths()
    {
        string folder = Path.Combine(Path.GetTempPath(), "files"), source = folder + "/a.txt", target = folder + "/b.txt";
        fixed (char* dir = folder, a = source, b = target)
        {
            Assert.Equal(1, CreateDirectory(dir, null));
            // The second create fails because the folder already exists.
            Assert.Equal(0, CreateDirectory(dir, null));
            File.WriteAllText(source, "data");
            // With fail-if-exists set, a second copy onto b.txt fails. Deleting succeeds once and
            // then fails.
            Assert.Equal(1, CopyFile(a, b, 1));
            Assert.Equal("data", File.ReadAllText(target));
            Assert.Equal(0, CopyFile(a, b, 1));
            Assert.Equal(1, DeleteFile(b));
            Assert.Equal(0, DeleteFile(b));
            Assert.False(File.Exists(target));
            // As on Windows: no missing parent is made, a failed copy keeps the data, a read-only file stays.
            fixed (char* sub = folder + "/missing/sub", lost = folder + "/missing/c.txt")
            {
                Assert.Equal((0, 0, 0), (CreateDirectory(sub, null), CopyFile(a, lost, 0), CopyFile(a, a, 0)));
            }
            Assert.Equal("data", File.ReadAllText(source));
            File.SetAttributes(source, FileAttributes.ReadOnly);
            // A read-only file cannot be deleted, and none of the failed calls created the missing
            // folder.
            Assert.Equal(0, DeleteFile(a));
            Assert.True(File.Exists(source) && !Directory.Exists(folder + "/missing"));
        }
    }
}
