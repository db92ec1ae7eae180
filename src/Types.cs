// The program's own types, in their x86 sizes (fields are read by byte offset).
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// 236 bytes end right after the 4-byte timer id stored at +232, so that id is the last field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 236)] internal struct CGbusiDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1232)] internal struct CKanrijyohoTorokuDlg { }
[StructLayout(LayoutKind.Sequential, Size = 208)] internal struct CNinsyoSentakuDlg { }
[StructLayout(LayoutKind.Sequential, Size = 336)] internal struct CNoticeDocDlg { }
[StructLayout(LayoutKind.Sequential, Size = 208)] internal struct CMynumberPortalDlg { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CMynumberPortalApp { }

[StructLayout(LayoutKind.Sequential, Size = 208)]
internal struct CShinseidataSoushinDlg
{
    internal enum tetsudukiType { }
}

internal unsafe struct DenshiPassDlg1
{
    /// <summary>
    /// The first 248 bytes hold the dialog object, so in this sequential layout basicData starts at
    /// offset 248.
    /// </summary>
    private fixed byte dialog[248];
    internal MyNumCardRW._JPKIWrapper_BasicData basicData;
}

/// <summary>
/// 168 bytes make seven 24-byte wide strings. This is the bound the copy, move and destroy loops
/// walk, with offsets 0 through 144.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct TagShinseiDataListDenbun { }
/// <summary>
/// Four bytes, and its release step frees nothing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct tagBELVANIX20004SG_RECORD { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BELVANIX20004SG { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagReferenceNumber_S01_errors { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagReferenceNumber_S01_unity_input_errors { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagReferenceNumber_S01_unity_attachment_errors { }

namespace SH.FCS.MYNUMP.COM
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CommonManager { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HANDLE_Wrapper { }
}

namespace SH.FCS.MYNUMP.UTIL
{
    internal struct CSHA256 { }
}

namespace SH.FCS.MYNUMP.DOTNET
{
    /// <summary>
    /// Adds a two-argument CreateNode that passes a null namespace URI to XmlDocument's
    /// three-argument overload.
    /// </summary>
    internal class CXml : XmlDocument
    {
        public XmlNode CreateNode(XmlNodeType type, string name) => CreateNode(type, name, null);
    }
}
