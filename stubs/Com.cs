// Stand-in for COM and comutil: BSTR, _bstr_t and a reference-counted IFileOpenDialog.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct _bstr_t
{
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct Data_t { }
}

internal struct IFileOpenDialog { public int RefCount; }

internal partial class Module1
{
    // A BSTR is preceded by its byte length and ends with a null character.
    internal static unsafe char* SysAllocString(char* text)
    {
        return text == null ? null : NewBstr(new ReadOnlySpan<char>(text, new string(text).Length));
    }

    private static unsafe char* NewBstr(ReadOnlySpan<char> text)
    {
        int* block = (int*)@new((uint)(4 + text.Length * 2 + 2));
        *block = text.Length * 2;
        text.CopyTo(new Span<char>(block + 1, text.Length));
        return (char*)(block + 1);
    }

    internal static unsafe uint SysStringLen(char* bstr)
    {
        return bstr == null ? 0u : (uint)((int*)bstr)[-1] / 2u;
    }

    internal static unsafe void SysFreeString(char* bstr)
    {
        if (bstr != null)
        {
            delete((int*)bstr - 1, 0u);
        }
    }

    internal static void _com_issue_error(int hr)
    {
        throw new COMException("_com_issue_error", hr);
    }

    // ConvertStringToBSTR: narrow (ANSI) text to a new BSTR.
    internal static unsafe char* ryb(sbyte* text)
    {
        return text == null ? null : NewBstr(new string(text));
    }

    // _bstr_t::Data_t::Release: the count at +8; the last release deletes the data.
    internal static unsafe void pem(_bstr_t.Data_t* data)
    {
        if (--*(int*)((byte*)data + 8) == 0)
        {
            BstrData_ScalarDelete(data, 1u);
        }
    }

    // ~CComPtrBase: releases the held interface.
    internal static unsafe void poj(ATL.vy* comPtr)
    {
        IFileOpenDialog* held = *(IFileOpenDialog**)comPtr;
        if (held != null)
        {
            held->RefCount--;
        }
    }
}
