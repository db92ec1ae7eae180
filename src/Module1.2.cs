/*
 * Low-level helpers that work directly on memory layouts. The main one is a growable array of
 * 168-byte TagShinseiDataListDenbun records, reached through three 4-byte-apart pointers: first
 * element (offset 0), end of used elements (offset 4) and end of capacity (offset 8). qik appends
 * at the used end, qit picks a new capacity, qis swaps in a new block, and qjn and the std.yp
 * helpers copy or build ranges of records. The same pointer-triple pattern drives the byte buffers
 * (qng, qpc) and the element-size limits behind node containers of 16-byte std.za entries. A
 * dialog part loads an icon and writes values into XML nodes or attributes, and thin wrappers
 * forward file calls to the wide-character Win32 functions.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Appends one copy of b at the current used end of the array a and returns the address of the
    /// new record. It writes at the end pointer without checking capacity, so the caller must
    /// already have made room for one more 168-byte record.
    /// </summary>
    internal static unsafe TagShinseiDataListDenbun* qik(std.yj* a, TagShinseiDataListDenbun* b)
    {
        TagShinseiDataListDenbun** c;
        TagShinseiDataListDenbun* d, e;
        std.yn* f = (std.yn*)a;
        c = (TagShinseiDataListDenbun**)((nint)f + 4);
        // Constructs the new record in place at the current end pointer, through the placement
        // helper inside qjc, before the end pointer is moved.
        qjc(qgx(a), qih(*c), qij(b));
        qiq(a, *c, *c);
        e = *c;
        *c = (TagShinseiDataListDenbun*)((nint)(*c) + 168);
        d = e;
        return d;
    }

    internal static unsafe ATL.ho* qim(ATL.ho* _Ptr)
    {
        ATL.ho* a = _Ptr;
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun* qin(TagShinseiDataListDenbun* _Ptr)
    {
        TagShinseiDataListDenbun* a = _Ptr;
        return a;
    }

    /// <summary>
    /// Destroys a record and, if asked, frees its storage. It returns the same pointer it was
    /// given.
    /// </summary>
    internal static unsafe void* qio(TagShinseiDataListDenbun* a, uint A_0)
    {
        // qem always runs first, so the record's members are torn down whether or not the storage
        // is released.
        qem(a);
        // Only bit 0 of A_0 is tested: with it set, the 168 bytes are released through delete;
        // with it clear, the memory is left to the caller.
        if ((A_0 & 1) != 0)
        {
            delete(a, unchecked(168));
        }

        void* b = a;
        return b;
    }

    internal static unsafe void qip(std.yi* a, ATL.ho* _It)
    {
        *(ATL.ho**)a = qjg(_It);
    }

    internal static unsafe void qiq(std.yj* a, TagShinseiDataListDenbun* A_0, TagShinseiDataListDenbun* A_1)
    {
    }

    /// <summary>
    /// Replaces the array's storage with _Newvec and sets its size and capacity from the given
    /// counts. For example, with _Newsize 3 and _Newcapacity 5, the end pointer becomes _Newvec+504
    /// and the capacity end becomes _Newvec+840.
    /// </summary>
    internal static unsafe void qis(std.yj* a, TagShinseiDataListDenbun* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        TagShinseiDataListDenbun** b;
        std.yn* c;
        TagShinseiDataListDenbun** d, e;
        std.yl* f = qgx(a);
        c = (std.yn*)a;
        b = (TagShinseiDataListDenbun**)c;
        e = (TagShinseiDataListDenbun**)((nint)c + 4);
        d = (TagShinseiDataListDenbun**)((nint)c + 8);
        lqi((std._Container_base0*)c);
        // The old block is handled only when a first pointer exists. Its used range goes to qhp,
        // then the whole capacity, (capacity end − first) / 168 records, goes to qha. This happens
        // before the pointers are overwritten, which is why the old pointers are read first.
        if (*b != null)
        {
            qhp(*b, *e, f);
            qha(f, *b, (uint)(((nint)(*d) - (nint)(*b)) / 168));
        }

        *b = _Newvec;
        *e = (TagShinseiDataListDenbun*)((nint)_Newvec + (int)_Newsize * 168);
        *d = (TagShinseiDataListDenbun*)((nint)_Newvec + (int)_Newcapacity * 168);
    }

    /// <summary>
    /// Chooses a new capacity for a growth request. The result is 1.5 times the current capacity,
    /// but never less than _Newsize, and it falls back to the limit from qiu when 1.5 times would
    /// pass it.
    /// </summary>
    internal static unsafe uint qit(std.yj* a, uint _Newsize)
    {
        uint b;
        uint c = qiv(a);
        uint d;
        uint e = qiu(a);
        // Overflow guard: this tests c + c/2 > e without computing c + c/2, which could wrap
        // around in uint arithmetic.
        if (c > e - c / 2u)
        {
            b = e;
        }
        else
        {
            // Example: capacity 10 gives d = 15. A request for 12 then yields 15, while a request
            // for 20 yields 20.
            d = c + c / 2u;
            if (d < _Newsize)
            {
                b = _Newsize;
            }
            else
            {
                b = d;
            }
        }

        return b;
    }

    internal static unsafe std.yl* sfc(std.yj* a)
    {
        std.yl* b = sfd((std.ym*)a);
        return b;
    }

    internal static unsafe uint qiv(std.yj* a)
    {
        std.yn* b = (std.yn*)a;
        // Capacity in records: the byte distance from first (offset 0) to the end of capacity
        // (offset 8), divided by the 168-byte record size.
        uint c = (uint)(((nint)(*(TagShinseiDataListDenbun**)((nint)b + 8)) - (nint)(*(TagShinseiDataListDenbun**)b)) / 168);
        return c;
    }

    internal static unsafe uint qiw(std.yl* A_0)
    {
        // The same bound qjw checks. 25565281 × 168 = 4294967208, which still fits in a uint,
        // while one more record would pass uint.MaxValue.
        uint a = unchecked(25565281);
        return a;
    }

    internal static unsafe std.yl* sfd(std.ym* a)
    {
        std.yl* b = (std.yl*)a;
        return b;
    }

    internal static unsafe ATL.ho** qjb(ATL.ho** _Arg)
    {
        ATL.ho** a = _Arg;
        return a;
    }

    internal static unsafe void qjc(std.yl* __unnamed000, TagShinseiDataListDenbun* _Ptr, TagShinseiDataListDenbun* a)
    {
        qel((TagShinseiDataListDenbun*)@new(unchecked(168), _Ptr), qij(a));
    }

    internal static unsafe TagShinseiDataListDenbun* qjd(std.yl* _Al, uint* _Count)
    {
        TagShinseiDataListDenbun* a = qjl(_Al, *_Count);
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun* qjf(TagShinseiDataListDenbun** _It)
    {
        TagShinseiDataListDenbun* a = *_It;
        return a;
    }

    internal static unsafe ATL.ho* qjg(ATL.ho* _Ptr)
    {
        ATL.ho* a = _Ptr;
        return a;
    }

    /// <summary>
    /// Copies a record field by field. It holds seven std.co members at 24-byte steps (offsets 0 to
    /// 144), and each is assigned with sch. It returns the destination a.
    /// </summary>
    internal static unsafe TagShinseiDataListDenbun* qjh(TagShinseiDataListDenbun* a, TagShinseiDataListDenbun* A_0)
    {
        sch((std.co*)a, (std.co*)A_0);
        sch((std.co*)((nint)a + 24), (std.co*)((nint)A_0 + 24));
        sch((std.co*)((nint)a + 48), (std.co*)((nint)A_0 + 48));
        sch((std.co*)((nint)a + 72), (std.co*)((nint)A_0 + 72));
        sch((std.co*)((nint)a + 96), (std.co*)((nint)A_0 + 96));
        sch((std.co*)((nint)a + 120), (std.co*)((nint)A_0 + 120));
        sch((std.co*)((nint)a + 144), (std.co*)((nint)A_0 + 144));
        TagShinseiDataListDenbun* b = a;
        return b;
    }

    /// <summary>
    /// Commits the range tracked by a std.yp. The start (offset 0) is set equal to the current end
    /// (offset 4), and that end is returned. After this, qjj sees an empty range and releases
    /// nothing.
    /// </summary>
    internal static unsafe TagShinseiDataListDenbun* qji(std.yp* a)
    {
        *(TagShinseiDataListDenbun**)a = *(TagShinseiDataListDenbun**)((nint)a + 4);
        TagShinseiDataListDenbun* b = *(TagShinseiDataListDenbun**)((nint)a + 4);
        return b;
    }

    /// <summary>
    /// Hands the records between the start (offset 0) and the current end (offset 4) of a std.yp to
    /// qhp, with the std.yl stored at offset 8.
    /// </summary>
    internal static unsafe void qjj(std.yp* a)
    {
        qhp(*(TagShinseiDataListDenbun**)a, *(TagShinseiDataListDenbun**)((nint)a + 4), *(std.yl**)((nint)a + 8));
    }

    /// <summary>
    /// Starts a std.yp with an empty range at _Dest: the start and the current end both point to
    /// _Dest, and _Al_ is kept at offset 8 for later construction and release.
    /// </summary>
    internal static unsafe std.yp* qjk(std.yp* a, TagShinseiDataListDenbun* _Dest, std.yl* _Al_)
    {
        *(TagShinseiDataListDenbun**)a = _Dest;
        *(TagShinseiDataListDenbun**)((nint)a + 4) = _Dest;
        *(std.yl**)((nint)a + 8) = _Al_;
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun* qjl(std.yl* a, uint _Count)
    {
        TagShinseiDataListDenbun* b = (TagShinseiDataListDenbun*)maq(qjw(_Count));
        return b;
    }

    internal static unsafe TagShinseiDataListDenbun* qjm(TagShinseiDataListDenbun* _Arg)
    {
        TagShinseiDataListDenbun* a = _Arg;
        return a;
    }

    /// <summary>
    /// Copies [_First, _Last) backward so that it ends just before _Dest, moving from the last
    /// record to the first. It returns the new lowest destination address. For two records, _Dest
    /// finishes 336 bytes below its start value, and the destination may overlap the source from
    /// above.
    /// </summary>
    internal static unsafe TagShinseiDataListDenbun* qjn(TagShinseiDataListDenbun* _First, TagShinseiDataListDenbun* _Last, TagShinseiDataListDenbun* _Dest)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (TagShinseiDataListDenbun*)((nint)_Last - 168);
            _Dest = (TagShinseiDataListDenbun*)((nint)_Dest - 168);
            qjh(_Dest, qjm(_Last));
        }

        TagShinseiDataListDenbun* a = _Dest;
        return a;
    }

    /// <summary>
    /// qjq and qjs step a record pointer one 168-byte record back or forward and return the moved
    /// pointer.
    /// </summary>
    internal static unsafe TagShinseiDataListDenbun* qjq(TagShinseiDataListDenbun* _First)
    {
        _First = (TagShinseiDataListDenbun*)((nint)_First - 168);
        TagShinseiDataListDenbun* a = _First;
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun* qjs(TagShinseiDataListDenbun* _First)
    {
        _First = (TagShinseiDataListDenbun*)((nint)_First + 168);
        TagShinseiDataListDenbun* a = _First;
        return a;
    }

    internal static unsafe std.yo* qju(std.yo* a, TagShinseiDataListDenbun** _Val1, TagShinseiDataListDenbun** _Val2)
    {
        *(TagShinseiDataListDenbun**)a = *qkb(_Val1);
        *(TagShinseiDataListDenbun**)((nint)a + 4) = *qkb(_Val2);
        return a;
    }

    internal static unsafe void qjv(std.yp* a, TagShinseiDataListDenbun* b)
    {
        // Builds a copy of b at the std.yp's current end, using its stored std.yl, then moves that
        // end forward one record. If the build does not return, the end is not moved and qjj will
        // not touch the unfinished slot.
        qkc(*(std.yl**)((nint)a + 8), qih(*(TagShinseiDataListDenbun**)((nint)a + 4)), qjx(b));
        *(TagShinseiDataListDenbun**)((nint)a + 4) = (TagShinseiDataListDenbun*)((nint)(*(TagShinseiDataListDenbun**)((nint)a + 4)) + 168);
    }

    internal static uint qjw(uint _Count)
    {
        uint a;
        // Guards the multiply below: counts above 25565281 go to lqf, because anything larger
        // times 168 would wrap past uint.MaxValue.
        if (_Count > 25565281u)
        {
            lqf();
        }

        // Byte size of _Count records. For example, 3 records need 504 bytes.
        a = _Count * unchecked(168);
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun* qjx(TagShinseiDataListDenbun* _Arg)
    {
        TagShinseiDataListDenbun* a = _Arg;
        return a;
    }

    internal static unsafe TagShinseiDataListDenbun** qkb(TagShinseiDataListDenbun** _Arg)
    {
        TagShinseiDataListDenbun** a = _Arg;
        return a;
    }

    internal static unsafe void qkc(std.yl* __unnamed000, TagShinseiDataListDenbun* _Ptr, TagShinseiDataListDenbun* a)
    {
        sfe((TagShinseiDataListDenbun*)@new(unchecked(168), _Ptr), qjx(a));
    }

    /// <summary>
    /// Placement form: no memory is allocated, and the address given in _Where is returned
    /// unchanged for the caller to build into.
    /// </summary>
    internal static unsafe void* @new(uint unnamed, void* _Where, l.__clr_placement_new_t unnamed2 = default)
    {
        void* a = _Where;
        return a;
    }

    /// <summary>
    /// CreateDirectory, DeleteFile and CopyFile forward their arguments to the Win32 wide-character
    /// functions and return the Win32 result, where zero means failure.
    /// </summary>
    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        int a = CreateDirectoryW(lpPathName, lpSecurityAttributes);
        return a;
    }

    internal static unsafe int DeleteFile(char* lpFileName)
    {
        int a = DeleteFileW(lpFileName);
        return a;
    }

    internal static unsafe int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
    {
        int a = CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
        return a;
    }

    /// <summary>
    /// Returns the address of the data embedded 248 bytes into the dialog object, not a copy of it.
    /// </summary>
    internal static unsafe MyNumCardRW._JPKIWrapper_BasicData* qkr(DenshiPassDlg1* a)
    {
        MyNumCardRW._JPKIWrapper_BasicData* b = (MyNumCardRW._JPKIWrapper_BasicData*)((nint)a + 248);
        return b;
    }

    internal static unsafe CRuntimeClass* qlf()
    {
        CRuntimeClass* a = rns();
        return a;
    }

    internal static unsafe void qlk(CShinseidataSoushinDlg* a, CDataExchange* pDX)
    {
        rny((CYOEDialogBase*)a, pDX);
    }

    internal static unsafe AFX_MSGMAP* qll(CShinseidataSoushinDlg* a)
    {
        AFX_MSGMAP* b = qlm();
        return b;
    }

    /// <summary>
    /// Dialog setup. It runs rwd on the dialog, loads an icon from the module's resources, passes
    /// it to mby, then runs qlu and qlv in that order, and returns 1.
    /// </summary>
    internal static unsafe int qln(CShinseidataSoushinDlg* a)
    {
        rwd((CDialog*)a);
        int b;
        // Resource ID 181 is passed as a small integer cast to a pointer, the Win32 way of naming
        // an integer resource instead of a string one.
        HICON__* c = LoadIconW(AfxGetInstanceHandle(), (char*)181);
        mby((CWnd*)a, c, 0);
        qlu(a);
        qlv(a);
        b = 1;
        return b;
    }

    /// <summary>
    /// Passes the show arguments on to mbz first, then calls rwn on the window with the value from
    /// mbw.
    /// </summary>
    internal static unsafe void qlt(CShinseidataSoushinDlg* a, int bShow, uint nStatus)
    {
        mbz((CWnd*)a, bShow, nStatus);
        rwn((CWnd*)a, mbw());
    }

    /// <summary>
    /// Tears down the std.hs member that qoh builds at offset 4 of a 16-byte std.za entry.
    /// </summary>
    internal static unsafe void qmb(std.za* a)
    {
        mhd((std.hs*)((nint)a + 4));
    }

    internal static unsafe void qmc(std.zf* a)
    {
        qmx((std.zg*)a);
    }

    /// <summary>
    /// Writes value as the text of the "Value" child of the node selected by xpath. If xpath
    /// matches no node, nothing happens and no error is raised.
    /// </summary>
    internal static unsafe void qme(CShinseidataSoushinDlg* a, string xpath, std.co* value, SH.FCS.MYNUMP.DOTNET.CXml objXml)
    {
        System.Xml.XmlNode b;
        System.Xml.XmlNode c;
        c = objXml.SelectSingleNode(xpath);
        if (c is not null)
        {
            // The indexer returns the first child element named "Value", or null when there is
            // none.
            b = c["Value"];
            if (b is null)
            {
                // A missing "Value" child is created and appended, so later writes find it.
                b = c.AppendChild(objXml.CreateNode(System.Xml.XmlNodeType.Element, "Value"));
            }

            // When mhi reports true for value, the text is left untouched, even though the "Value"
            // child may just have been created empty.
            if (!mhi(value))
            {
                b.InnerText = nsu(value);
            }
        }
    }

    /// <summary>
    /// Sets the attribute vname on the node selected by xpath to the text from nsu(value).
    /// </summary>
    internal static unsafe void qmf(CShinseidataSoushinDlg* a, string xpath, string vname, std.co* value, SH.FCS.MYNUMP.DOTNET.CXml objXml)
    {
        System.Xml.XmlNode b;
        System.Xml.XmlNode c;
        c = objXml.SelectSingleNode(xpath);
        if (c is not null)
        {
            b = c.Attributes[vname];
            // Only an existing attribute is updated. A missing attribute or node is skipped, and
            // no attribute is created.
            if (b is not null)
            {
                b.Value = nsu(value);
            }
        }
    }

    internal static unsafe void qmp(std.ph* a, char** b, char** c)
    {
        tagReferenceNumber_S01_errors* d = (tagReferenceNumber_S01_errors*)((nint)qoj(a, *(std.pm**)a, orb(b), orb(c)) + 8);
    }

    internal static unsafe void qmq(std.pg* a, char** b, char** c, char** d)
    {
        tagReferenceNumber_S01_unity_input_errors* e = (tagReferenceNumber_S01_unity_input_errors*)((nint)qok(a, *(std.pk**)a, orb(b), orb(c), orb(d)) + 8);
    }

    internal static unsafe void qmr(std.pf* a, char** b, char** c, char** d)
    {
        tagReferenceNumber_S01_unity_attachment_errors* e = (tagReferenceNumber_S01_unity_attachment_errors*)((nint)qol(a, *(std.pi**)a, orb(b), orb(c), orb(d)) + 8);
    }

    internal static unsafe std.yz* qmu(std.yz* a, std.za* _First_arg, std.za* _Last_arg)
    {
        *(std.za**)a = _First_arg;
        *(std.za**)((nint)a + 4) = _Last_arg;
        return a;
    }

    internal static unsafe void qmx(std.zg* a)
    {
        std.zh* b = qnk(a);
        qon(b, qnl(a));
    }

    /// <summary>
    /// Returns the address _Idx bytes past the buffer start. The index is not checked against the
    /// buffer size.
    /// </summary>
    internal static unsafe sbyte* qmy(std.rt* a, uint _Idx)
    {
        sbyte* b = *(sbyte**)a + (int)_Idx;
        return b;
    }

    /// <summary>
    /// Passes a non-null buffer pointer on to rtx through qoo. A null pointer is skipped.
    /// </summary>
    internal static unsafe void qmz(std.rt* a)
    {
        if (*(sbyte**)a != null)
        {
            qoo(qno((std.rx*)a), *(sbyte**)a);
        }
    }

    internal static unsafe byte* qnc(std.rq* a)
    {
        byte* b = *(byte**)a;
        return b;
    }

    internal static unsafe std.wa* nuk(std.rs* a, std.wa* b)
    {
        std.se* c = (std.se*)a;
        pon(b, *(byte**)c, (std._Container_base0*)pox(c));
        std.wa* d = b;
        return d;
    }

    /// <summary>
    /// Empties a byte buffer by setting its end (offset 4) back to its start (offset 0), after
    /// giving the removed bytes to nyi.
    /// </summary>
    internal static unsafe void qng(std.rs* a)
    {
        byte** b, c;
        std.se* d = (std.se*)a;
        c = (byte**)d;
        b = (byte**)((nint)d + 4);
        // When start and end are already equal the buffer is empty, and neither lqi nor nyi runs.
        if (*c == *b)
        {
        }
        else
        {
            lqi((std._Container_base0*)d);
            nyi(*c, *b, nvp(a));
            *b = *c;
        }
    }

    /// <summary>
    /// Search that passes the buffer from lub, the length stored at offset 16, the start offset and
    /// _Ptr with its length from mjj to qpd, and returns qpd's result.
    /// </summary>
    internal static unsafe uint qni(std.co* a, char* _Ptr, uint _Off)
    {
        uint b = qpd(lub((std.dn*)a), *(uint*)((nint)a + 16), _Off, _Ptr, mjj(_Ptr));
        return b;
    }

    /// <summary>
    /// Assignment that copies the data and length (offset 16) of _Right into a and returns a.
    /// </summary>
    internal static unsafe std.cl* qnj(std.cl* a, std.cl* _Right)
    {
        std.cl* b;
        // Self-assignment check: if both pointers are the same object, nothing is copied.
        if ((nint)a == (nint)qpf(_Right))
        {
            b = a;
        }
        else
        {
            std.ds* c;
            std.ds* d = sbz(a);
            c = luc(_Right);
            qpg(d, c);
            ozl(a, lul((std.dp*)_Right), *(uint*)((nint)_Right + 16));
            b = a;
        }

        return b;
    }

    internal static unsafe std.zh* qnk(std.zg* a)
    {
        std.zh* b = qph((std.zh*)a);
        return b;
    }

    internal static unsafe std.zi* qnl(std.zg* a)
    {
        std.zi* b = qns((std.zk*)a);
        return b;
    }

    internal static unsafe std.ry* qno(std.rx* a)
    {
        std.ry* b = (std.ry*)a;
        return b;
    }

    internal static unsafe std.px* sdh(std.pf* a)
    {
        std.px* b = sdm((std.qc*)a);
        return b;
    }

    internal static unsafe std.oh* nch(std.pf* a, std.oh* b)
    {
        ndq(b, *(std.pi**)a, (System.UInt32*)0);
        std.oh* c = b;
        return c;
    }

    internal static unsafe std.py* sdi(std.pg* a)
    {
        std.py* b = sdn((std.qd*)a);
        return b;
    }

    internal static unsafe std.oi* ncm(std.pg* a, std.oi* b)
    {
        ndu(b, *(std.pk**)a, (System.UInt32*)0);
        std.oi* c = b;
        return c;
    }

    internal static unsafe std.pz* sdj(std.ph* a)
    {
        std.pz* b = sdo((std.qe*)a);
        return b;
    }

    internal static unsafe std.oj* ncr(std.ph* a, std.oj* b)
    {
        ndy(b, *(std.pm**)a, (System.UInt32*)0);
        std.oj* c = b;
        return c;
    }

    internal static unsafe std.za* qnq(std.yz* a)
    {
        std.za* b = *(std.za**)((nint)a + 4);
        return b;
    }

    internal static unsafe std.za* qnr(std.yz* a)
    {
        std.za* b = *(std.za**)a;
        return b;
    }

    internal static unsafe std.zi* qns(std.zk* a)
    {
        std.zi* b = (std.zi*)a;
        return b;
    }

    internal static unsafe std.px* sdm(std.qc* a)
    {
        std.px* b = (std.px*)a;
        return b;
    }

    internal static unsafe std.py* sdn(std.qd* a)
    {
        std.py* b = (std.py*)a;
        return b;
    }

    internal static unsafe std.pz* sdo(std.qe* a)
    {
        std.pz* b = (std.pz*)a;
        return b;
    }

    /// <summary>
    /// Inequality: the negation of qnw for the same two arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qnv(std.ru* a, std.ru* _Right)
    {
        int c;
        if (!qnw(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }

        bool b = c != 0;
        return b;
    }

    /// <summary>
    /// Two values count as equal when their first 4-byte integers match. Nothing past offset 0 is
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qnw(std.ru* a, std.ru* _Right)
    {
        int c;
        if (*(int*)a == *(int*)_Right)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }

        bool b = c != 0;
        return b;
    }

    internal static unsafe std.zl* qny(std.zl* a, std.rz* A_0, std.sa* A_1)
    {
        nuz((std.ru*)a, A_0, A_1);
        return a;
    }

    /// <summary>
    /// Assignment guarded against self-assignment. It moves the contents of _Right into a with qre,
    /// then calls nvn on both objects, _Right's result going through qrf. It returns a.
    /// </summary>
    internal static unsafe std.rq* qod(std.rq* a, std.rq* _Right)
    {
        if ((nint)a != (nint)qrd(_Right))
        {
            qre(a, nzh(_Right));
            qrf(nvn((std.sc*)_Right));
            nvn((std.sc*)a);
        }

        std.rq* b = a;
        return b;
    }

    internal static unsafe byte* qof(std.wa* _It)
    {
        byte* a = qqd(_It);
        return a;
    }

    /// <summary>
    /// Byte distance from *_First to *_Last as an int. It is negative if _Last points before
    /// _First.
    /// </summary>
    internal static unsafe int qog(byte** _First, byte** _Last)
    {
        int a = (int)(*_Last - *_First);
        return a;
    }

    /// <summary>
    /// Builds a 16-byte std.za entry: the tetsudukiType key is stored at offset 0, and a std.hs
    /// built from _Val2 by mhe goes at offset 4.
    /// </summary>
    internal static unsafe std.za* qoh(std.za* a, CShinseidataSoushinDlg.tetsudukiType* _Val1, std.hs* _Val2)
    {
        *(CShinseidataSoushinDlg.tetsudukiType*)a = *_Val1;
        mhe((std.hs*)((nint)a + 4), _Val2);
        return a;
    }

    internal static unsafe void qoo(std.ry* a, sbyte* _Ptr)
    {
        rtx(_Ptr);
    }

    internal static unsafe std.pf* qoq(std.pf* _Val)
    {
        std.pf* a = _Val;
        return a;
    }

    internal static unsafe void qor(std.px* _Left, std.px* _Right)
    {
    }

    internal static unsafe std.oh* qot(std.oh* _It)
    {
        std.oh* a = _It;
        return a;
    }

    internal static unsafe std.pg* qou(std.pg* _Val)
    {
        std.pg* a = _Val;
        return a;
    }

    internal static unsafe void qov(std.py* _Left, std.py* _Right)
    {
    }

    internal static unsafe std.oi* qox(std.oi* _It)
    {
        std.oi* a = _It;
        return a;
    }

    internal static unsafe std.ph* qoy(std.ph* _Val)
    {
        std.ph* a = _Val;
        return a;
    }

    internal static unsafe void qoz(std.pz* _Left, std.pz* _Right)
    {
    }

    internal static unsafe std.oj* qpb(std.oj* _It)
    {
        std.oj* a = _It;
        return a;
    }

    /// <summary>
    /// Resizes a byte buffer to _Newsize. The start is at offset 0, the end at 4 and the capacity
    /// end at 8.
    /// </summary>
    internal static unsafe void qpc(std.rs* a, uint _Newsize, std._Value_init_tag* _Val)
    {
        byte** b;
        byte* c;
        uint d;
        byte** e;
        std.se* f;
        byte* h;
        std.rw* m = nvp(a);
        f = (std.se*)a;
        e = (byte**)f;
        b = (byte**)((nint)f + 4);
        // Current size in bytes. When it equals _Newsize, neither branch runs and the buffer is
        // unchanged.
        d = (uint)(*b - *e);
        if (_Newsize < d)
        {
            // Shrink: for a size of 10 and a _Newsize of 4, c is start+4 and bytes 4 to 9 go to
            // ppc and nyi before the end pointer is set to c.
            c = *e + (int)_Newsize;
            ppc(a, c, *b);
            nyi(c, *b, m);
            *b = c;
        }
        else if (_Newsize > d)
        {
            // Capacity in bytes. A grow that does not fit is handed to qse, which handles the
            // larger block.
            uint p = (uint)(*(byte**)((nint)f + 8) - *e);
            if (_Newsize > p)
            {
                qse(a, _Newsize, _Val);
            }
            else
            {
                // Grow within capacity: oas fills the extra _Newsize − d bytes after the old end
                // and returns the new end.
                h = *b;
                *b = oas(h, _Newsize - d, m);
                ppc(a, h, h);
            }
        }
    }

    internal static unsafe std.cl* qpf(std.cl* _Val)
    {
        std.cl* a = _Val;
        return a;
    }

    internal static unsafe void qpg(std.ds* _Left, std.ds* _Right)
    {
    }

    internal static unsafe std.zh* qph(std.zh* _Val)
    {
        std.zh* a = _Val;
        return a;
    }

    /// <summary>
    /// Adds each 16-byte std.za entry in [_First, _Last) through qsg, in order. The node pointer
    /// read from qnk(a) is fetched once and reused for every entry.
    /// </summary>
    internal static unsafe void qpi(std.zg* a, std.za* _First, std.za* _Last)
    {
        std.zo* b = *(std.zo**)qnk(a);
        while ((nint)_First != (nint)_Last)
        {
            qsg(a, b, _First);
            _First = (std.za*)((nint)_First + 16);
        }
    }

    internal static unsafe std.zn* qpj(std.zn* a, std._One_then_variadic_args_t unnamed, std.zj* _Val1, std._Zero_then_variadic_args_t* b)
    {
        qsh(_Val1);
        qqy((std.zk*)a, *mph(b));
        return a;
    }

    internal static unsafe std.ru* qpl(std.ru* _It)
    {
        std.ru* a = _It;
        return a;
    }

    internal static unsafe std.sk* qpo(std.sk* a, std.rz* A_0, std.sa* A_1)
    {
        qpp((std.sl*)a, A_0, A_1);
        return a;
    }

    internal static unsafe std.sl* qpp(std.sl* a, std.rz* A_0, std.sa* A_1)
    {
        nuz((std.ru*)a, A_0, A_1);
        return a;
    }

    /// <summary>
    /// Looks up a character in a 256-entry byte table at a. Characters at 256 or above are never
    /// found and are not used as an index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qpq(std.sj* a, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        int b;
        // The range test comes first, so a wide character can never index past the 256-byte table.
        if (_Ch < 256u && *(byte*)((nint)a + _Ch) != 0)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }

        bool c = b != 0;
        return c;
    }

    /// <summary>
    /// Marks every character of [_First, _Last) in the 256-byte table. It returns false at the
    /// first character at 256 or above; marks already set for earlier characters stay set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qpr(std.sj* a, char* _First, char* _Last)
    {
        bool b;
        while ((nint)_First != (nint)_Last)
        {
            char c = *_First;
            if (c >= 256u)
            {
                b = false;
                return b;
            }

            *(sbyte*)((nint)a + (byte)c) = 1;
            _First = (char*)((nint)_First + 2);
        }

        b = true;
        return b;
    }

    /// <summary>
    /// Compares the count from qqo with the integer at offset 4 of the object qnk returns, and
    /// calls mcx when they are equal.
    /// </summary>
    internal static unsafe void qqb(std.zg* a)
    {
        if ((int)qqo(a) == *(int*)((nint)qnk(a) + 4))
        {
            mcx();
        }
    }

    internal static unsafe std.zo* qqc(std.zi* a, uint _Count)
    {
        std.zo* b = (std.zo*)maq(msp(_Count));
        return b;
    }

    internal static unsafe byte* qqd(std.wa* a)
    {
        byte* b = nxp(*(byte**)a);
        return b;
    }

    internal static unsafe void qqh(std.zu* a)
    {
        qqi((std.zq*)a);
    }

    /// <summary>
    /// Releases the single node stored at offset 4 through the allocator at offset 0, only when
    /// that node pointer is non-null. qqj, qqk and qql do the same for their own element types.
    /// </summary>
    internal static unsafe void qqi(std.zq* a)
    {
        if (*(std.zo**)((nint)a + 4) != null)
        {
            qqu(*(std.zi**)a, *(std.zo**)((nint)a + 4), 1);
        }
    }

    internal static unsafe void qqj(std.qw* a)
    {
        if (*(std.pi**)((nint)a + 4) != null)
        {
            qqv(*(std.px**)a, *(std.pi**)((nint)a + 4), 1);
        }
    }

    internal static unsafe void qqk(std.qv* a)
    {
        if (*(std.pk**)((nint)a + 4) != null)
        {
            qqw(*(std.py**)a, *(std.pk**)((nint)a + 4), 1);
        }
    }

    internal static unsafe void qql(std.qu* a)
    {
        if (*(std.pm**)((nint)a + 4) != null)
        {
            qqx(*(std.pz**)a, *(std.pm**)((nint)a + 4), 1);
        }
    }

    /// <summary>
    /// These limits give the largest count whose byte size still fits in a uint for the matching
    /// release size: 214748364 × 20 = 4294967280 here and in qqq, 268435455 × 16 = 4294967280 in
    /// qqr, and 134217727 × 32 = 4294967264 in qqt.
    /// </summary>
    internal static unsafe uint qqp(std.px* A_0)
    {
        uint a = unchecked((uint)214748364);
        return a;
    }

    internal static unsafe uint qqq(std.py* A_0)
    {
        uint a = unchecked((uint)214748364);
        return a;
    }

    internal static unsafe uint qqr(std.pz* A_0)
    {
        uint a = unchecked(268435455);
        return a;
    }

    internal static unsafe std.ip* qqs(std.ip* a, std.ip* _Al)
    {
        std.ip* b = a;
        return b;
    }

    internal static unsafe std.zi* sfg(std.zg* a)
    {
        std.zi* b = sfh((std.zk*)a);
        return b;
    }

    internal static unsafe uint qqt(std.zi* A_0)
    {
        uint a = unchecked((uint)134217727);
        return a;
    }

    /// <summary>
    /// The release functions pass lxu a byte count of _Count times the element size: 32 here, 20 in
    /// qqv and qqw, and 16 in qqx.
    /// </summary>
    internal static unsafe void qqu(std.zi* a, std.zo* _Ptr, uint _Count)
    {
        lxu(_Ptr, _Count * unchecked(32));
    }

    internal static unsafe void qqv(std.px* a, std.pi* _Ptr, uint _Count)
    {
        lxu(_Ptr, _Count * unchecked(20));
    }

    internal static unsafe void qqw(std.py* a, std.pk* _Ptr, uint _Count)
    {
        lxu(_Ptr, _Count * unchecked(20));
    }

    internal static unsafe void qqx(std.pz* a, std.pm* _Ptr, uint _Count)
    {
        lxu(_Ptr, _Count * unchecked(16));
    }

    internal static unsafe std.zi* sfh(std.zk* a)
    {
        std.zi* b = (std.zi*)a;
        return b;
    }

    /// <summary>
    /// Prepares a by running qtq and then qtm on it, and returns it.
    /// </summary>
    internal static unsafe std.zk* qqy(std.zk* a, std._Zero_then_variadic_args_t unnamed)
    {
        qtq((std.zi*)a);
        qtm((std.zh*)a);
        return a;
    }

    internal static unsafe std.rg* qqz(std.rg* _Arg)
    {
        std.rg* a = _Arg;
        return a;
    }

    internal static unsafe std.rx* qrc(std.rx* a, std._Zero_then_variadic_args_t unnamed, sbyte** b)
    {
        *(sbyte**)a = *lza(b);
        return a;
    }

    internal static unsafe std.rq* qrd(std.rq* _Val)
    {
        std.rq* a = _Val;
        return a;
    }

    internal static unsafe std.sd* qrf(std.sd* _Arg)
    {
        std.sd* a = _Arg;
        return a;
    }

    internal static unsafe void qrg(std.wa* _First, std.wa* _Last)
    {
    }

    internal static unsafe byte* qrh(byte* _First, byte* _Last, byte* _Dest)
    {
        byte* a = ppq(_First, _Last, _Dest);
        return a;
    }

    internal static unsafe std.zd* qri(std.zd* a, std.rz** _Val1, std.rz** _Val2)
    {
        *(std.rz**)a = *ohm(_Val1);
        *(std.rz**)((nint)a + 4) = *ohm(_Val2);
        return a;
    }

    /// <summary>
    /// Returns true only when the flag byte at offset 13 of _Bound is zero and qtn, given _Keyval
    /// and the value stored at offset 16 of the node, returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qrn(std.zg* a, std.zo* _Bound, CShinseidataSoushinDlg.tetsudukiType* _Keyval)
    {
        int b;
        if (*(sbyte*)((nint)_Bound + 13) == 0 && !qtn(qto(a), _Keyval, quf((std.za*)((nint)_Bound + 16))))
        {
            b = 1;
        }
        else
        {
            b = 0;
        }

        bool c = b != 0;
        return c;
    }

    /// <summary>
    /// qro, qrs, qrv and qrx each fill a two-field result: a pointer at offset 0 and a one-byte
    /// bool at offset 4.
    /// </summary>
    internal static unsafe std.zm* qro(std.zm* a, std.zo** _Val1, bool* _Val2)
    {
        *(std.zo**)a = *qug(_Val1);
        *(byte*)((nint)a + 4) = *(byte*)mrr(_Val2);
        return a;
    }

    internal static unsafe CShinseidataSoushinDlg.tetsudukiType* qrp(CShinseidataSoushinDlg.tetsudukiType* _Arg)
    {
        CShinseidataSoushinDlg.tetsudukiType* a = _Arg;
        return a;
    }

    internal static unsafe std.zw* qrq(std.zw* a, CShinseidataSoushinDlg.tetsudukiType* b)
    {
        quh(a, qrp(b));
        std.zw* c = a;
        return c;
    }

    internal static unsafe std.zm* qrs(std.zm* a, std.zo** _Val1, bool* _Val2)
    {
        *(std.zo**)a = *qul(_Val1);
        *(byte*)((nint)a + 4) = *(byte*)mrr(_Val2);
        return a;
    }

    /// <summary>
    /// Runs qsk on the three pointer fields at offsets 0, 4 and 8 of the node, then releases that
    /// one node through qtp.
    /// </summary>
    internal static unsafe void qru(std.zi* _Al, std.zo* _Ptr)
    {
        qsk((std.zo**)_Ptr);
        qsk((std.zo**)((nint)_Ptr + 4));
        qsk((std.zo**)((nint)_Ptr + 8));
        qtp(_Al, _Ptr, 1);
    }

    internal static unsafe std.so* qrv(std.so* a, std.rz** _Val1, bool* _Val2)
    {
        *(std.rz**)a = *oer(_Val1);
        *(byte*)((nint)a + 4) = *(byte*)mrr(_Val2);
        return a;
    }

    internal static unsafe std.so* qrx(std.so* a, std.rz** _Val1, bool* _Val2)
    {
        *(std.rz**)a = *qup(_Val1);
        *(byte*)((nint)a + 4) = *(byte*)mrr(_Val2);
        return a;
    }

    internal static unsafe void qry(std.oh* _First, std.oh* _Last)
    {
    }

    internal static unsafe void qsa(std.oi* _First, std.oi* _Last)
    {
    }

    internal static unsafe void qsc(std.oj* _First, std.oj* _Last)
    {
    }

    /// <summary>
    /// Scans _Haystack from _Start_at and returns the index of the first character for which mna,
    /// searching the _Needle set, returns null.
    /// </summary>
    internal static unsafe uint qsf(char* _Haystack, uint _Hay_size, uint _Start_at, char* _Needle, uint _Needle_size)
    {
        char* a;
        uint b;
        // A start position at or past the end skips the scan entirely. For example, _Start_at 5
        // with _Hay_size 5 returns the not-found value.
        if (_Start_at < _Hay_size)
        {
            char* c = _Haystack + _Hay_size;
            for (a = _Haystack + _Start_at; a < c; a++)
            {
                if (mna(_Needle, _Needle_size, a) == null)
                {
                    b = (uint)(a - _Haystack);
                    return b;
                }
            }
        }

        // Not-found result: uint.MaxValue, also returned when every character in range made mna
        // return non-null.
        b = uint.MaxValue;
        return b;
    }

    internal static unsafe std.zj* qsh(std.zj* _Arg)
    {
        std.zj* a = _Arg;
        return a;
    }

    internal static unsafe void qsi(std.ru* _First, std.ru* _Last)
    {
    }

    internal static unsafe void qsj(std.zo** _Obj, std.zo** a)
    {
        *(std.zo**)@new(4, qvc(_Obj)) = *qug(a);
    }

    internal static unsafe void qsk(std.zo** _Obj)
    {
    }

    internal static unsafe std.za* qsl(std.za* _Val)
    {
        std.za* a = _Val;
        return a;
    }

    internal static unsafe void qsm(std.zi* unnamed, std.za* _Ptr)
    {
        qsx(_Ptr, 0);
    }

    /// <summary>
    /// Exchange: stores *_New_val into *_Val and returns the pointer that was there before.
    /// </summary>
    internal static unsafe std.zo* qsn(std.zo** _Val, void** _New_val)
    {
        std.zo* a, b = *_Val;
        *_Val = (std.zo*)(*_New_val);
        a = b;
        return a;
    }

    internal static unsafe void qso(std.pi** _Obj, std.pi** a)
    {
        *(std.pi**)@new(4, nlt(_Obj)) = *qvd(a);
    }

    internal static unsafe void qsp(std.pk** _Obj, std.pk** a)
    {
        *(std.pk**)@new(4, nlx(_Obj)) = *qve(a);
    }

    internal static unsafe void qsq(std.pm** _Obj, std.pm** a)
    {
        *(std.pm**)@new(4, nmb(_Obj)) = *qvf(a);
    }
}
