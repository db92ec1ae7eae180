// Stand-in for ATL: CString (ATL.ho, its bases iq and dk; 4 bytes, a pointer to null-terminated
// wide characters preceded by their length) and the CComPtr types (vx, vy; vz the held interface).
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct iq { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vy { }
    internal struct vz { }
}

internal partial class Module1
{
    private static unsafe char* emptyText;

    // Copy constructor.
    internal static unsafe void ruk(ATL.ho* str, ATL.ho* source)
    {
        *(char**)str = null;
        rzk((ATL.iq*)str, lva((ATL.dk*)source), lsr((ATL.dk*)source));
    }

    // Destructor.
    internal static unsafe void ruj(ATL.ho* str)
    {
        char* text = *(char**)str;
        if (text != null)
        {
            delete((int*)text - 1, 0u);
            *(char**)str = null;
        }
    }

    internal static unsafe ATL.ho* oxd(ATL.ho* str)
    {
        return str;
    }

    // Compare: ordinal, below 0, 0 or above 0.
    internal static unsafe int rva(ATL.ho* str, char* psz)
    {
        return string.CompareOrdinal(new string(lva((ATL.dk*)str)), new string(psz));
    }

    // SetString: the first length characters of psz.
    internal static unsafe void rzk(ATL.iq* str, char* psz, int length)
    {
        int* block = (int*)@new((uint)(4 + length * 2 + 2));
        *block = length;
        memcpy(block + 1, psz, (uint)length * 2u);
        ruj((ATL.ho*)str);
        *(char**)str = (char*)(block + 1);
    }

    // GetString: an empty string has no block and reads as "".
    internal static unsafe char* lva(ATL.dk* str)
    {
        char* text = *(char**)str;
        return text != null ? text : emptyText != null ? emptyText : emptyText = (char*)@new(2u);
    }

    internal static unsafe int lsr(ATL.dk* str)
    {
        char* text = *(char**)str;
        return text != null ? ((int*)text)[-1] : 0;
    }
}
