/*
 * Implements, as static functions over raw object pointers, the behaviour of several dialogs, an
 * application object, a wide/narrow string holder and two growable arrays, reading and writing
 * fields at fixed byte offsets. The string and byte arrays share one layout: the first-element
 * pointer at offset 0, the end-of-used pointer at 4 and the end-of-capacity pointer at 8. The
 * backout helpers track a half-built range in the same way, with the allocator at 8. Growth,
 * reallocation and in-place construction move elements by updating those three pointers. The
 * dialog handlers run the base-class step first and then act on their own member controls.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe AFX_MSGMAP* GbusiDlg_GetMessageMap(CGbusiDlg* dialog)
    {
        return pdx();
    }

    internal static unsafe void GbusiDlg_StopTimerAndClose(CGbusiDlg* dialog)
    {
        // The timer id lives at byte offset 232 of the dialog; zero means no timer is running, so
        // the kill step is skipped.
        int timerId = *(int*)((byte*)dialog + 232);
        if (timerId != 0)
        {
            mbv((CWnd*)dialog, (uint)timerId);
        }
        // The close call runs even when there was no timer. It passes 1 here, while the timer path
        // in GbusiDlg_OnTimer passes 0, so callers can tell the two exits apart.
        rxo((CDialog*)dialog, 1);
    }

    internal static unsafe void GbusiDlg_OnTimer(CGbusiDlg* dialog, uint nIDEvent)
    {
        int timerId = *(int*)((byte*)dialog + 232);
        // Both conditions must hold: events from other timers are ignored, and this dialog's timer
        // keeps firing until IsFinished reports true.
        if ((int)nIDEvent == timerId && IsFinished())
        {
            mbv((CWnd*)dialog, (uint)timerId);
            rxo((CDialog*)dialog, 0);
        }
    }

    internal static unsafe void GbusiDlg_Finish(CGbusiDlg* dialog)
    {
        GbusiDlg_StopTimerAndClose(dialog);
    }

    internal static unsafe void GbusiDlg_OnShowWindow(CGbusiDlg* dialog, int bShow, uint nStatus)
    {
        // The base show handling runs first, and then the mbw result is applied through rwn. The
        // three other dialogs below repeat this same pair.
        mbz((CWnd*)dialog, bShow, nStatus);
        rwn((CWnd*)dialog, mbw());
    }

    internal static unsafe int MemcpyS(void* destination, uint destinationSize, void* source, uint sourceSize)
    {
        // A zero-length copy succeeds before any pointer is checked, so null pointers are accepted
        // when sourceSize is 0.
        if (sourceSize == 0u)
        {
            return 0;
        }
        // A null destination fails without writing anything, because there is no buffer to clear.
        // errno and the return value are both 22.
        if (destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // Both failures here first zero all destinationSize bytes. For example, destinationSize 4
        // with sourceSize 8 clears the 4 bytes and returns 34, while a null source returns 22.
        if (source == null || destinationSize < sourceSize)
        {
            memset(destination, 0, destinationSize);
            if (source == null)
            {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memcpy(destination, source, sourceSize);
        return 0;
    }

    internal static unsafe int UIntAdd(uint augend, uint addend, uint* result)
    {
        uint sum = augend + addend;
        // Unsigned addition wraps on overflow, leaving a sum smaller than either operand. For
        // example, 0xFFFFFFFF + 2 gives 1, which is less than 2. On failure *result is left
        // unchanged.
        if (sum < addend)
        {
            return -2147024362;
        }
        *result = sum;
        return 0;
    }

    internal static unsafe int UIntMult(uint multiplicand, uint multiplier, uint* result)
    {
        // The product is formed in 64 bits so it cannot wrap. For example, 65536 × 65536 =
        // 4294967296 exceeds uint.MaxValue and returns the failure code without writing *result.
        ulong product = (ulong)multiplicand * multiplier;
        if (product <= uint.MaxValue)
        {
            *result = (uint)product;
            return 0;
        }
        return -2147024362;
    }

    internal static unsafe void BstrT_Destroy(_bstr_t* bstr)
    {
        BstrT_Release(bstr);
    }

    internal static unsafe char* BstrT_GetWString(_bstr_t* bstr)
    {
        // A _bstr_t holds a single pointer to its shared Data_t block, and that pointer may be
        // null. Null yields a null string here and length 0 in BstrT_Length.
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
        return data != null ? *BstrData_GetWString(data) : null;
    }

    internal static unsafe uint BstrT_Length(_bstr_t* bstr)
    {
        _bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
        return data != null ? BstrData_Length(data) : 0u;
    }

    internal static unsafe void BstrT_Release(_bstr_t* bstr)
    {
        _bstr_t.Data_t** data = (_bstr_t.Data_t**)bstr;
        // After pem the slot is set to null, so releasing twice is harmless and later reads see an
        // empty value.
        if (*data != null)
        {
            pem(*data);
            *data = null;
        }
    }

    /// <summary>
    /// Data_t layout: the wide string is at offset 0, the narrow string at 4 (starting null) and an
    /// int at 8 (starting at 1). The wide copy here comes from ryb.
    /// </summary>
    internal static unsafe _bstr_t.Data_t* BstrData_Construct(_bstr_t.Data_t* data, sbyte* s)
    {
        *(sbyte**)((byte*)data + 4) = null;
        *(int*)((byte*)data + 8) = 1;
        *(char**)data = ryb(s);
        return data;
    }

    internal static unsafe _bstr_t.Data_t* BstrData_Construct(_bstr_t.Data_t* data, char* s)
    {
        *(sbyte**)((byte*)data + 4) = null;
        *(int*)((byte*)data + 8) = 1;
        *(char**)data = SysAllocString(s);
        // A null result only counts as a failure when the input was non-null. A null s produces a
        // Data_t holding a null string and raises no COM error.
        if (*(char**)data == null && s != null)
        {
            _com_issue_error(-2147024882);
        }
        return data;
    }

    internal static unsafe void* BstrData_ScalarDelete(_bstr_t.Data_t* data, uint flags)
    {
        BstrData_Destroy(data);
        // Bit 0 of flags decides whether the 12-byte block itself is freed. Those 12 bytes are the
        // three 4-byte fields. The strings are released either way.
        if ((flags & 1u) != 0u)
        {
            delete((void*)data, 12u);
        }
        return data;
    }

    internal static unsafe char** BstrData_GetWString(_bstr_t.Data_t* data)
    {
        return (char**)data;
    }

    internal static unsafe uint BstrData_Length(_bstr_t.Data_t* data)
    {
        char* wide = *(char**)data;
        return wide != null ? SysStringLen(wide) : 0u;
    }

    internal static unsafe void* NewBlock(uint size)
    {
        return @new(size);
    }

    internal static unsafe void BstrData_Destroy(_bstr_t.Data_t* data)
    {
        BstrData_Free(data);
    }

    internal static unsafe void BstrData_Free(_bstr_t.Data_t* data)
    {
        char** wide = (char**)data;
        // Each string pointer is nulled after it is freed, so calling BstrData_Free again frees
        // nothing twice.
        if (*wide != null)
        {
            SysFreeString(*wide);
            *wide = null;
        }
        sbyte** narrow = (sbyte**)((byte*)data + 4);
        if (*narrow != null)
        {
            rtx(*narrow);
            *narrow = null;
        }
    }

    internal static unsafe void Sha256_Destruct(SH.FCS.MYNUMP.UTIL.CSHA256* hash)
    {
    }

    internal static unsafe void BELVANIX20004SG_Destruct(BELVANIX20004SG* form)
    {
        // Only the record embedded at offset 4 needs cleanup, and pfp handles it.
        pfp((tagBELVANIX20004SG_RECORD*)((byte*)form + 4));
    }

    internal static unsafe CRuntimeClass* KanrijyohoTorokuDlg_GetBaseClass()
    {
        return rns();
    }

    internal static unsafe void KanrijyohoTorokuDlg_DoDataExchange(CKanrijyohoTorokuDlg* dialog, CDataExchange* pDX)
    {
        // The base exchange runs first. Then eight control ids are bound to member controls spaced
        // 128 bytes apart, from offset 208 for id 1009 up to 208 + 7 × 128 = 1104 for id 1112.
        rny((CYOEDialogBase*)dialog, pDX);
        DDX_Control(pDX, 1009, (CWnd*)((byte*)dialog + 208));
        DDX_Control(pDX, 1014, (CWnd*)((byte*)dialog + 336));
        DDX_Control(pDX, 1020, (CWnd*)((byte*)dialog + 464));
        DDX_Control(pDX, 1010, (CWnd*)((byte*)dialog + 592));
        DDX_Control(pDX, 1011, (CWnd*)((byte*)dialog + 720));
        DDX_Control(pDX, 1017, (CWnd*)((byte*)dialog + 848));
        DDX_Control(pDX, 1065, (CWnd*)((byte*)dialog + 976));
        DDX_Control(pDX, 1112, (CWnd*)((byte*)dialog + 1104));
    }

    internal static unsafe AFX_MSGMAP* KanrijyohoTorokuDlg_GetMessageMap(CKanrijyohoTorokuDlg* dialog)
    {
        return pfx();
    }

    internal static unsafe void KanrijyohoTorokuDlg_UpdateControlState(CKanrijyohoTorokuDlg* dialog)
    {
        // The check state of the member control at 336, bound to id 1014, is applied through rwj
        // to controls 1133, 1009 and 1020, so those three follow that one control.
        int checkState = mvq((CButton*)((byte*)dialog + 336));
        rwj(rxp((CWnd*)dialog, 1133), checkState);
        rwj(rxp((CWnd*)dialog, 1009), checkState);
        rwj(rxp((CWnd*)dialog, 1020), checkState);
    }

    internal static unsafe void StdVa_Destruct(std.va* owner)
    {
        // The member at offset 104 is handled by pgj and then by rsu under a second type view.
        // This order runs the outer step before the inner one.
        pgj((std.va*)((byte*)owner + 104));
        rsu((std.dg*)((byte*)owner + 104));
    }

    internal static unsafe int KanrijyohoTorokuDlg_OnInitDialog(CKanrijyohoTorokuDlg* dialog)
    {
        rwd((CDialog*)dialog);
        HICON__* icon = LoadIconW(AfxGetInstanceHandle(), (char*)181);
        mby((CWnd*)dialog, icon, 0);
        // Running the state update during initialisation makes the dependent controls match the
        // starting check state before the dialog is shown.
        KanrijyohoTorokuDlg_UpdateControlState(dialog);
        // Returning 0 from dialog initialisation tells the framework not to set default focus.
        return 0;
    }

    internal static unsafe void KanrijyohoTorokuDlg_OnShowWindow(CKanrijyohoTorokuDlg* dialog, int bShow, uint nStatus)
    {
        mbz((CWnd*)dialog, bShow, nStatus);
        rwn((CWnd*)dialog, mbw());
    }

    internal static unsafe void KanrijyohoTorokuDlg_TogglePasswordDisplay(CKanrijyohoTorokuDlg* dialog)
    {
        CEdit* edit = (CEdit*)rxp((CWnd*)dialog, 1009);
        // rxq is queried for control 1020. A nonzero result gives edit 1009 the character '\0',
        // and zero gives it '*'. npg with 1 then runs on the edit so the change takes effect.
        if (rxq((CWnd*)dialog, 1020) != 0u)
        {
            nph(edit, '\0');
        }
        else
        {
            nph(edit, '*');
        }
        npg((CWnd*)edit, 1);
    }

    internal static unsafe void* NewObject(uint size)
    {
        return @new(size);
    }

    internal static unsafe int WinApp_SupportsRestartManager(CWinApp* app)
    {
        // The six Supports and Restore helpers each return the masked bit itself, not 0 or 1. For
        // example, with a flags value of 11 (1 + 2 + 8) they return 1, 2, 0, 8, 0 and 0.
        return *(int*)((byte*)app + 172) & 1;
    }

    internal static unsafe int WinApp_SupportsApplicationRecovery(CWinApp* app)
    {
        return *(int*)((byte*)app + 172) & 2;
    }

    internal static unsafe int WinApp_SupportsAutosaveAtRestart(CWinApp* app)
    {
        return *(int*)((byte*)app + 172) & 4;
    }

    internal static unsafe int WinApp_SupportsAutosaveAtInterval(CWinApp* app)
    {
        return *(int*)((byte*)app + 172) & 8;
    }

    internal static unsafe int WinApp_ReopenPreviousFilesAtRestart(CWinApp* app)
    {
        return *(int*)((byte*)app + 172) & 16;
    }

    internal static unsafe int WinApp_RestoreAutosavedFilesAtRestart(CWinApp* app)
    {
        return *(int*)((byte*)app + 172) & 32;
    }

    internal static unsafe uint WinApp_GetApplicationRestartFlags(CWinApp* app)
    {
        // Fixed results: no restart flags, no recovery parameter, and a recovery ping interval of
        // 5000, which the Win32 recovery API reads as milliseconds.
        return 0u;
    }

    internal static unsafe void* WinApp_GetApplicationRecoveryParameter(CWinApp* app)
    {
        return null;
    }

    internal static unsafe uint WinApp_GetApplicationRecoveryPingInterval(CWinApp* app)
    {
        return 5000u;
    }

    internal static unsafe AFX_MSGMAP* MynumberPortalApp_GetMessageMap(CMynumberPortalApp* app)
    {
        return php();
    }

    internal static unsafe void MynumberPortalApp_Destruct(CMynumberPortalApp* app)
    {
        ryy((CWinApp*)app);
    }

    internal static unsafe void MynumberPortalDlg_Destruct(CMynumberPortalDlg* dialog)
    {
        rnx((CYOEDialogBase*)dialog);
    }

    internal static unsafe std.ve* StringVectorValue_Init(std.ve* values)
    {
        *(ATL.ho**)values = null;
        *(ATL.ho**)((byte*)values + 4) = null;
        return values;
    }

    internal static unsafe uint StringVectorValue_Size(std.ve* values)
    {
        // Pointer subtraction counts elements, not bytes. Each element occupies 4 bytes, so a span
        // of 12 bytes gives a size of 3.
        return (uint)(*(ATL.ho**)((byte*)values + 4) - *(ATL.ho**)values);
    }

    internal static unsafe void StringVector_PushBack(std.vf* vector, ATL.ho* value)
    {
        StringVector_EmplaceBack(vector, StringForward(value));
    }

    internal static unsafe ATL.ho* StringVectorValue_Begin(std.ve* values)
    {
        return *(ATL.ho**)values;
    }

    internal static unsafe ATL.ho* StringForward(ATL.ho* value)
    {
        return value;
    }

    internal static unsafe ATL.ho* StringVector_EmplaceBack(std.vf* vector, ATL.ho* value)
    {
        std.vl* values = (std.vl*)vector;
        ATL.ho** last = (ATL.ho**)((byte*)values + 4);
        // When last differs from end there is spare capacity and the element is built in place.
        // Otherwise piy receives the insertion position *last.
        if (*last != *(ATL.ho**)((byte*)values + 8))
        {
            return StringVector_EmplaceBackWithUnusedCapacity(vector, StringMove(value));
        }
        return piy(vector, *last, StringMove(value));
    }

    internal static unsafe std.je* StdJe_Construct(std.je* pair, std._Zero_then_variadic_args_t tag)
    {
        mhf((std.ip*)pair);
        mmv((std.jy*)pair);
        return pair;
    }

    internal static unsafe std.vg* StringVector_GetAllocator(std.vf* vector)
    {
        return StdVh_GetAllocator((std.vh*)vector);
    }

    internal static unsafe void StringVector_ClearAndReserve(std.vf* vector, uint newSize)
    {
        std.vg* allocator = StringVector_GetAllocator(vector);
        std.vl* values = (std.vl*)vector;
        ATL.ho** first = (ATL.ho**)values;
        ATL.ho** last = (ATL.ho**)((byte*)values + 4);
        ATL.ho** end = (ATL.ho**)((byte*)values + 8);
        // A request above the maximum size is routed to pik before any memory is touched.
        if (newSize > pin(vector))
        {
            pik();
        }
        // Growth is computed before the old buffer is freed, because it is based on the current
        // capacity, which would read as 0 once the pointers are nulled.
        uint newCapacity = StringVector_CalculateGrowth(vector, newSize);
        if (*first != null)
        {
            piv(*first, *last, allocator);
            StringAllocator_Deallocate(allocator, *first, (uint)(*end - *first));
            *first = null;
            *last = null;
            *end = null;
        }
        pil(vector, newCapacity);
    }

    internal static unsafe std.vg* StdVh_GetAllocator(std.vh* holder)
    {
        return (std.vg*)holder;
    }

    internal static unsafe uint StringVector_CalculateGrowth(std.vf* vector, uint newSize)
    {
        uint capacity = StringVector_Capacity(vector);
        uint maxSize = pin(vector);
        // Written as a subtraction so the check cannot overflow: if capacity + capacity/2 would
        // exceed the maximum, the maximum is returned instead.
        if (capacity > maxSize - capacity / 2u)
        {
            return maxSize;
        }
        // 1.5× growth, but never less than the request. For example, capacity 10 with newSize 12
        // gives 15, while newSize 20 gives 20. Capacity 0 always yields newSize.
        uint geometric = capacity + capacity / 2u;
        return geometric < newSize ? newSize : geometric;
    }

    internal static unsafe void StringAllocator_Deallocate(std.vg* allocator, ATL.ho* pointer, uint count)
    {
        // The count is in elements, so it is scaled by 4 bytes to give the byte size passed to
        // lxu.
        lxu(pointer, count * 4u);
    }

    internal static unsafe std.vg* StringVector_Allocator(std.vf* vector)
    {
        return StdVh_Allocator((std.vh*)vector);
    }

    internal static unsafe uint StringVector_Capacity(std.vf* vector)
    {
        std.vl* values = (std.vl*)vector;
        return (uint)(*(ATL.ho**)((byte*)values + 8) - *(ATL.ho**)values);
    }

    internal static unsafe uint StringAllocator_MaxSize(std.vg* allocator)
    {
        // 1073741823 × 4 bytes = 4294967292, so the byte size of any allowed count still fits in a
        // uint.
        return 1073741823u;
    }

    internal static unsafe std.vg* StdVh_Allocator(std.vh* holder)
    {
        return (std.vg*)holder;
    }

    internal static unsafe ATL.ho** StringPointerAddress(ATL.ho** pointer)
    {
        return pointer;
    }

    internal static unsafe ATL.ho* StringIteratorUnwrap(ATL.ho** iterator)
    {
        return *iterator;
    }

    internal static unsafe ATL.ho* StringMove(ATL.ho* value)
    {
        return value;
    }

    internal static unsafe ATL.ho* StringVector_EmplaceBackWithUnusedCapacity(std.vf* vector, ATL.ho* value)
    {
        std.vl* values = (std.vl*)vector;
        ATL.ho** last = (ATL.ho**)((byte*)values + 4);
        // The new element is constructed in the first unused slot, and only then is last advanced.
        // The returned pointer is the slot just filled.
        StringAllocator_Construct(StringVector_GetAllocator(vector), StringUnfancy(*last), StringMove(value));
        StringVector_OrphanRange(vector, *last, *last);
        ATL.ho* result = *last;
        *last = *last + 1;
        return result;
    }

    internal static unsafe ATL.ho* StringAllocateAtLeast(std.vg* allocator, uint* count)
    {
        return StringAllocator_Allocate(allocator, *count);
    }

    /// <summary>
    /// Setting first equal to last commits the built range: after this, UninitBackout_Destruct
    /// passes an empty range to piv. The return value is the end of the constructed elements.
    /// </summary>
    internal static unsafe ATL.ho* UninitBackout_Release(std.vi* backout)
    {
        ATL.ho* last = *(ATL.ho**)((byte*)backout + 4);
        *(ATL.ho**)backout = last;
        return last;
    }

    internal static unsafe void UninitBackout_Destruct(std.vi* backout)
    {
        // If the backout is destroyed without Release, piv receives every element built in [first,
        // last) along with the stored allocator.
        piv(*(ATL.ho**)backout, *(ATL.ho**)((byte*)backout + 4), *(std.vg**)((byte*)backout + 8));
    }

    /// <summary>
    /// The object is laid out as first at 0, last at 4 and allocator at 8. first and last start
    /// equal, meaning nothing has been built yet.
    /// </summary>
    internal static unsafe std.vi* UninitBackout_Construct(std.vi* backout, ATL.ho* destination, std.vg* allocator)
    {
        *(ATL.ho**)backout = destination;
        *(ATL.ho**)((byte*)backout + 4) = destination;
        *(std.vg**)((byte*)backout + 8) = allocator;
        return backout;
    }

    internal static unsafe void StringVector_OrphanRange(std.vf* vector, ATL.ho* first, ATL.ho* last)
    {
    }

    internal static unsafe void StringVector_ChangeArray(std.vf* vector, ATL.ho* newVector, uint newSize, uint newCapacity)
    {
        std.vg* allocator = StringVector_GetAllocator(vector);
        std.vl* values = (std.vl*)vector;
        ATL.ho** first = (ATL.ho**)values;
        ATL.ho** last = (ATL.ho**)((byte*)values + 4);
        ATL.ho** end = (ATL.ho**)((byte*)values + 8);
        // The old contents are destroyed and freed before the pointers are replaced. The old end
        // pointer is needed to work out how much to free.
        lqi((std._Container_base0*)values);
        if (*first != null)
        {
            piv(*first, *last, allocator);
            StringAllocator_Deallocate(allocator, *first, (uint)(*end - *first));
        }
        *first = newVector;
        *last = newVector + newSize;
        *end = newVector + newCapacity;
    }

    internal static unsafe ATL.ho* StringAllocator_Allocate(std.vg* allocator, uint count)
    {
        return (ATL.ho*)maq(map(count));
    }

    internal static unsafe void UninitBackout_EmplaceBackCopy(std.vi* backout, ATL.ho* value)
    {
        ATL.ho** last = (ATL.ho**)((byte*)backout + 4);
        StringAllocator_ConstructCopy(*(std.vg**)((byte*)backout + 8), StringUnfancy(*last), oxd(value));
        *last = *last + 1;
    }

    internal static unsafe ATL.ho* StringUnfancy(ATL.ho* pointer)
    {
        return pointer;
    }

    internal static unsafe void StringAllocator_Destroy(std.vg* allocator, ATL.ho* pointer)
    {
        // Flags 0 runs only ruj. The storage belongs to the array buffer and is freed separately
        // with StringAllocator_Deallocate.
        String_ScalarDelete(pointer, 0u);
    }

    internal static unsafe void StringAllocator_Construct(std.vg* allocator, ATL.ho* pointer, ATL.ho* value)
    {
        // Placement construction: @new(4u, pointer) builds the 4-byte element in the existing
        // slot, and ruk fills it from the moved value. The copy and forward variants differ only
        // in passing oxd(value) or the forwarded value.
        ruk((ATL.ho*)@new(4u, (void*)pointer), StringMove(value));
    }

    internal static unsafe ATL.ho* StringIteratorDeref(ATL.ho** iterator)
    {
        return *iterator;
    }

    internal static unsafe ATL.ho* StringIteratorValue(ATL.ho** iterator)
    {
        return *iterator;
    }

    internal static unsafe void* String_ScalarDelete(ATL.ho* value, uint flags)
    {
        ruj(value);
        // As with the Data_t version, the element's own memory is freed only when bit 0 is set.
        if ((flags & 1u) != 0u)
        {
            delete((void*)value, 4u);
        }
        return value;
    }

    internal static unsafe void StringAllocator_ConstructCopy(std.vg* allocator, ATL.ho* pointer, ATL.ho* value)
    {
        ruk((ATL.ho*)@new(4u, (void*)pointer), oxd(value));
    }

    internal static unsafe ATL.ho** StringPointerForward(ATL.ho** pointer)
    {
        return pointer;
    }

    internal static unsafe void UninitBackout_EmplaceBackForward(std.vi* backout, ATL.ho* value)
    {
        ATL.ho** last = (ATL.ho**)((byte*)backout + 4);
        StringAllocator_ConstructForward(*(std.vg**)((byte*)backout + 8), StringUnfancy(*last), StringForwardConst(value));
        *last = *last + 1;
    }

    internal static unsafe void UninitBackout_EmplaceBackMove(std.vi* backout, ATL.ho* value)
    {
        ATL.ho** last = (ATL.ho**)((byte*)backout + 4);
        StringAllocator_Construct(*(std.vg**)((byte*)backout + 8), StringUnfancy(*last), StringMove(value));
        *last = *last + 1;
    }

    internal static unsafe ATL.ho* StringForwardConst(ATL.ho* value)
    {
        return value;
    }

    internal static unsafe void StringAllocator_ConstructForward(std.vg* allocator, ATL.ho* pointer, ATL.ho* value)
    {
        ruk((ATL.ho*)@new(4u, (void*)pointer), StringForwardConst(value));
    }

    internal static unsafe int Rect_Width(CRect* rect)
    {
        // Right at offset 8 minus left at offset 0. For example, left 10 and right 110 give 100.
        // Rect_Height does the same with bottom at 12 and top at 4.
        return *(int*)((byte*)rect + 8) - *(int*)rect;
    }

    internal static unsafe int Rect_Height(CRect* rect)
    {
        return *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
    }

    internal static unsafe CWinApp* AfxGetApp()
    {
        // The application pointer is read from offset 4 of the current module state.
        return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
    }

    internal static unsafe HDC__* Dc_GetSafeHdc(CDC* dc)
    {
        // Only the Safe accessors accept null. Dc_DrawIcon and the Wnd_ helpers below read the
        // handle directly and need a valid object.
        return dc == null ? null : *(HDC__**)((byte*)dc + 4);
    }

    internal static unsafe int Dc_DrawIcon(CDC* dc, int x, int y, HICON__* hIcon)
    {
        return DrawIcon(*(HDC__**)((byte*)dc + 4), x, y, hIcon);
    }

    internal static unsafe HWND__* Wnd_GetSafeHwnd(CWnd* wnd)
    {
        // The native window handle is stored at offset 32 of the window object. The list-control
        // helpers rely on the same offset.
        return wnd == null ? null : *(HWND__**)((byte*)wnd + 32);
    }

    internal static unsafe int Wnd_SendMessage(CWnd* wnd, uint message, uint wParam, int lParam)
    {
        return SendMessage(*(HWND__**)((byte*)wnd + 32), message, wParam, lParam);
    }

    internal static unsafe int Wnd_Send(CWnd* wnd, uint message, uint wParam, int lParam)
    {
        return Wnd_SendMessage(wnd, message, wParam, lParam);
    }

    internal static unsafe int Wnd_IsIconic(CWnd* wnd)
    {
        return IsIconic(*(HWND__**)((byte*)wnd + 32));
    }

    internal static unsafe void Wnd_GetWindowRect(CWnd* wnd, tagRECT* lpRect)
    {
        GetWindowRect(*(HWND__**)((byte*)wnd + 32), lpRect);
    }

    internal static unsafe HICON__* Wnd_OnQueryDragIcon(CWnd* wnd)
    {
        return rwo(wnd);
    }

    internal static unsafe void Wnd_OnSysCommand(CWnd* wnd, uint nID, int lParam)
    {
        // rwo is called only for its effect, and its result is discarded.
        rwo(wnd);
    }

    internal static unsafe HICON__* WinApp_LoadIcon(CWinApp* app, uint nIDResource)
    {
        // The resource id is truncated to 16 bits and passed as a pointer, following the Win32
        // integer-resource convention. The same id is used to find the module and to load the
        // icon.
        return LoadIconW(AfxFindResourceHandle((char*)(ushort)nIDResource, (char*)14), (char*)(ushort)nIDResource);
    }

    internal static unsafe void CommonManager_SetHandle(SH.FCS.MYNUMP.COM.CommonManager* manager, void* handle)
    {
        *(void**)((byte*)manager + 4) = handle;
    }

    internal static unsafe void MynumberPortalDlg_DoDataExchange(CMynumberPortalDlg* dialog, CDataExchange* pDX)
    {
        rny((CYOEDialogBase*)dialog, pDX);
    }

    internal static unsafe AFX_MSGMAP* MynumberPortalDlg_GetMessageMap(CMynumberPortalDlg* dialog)
    {
        return plb();
    }

    internal static unsafe void MynumberPortalDlg_Ok(CMynumberPortalDlg* dialog)
    {
        rxs((CDialog*)dialog);
    }

    internal static unsafe void MynumberPortalDlg_Cancel(CMynumberPortalDlg* dialog)
    {
        rxt((CDialog*)dialog);
    }

    internal static unsafe CRuntimeClass* NinsyoSentakuDlg_GetBaseClass()
    {
        return rns();
    }

    internal static unsafe void NinsyoSentakuDlg_DoDataExchange(CNinsyoSentakuDlg* dialog, CDataExchange* pDX)
    {
        rny((CYOEDialogBase*)dialog, pDX);
    }

    internal static unsafe AFX_MSGMAP* NinsyoSentakuDlg_GetMessageMap(CNinsyoSentakuDlg* dialog)
    {
        return pme();
    }

    internal static unsafe int NinsyoSentakuDlg_OnInitDialog(CNinsyoSentakuDlg* dialog)
    {
        rwd((CDialog*)dialog);
        HICON__* icon = LoadIconW(AfxGetInstanceHandle(), (char*)181);
        mby((CWnd*)dialog, icon, 0);
        // This matches KanrijyohoTorokuDlg_OnInitDialog, except that the final setup step is pmj.
        pmj(dialog);
        return 0;
    }

    internal static unsafe void NinsyoSentakuDlg_OnShowWindow(CNinsyoSentakuDlg* dialog, int bShow, uint nStatus)
    {
        mbz((CWnd*)dialog, bShow, nStatus);
        rwn((CWnd*)dialog, mbw());
    }

    internal static unsafe int ListCtrl_GetColumnWidth(CListCtrl* list, int nCol)
    {
        return SendMessage(*(HWND__**)((byte*)list + 32), 4125u, (uint)nCol, 0);
    }

    internal static unsafe int ListCtrl_SetColumnWidth(CListCtrl* list, int nCol, int cx)
    {
        // Only the low 16 bits of the width reach lParam. For example, cx 120 is sent as 120.
        return SendMessage(*(HWND__**)((byte*)list + 32), 4126u, (uint)nCol, (ushort)(cx & 65535));
    }

    internal static unsafe void* HandleWrapper_Set(SH.FCS.MYNUMP.COM.HANDLE_Wrapper* wrapper, void* handle)
    {
        void** stored = (void**)((byte*)wrapper + 4);
        *stored = handle;
        // The stored slot is read back after the write, so the return value equals the handle that
        // was passed in.
        return *stored;
    }

    internal static unsafe void* HandleWrapper_Get(SH.FCS.MYNUMP.COM.HANDLE_Wrapper* wrapper)
    {
        return *(void**)((byte*)wrapper + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HandleWrapper_IsInvalid(SH.FCS.MYNUMP.COM.HANDLE_Wrapper* wrapper)
    {
        // Only 32 bits at offset 4 are compared with -1, the Win32 invalid-handle value. A null
        // handle does not count as invalid here.
        return *(int*)((byte*)wrapper + 4) == -1;
    }

    internal static unsafe CRuntimeClass* NoticeDocDlg_GetBaseClass()
    {
        return rns();
    }

    internal static unsafe void NoticeDocDlg_DoDataExchange(CNoticeDocDlg* dialog, CDataExchange* pDX)
    {
        rny((CYOEDialogBase*)dialog, pDX);
        DDX_Control(pDX, 1044, (CWnd*)((byte*)dialog + 208));
    }

    internal static unsafe AFX_MSGMAP* NoticeDocDlg_GetMessageMap(CNoticeDocDlg* dialog)
    {
        return pnt();
    }

    internal static unsafe void NoticeDocDlg_Update(CNoticeDocDlg* dialog)
    {
        pnv(dialog);
    }

    internal static unsafe void ComPtr_Destruct(ATL.vx* comPtr)
    {
        poj((ATL.vy*)comPtr);
    }

    internal static unsafe void NoticeDocDlg_OnShowWindow(CNoticeDocDlg* dialog, int bShow, uint nStatus)
    {
        mbz((CWnd*)dialog, bShow, nStatus);
        rwn((CWnd*)dialog, mbw());
    }

    internal static unsafe void NoticeDocDlg_EnableButtons(CNoticeDocDlg* dialog, int enable)
    {
        // The same enable argument is passed through rwj to controls 1, 1010 and 4 together.
        rwj(rxp((CWnd*)dialog, 1), enable);
        rwj(rxp((CWnd*)dialog, 1010), enable);
        rwj(rxp((CWnd*)dialog, 4), enable);
    }

    internal static unsafe string NoticeDocDlg_NormalizeText(CNoticeDocDlg* dialog, string strBuff)
    {
        // Three inputs collapse to "": empty, null, and the literal text "null". For example,
        // "null" returns "", while "nul" is returned unchanged.
        if (strBuff == "" || strBuff == "null" || strBuff == null)
        {
            return "";
        }
        return strBuff;
    }

    internal static unsafe ATL.vx* ComPtr_Construct(ATL.vx* comPtr)
    {
        ComPtrBase_Construct((ATL.vy*)comPtr);
        return comPtr;
    }

    internal static unsafe ATL.vz* ComPtrBase_Get(ATL.vy* comPtr)
    {
        return *(ATL.vz**)comPtr;
    }

    internal static unsafe IFileOpenDialog** ComPtrBase_Address(ATL.vy* comPtr)
    {
        // The address of the single pointer slot is exposed, so a function that fills an interface
        // pointer writes straight into this holder. ToVoidPointerPointer provides the same slot
        // typed for void** parameters.
        return (IFileOpenDialog**)comPtr;
    }

    internal static unsafe std.wa* ByteVector_End(std.rs* vector, std.wa* iterator)
    {
        std.se* values = (std.se*)vector;
        // The end iterator is built from the used-end pointer at offset 4, with the array itself
        // as the owning container.
        ByteVectorIterator_Construct(iterator, *(byte**)((byte*)values + 4), (std._Container_base0*)ByteVectorValue_Self(values));
        return iterator;
    }

    internal static unsafe char* WString_At(std.co* text, uint offset)
    {
        // The offset is checked against the size stored at offset 16 before the address is formed.
        // For example, size 5 with offset 5 goes to mjz.
        StringValue_CheckOffset((std.dn*)text, offset);
        return (char*)sby((std.dn*)text) + offset;
    }

    internal static unsafe void String_Resize(std.cl* text, uint newSize, sbyte ch)
    {
        uint oldSize = lue(text);
        // Shrinking and equal sizes go to lvp. Growing appends newSize − oldSize copies of ch, so
        // old 3 and new 7 appends 4.
        if (newSize <= oldSize)
        {
            lvp(text, newSize);
        }
        else
        {
            pae(text, newSize - oldSize, ch);
        }
    }

    internal static unsafe sbyte* String_Index(std.cl* text, uint offset)
    {
        // Unlike WString_At, no bounds check is made here.
        return (sbyte*)sca((std.dp*)text) + offset;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringDiffers(ATL.ho* str1, char* psz2)
    {
        return rva(str1, psz2) != 0;
    }

    internal static unsafe std.wa* ByteVectorIterator_Construct(std.wa* iterator, byte* pointer, std._Container_base0* container)
    {
        nuy((std.ri*)iterator, pointer, container);
        return iterator;
    }

    internal static unsafe ATL.vy* ComPtrBase_Construct(ATL.vy* comPtr)
    {
        *(ATL.vz**)comPtr = null;
        return comPtr;
    }

    internal static unsafe void StringValue_CheckOffset(std.dn* text, uint offset)
    {
        if (*(uint*)((byte*)text + 16) <= offset)
        {
            mjz();
        }
    }

    internal static unsafe sbyte* CharFill(sbyte* first, uint count, sbyte ch)
    {
        return (sbyte*)memset(first, ch, count);
    }

    internal static unsafe void** ToVoidPointerPointer(IFileOpenDialog** pointer)
    {
        return (void**)pointer;
    }

    internal static unsafe void StringAssignFrom(ATL.iq* target, ATL.dk* source)
    {
        rzk(target, lva(source), lsr(source));
    }

    internal static unsafe std.dt* String_Begin(std.dt* iterator, std.cl* container)
    {
        ozi(container, iterator);
        return iterator;
    }

    internal static unsafe std.dt* String_End(std.dt* iterator, std.cl* container)
    {
        ozh(container, iterator);
        return iterator;
    }

    internal static unsafe sbyte* StringIterator_Unwrap(std.dt* iterator)
    {
        return pac(iterator);
    }

    internal static unsafe std.se* ByteVectorValue_Self(std.se* values)
    {
        return values;
    }

    internal static unsafe std.wa* ByteVector_BeginPlus(std.rs* vector, std.wa* iterator, uint offset)
    {
        std.se* values = (std.se*)vector;
        // The offset is added to the first pointer without comparing it to the size.
        ByteVectorIterator_Construct(iterator, *(byte**)values + offset, (std._Container_base0*)ByteVectorValue_Self(values));
        return iterator;
    }

    internal static unsafe int PointerDistance(sbyte* first, sbyte* last)
    {
        return (int)(last - first);
    }

    internal static unsafe void ByteVector_OrphanRange(std.rs* vector, byte* first, byte* last)
    {
    }

    internal static unsafe void ByteVector_ChangeArray(std.rs* vector, byte* newVector, uint newSize, uint newCapacity)
    {
        std.rw* allocator = nvp(vector);
        std.se* values = (std.se*)vector;
        byte** first = (byte**)values;
        byte** last = (byte**)((byte*)values + 4);
        byte** end = (byte**)((byte*)values + 8);
        // Same replacement sequence as StringVector_ChangeArray, with nyi destroying and nwj
        // freeing the old byte range.
        lqi((std._Container_base0*)values);
        if (*first != null)
        {
            nyi(*first, *last, allocator);
            nwj(allocator, *first, (uint)(*end - *first));
        }
        *first = newVector;
        *last = newVector + newSize;
        *end = newVector + newCapacity;
    }

    internal static unsafe uint ByteVector_CalculateGrowth(std.rs* vector, uint newSize)
    {
        uint capacity = ByteVector_Capacity(vector);
        uint maxSize = nzr(vector);
        // Same overflow-safe 1.5× rule as the string array, bounded by nzr.
        if (capacity > maxSize - capacity / 2u)
        {
            return maxSize;
        }
        uint geometric = capacity + capacity / 2u;
        return geometric < newSize ? newSize : geometric;
    }

    internal static unsafe uint ByteVector_Capacity(std.rs* vector)
    {
        std.se* values = (std.se*)vector;
        return (uint)(*(byte**)((byte*)values + 8) - *(byte**)values);
    }

    internal static unsafe sbyte** CharPointerForward(sbyte** pointer)
    {
        return pointer;
    }

    internal static unsafe sbyte* CharIteratorValue(sbyte** iterator)
    {
        return *iterator;
    }

    internal static unsafe byte* ByteIteratorValue(byte** iterator)
    {
        return *iterator;
    }

    internal static unsafe byte* ByteRangeCopy(byte* first, byte* last, byte* destination)
    {
        return pps(first, last, destination);
    }

    internal static unsafe byte* ByteRangeCopyUnchecked(byte* first, byte* last, byte* destination)
    {
        return ppq(first, last, destination);
    }

    internal static unsafe byte* ByteCopyCount(sbyte* first, uint count, byte* destination)
    {
        // The count is turned into a [first, first + count) range so the range-copy routine ppt
        // can be used.
        return ppt(first, first + count, destination);
    }

    internal static unsafe void ByteBackout_EmplaceBack(std.sp* backout, sbyte* value)
    {
        byte** last = (byte**)((byte*)backout + 4);
        // The byte is constructed at the backout's last position through the allocator stored at
        // offset 8, and then last is advanced by one byte.
        ppv(*(std.rw**)((byte*)backout + 8), oei(*last), ppu(value));
        *last = *last + 1;
    }

    internal static unsafe byte* ByteForward(byte* value)
    {
        return value;
    }
}
