// Stand-in for the C runtime: memory, errno, the invalid-parameter report, operator new and delete.
using System.Runtime.InteropServices;

namespace l
{
    internal struct __clr_placement_new_t { }
}

internal partial class Module1
{
    private static unsafe int* errnoSlot;

    // The number of reports _invalid_parameter_noinfo has made.
    internal static int InvalidParameterReports;

    internal static unsafe void* memcpy(void* dst, void* src, uint size)
    {
        Buffer.MemoryCopy(src, dst, size, size);
        return dst;
    }

    internal static unsafe void* memset(void* dst, int value, uint size)
    {
        new Span<byte>(dst, (int)size).Fill((byte)value);
        return dst;
    }

    internal static unsafe int* _errno()
    {
        return errnoSlot != null ? errnoSlot : errnoSlot = (int*)@new(4u);
    }

    internal static void _invalid_parameter_noinfo()
    {
        InvalidParameterReports++;
    }

    // Storage comes back zeroed, which the start relies on when it plays MFC's part.
    internal static unsafe void* @new(uint size)
    {
        return NativeMemory.AllocZeroed(size);
    }

    internal static unsafe void delete(void* block, uint size)
    {
        NativeMemory.Free(block);
    }

    internal static unsafe void rtx(sbyte* block)
    {
        NativeMemory.Free(block);
    }
}
