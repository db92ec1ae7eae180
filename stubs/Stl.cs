// Stand-in for the MSVC C++ standard library (x86 layouts): the containers the files work on.
using System.Runtime.InteropServices;

namespace std
{
    internal struct _Container_base0 { }
    internal struct _Value_init_tag { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct _One_then_variadic_args_t { }
    // std::string (cl, val dp) and std::wstring (co, val dn): 16-byte buffer or pointer, size +16, capacity +20.
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct cl { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dp { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct co { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dn { }
    internal struct ds { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dt { }
    // The string stream (va) with its basic_ios (dg) at +104.
    [StructLayout(LayoutKind.Sequential, Size = 72)] internal struct dg { }
    [StructLayout(LayoutKind.Sequential, Size = 176)] internal struct va { }
    // vector<CString>: vf, its pair vh/je, values vl/ve/jy, allocator vg/ip, backout vi.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vf { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vh { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct je { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vl { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ve { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jy { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vi { }
    internal struct vg { }
    internal struct ip { }
    // vector<byte>: rs/rq, values se/sc/sd, allocator rw, iterators wa/ri, backout sp.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct rs { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct rq { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct se { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct sc { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct sd { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct sp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wa { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ri { }
    internal struct rw { }
    // A char array owner (rt, pair rx, deleter ry).
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct rt { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct rx { }
    internal struct ry { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct rg { }
    // The character bitmap of find_first_not_of.
    [StructLayout(LayoutKind.Sequential, Size = 256)] internal struct sj { }
    // vector<TagShinseiDataListDenbun>: yj, values yn, pair ym, allocator yl, backout yp.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct yj { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct yn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ym { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct yp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yo { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct yi { }
    internal struct yl { }
    // The three error lists (ph/pg/pf: head, size), nodes pm/pk/pi, allocators pz/py/px,
    // pairs qe/qd/qc, node holders qu/qv/qw, iterators oj/oi/oh.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ph { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pf { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct pm { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct pk { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct pi { }
    internal struct pz { }
    internal struct py { }
    internal struct px { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qe { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oi { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oh { }
    // map<tetsudukiType, vector>: zf/zg (head +0, size +4), values zh, pair zk/zn, comparator zj,
    // node allocator zi, node zo (value at +16), value za, mapped vector hs, range yz,
    // node holders zq/zu, pairs zm/so/zd, key holder zw, iterators zl/ru/sk/sl, other tree rz/sa.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zn { }
    internal struct zj { }
    internal struct zi { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct zo { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct za { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct so { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct zw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct zl { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ru { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct sk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct sl { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct rz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sa { }
}

namespace std
{
    internal class length_error(string what) : Exception(what) { }
    internal class out_of_range(string what) : Exception(what) { }
    internal class bad_array_new_length() : Exception("bad array new length") { }
}

internal partial class Module1
{
    // memory: allocation and the errors it raises.
    internal static unsafe void* maq(uint bytes)
    {
        return bytes == 0u ? null : @new(bytes);
    }

    internal static unsafe void lxu(void* block, uint bytes)
    {
        delete(block, bytes);
    }

    internal static uint map(uint count)
    {
        if (count > 1073741823u)
        {
            lqf();
        }
        return count * 4u;
    }

    internal static uint msp(uint count)
    {
        if (count > 134217727u)
        {
            lqf();
        }
        return count * 32u;
    }

    internal static void lqf()
    {
        throw new std.bad_array_new_length();
    }

    internal static void pik()
    {
        throw new std.length_error("vector too long");
    }

    internal static void mcx()
    {
        throw new std.length_error("map/set too long");
    }

    internal static void mjz()
    {
        throw new std.out_of_range("invalid string position");
    }

    internal static unsafe void lqi(std._Container_base0* container)
    {
    }

    // vector<CString>.
    internal static unsafe ATL.ho* piy(std.vf* vector, ATL.ho* where, ATL.ho* value)
    {
        std.vg* allocator = StringVector_GetAllocator(vector);
        ATL.ho* first = *(ATL.ho**)vector;
        ATL.ho* last = *(ATL.ho**)((byte*)vector + 4);
        uint oldSize = (uint)(last - first);
        if (oldSize == pin(vector))
        {
            pik();
        }
        uint newCapacity = StringVector_CalculateGrowth(vector, oldSize + 1u);
        ATL.ho* newVector = StringAllocateAtLeast(allocator, &newCapacity);
        ATL.ho* created = newVector + (where - first);
        StringAllocator_Construct(allocator, created, StringMove(value));
        std.vi backout;
        UninitBackout_Construct(&backout, newVector, allocator);
        for (ATL.ho* p = first; p != where; p++)
        {
            UninitBackout_EmplaceBackMove(&backout, p);
        }
        UninitBackout_Release(&backout);
        UninitBackout_Construct(&backout, created + 1, allocator);
        for (ATL.ho* p = where; p != last; p++)
        {
            UninitBackout_EmplaceBackMove(&backout, p);
        }
        UninitBackout_Release(&backout);
        StringVector_ChangeArray(vector, newVector, oldSize + 1u, newCapacity);
        return created;
    }

    internal static unsafe uint pin(std.vf* vector)
    {
        return StringAllocator_MaxSize(StringVector_GetAllocator(vector));
    }

    internal static unsafe void pil(std.vf* vector, uint newCapacity)
    {
        if (newCapacity > pin(vector))
        {
            pik();
        }
        ATL.ho* block = StringAllocator_Allocate(StringVector_GetAllocator(vector), newCapacity);
        *(ATL.ho**)vector = block;
        *(ATL.ho**)((byte*)vector + 4) = block;
        *(ATL.ho**)((byte*)vector + 8) = block + newCapacity;
    }

    internal static unsafe void piv(ATL.ho* first, ATL.ho* last, std.vg* allocator)
    {
        for (; first != last; first++)
        {
            StringAllocator_Destroy(allocator, first);
        }
    }

    internal static unsafe void mhf(std.ip* allocator)
    {
    }

    internal static unsafe void mmv(std.jy* values)
    {
        memset(values, 0, 12u);
    }

    // vector<byte>.
    internal static unsafe void nuy(std.ri* iterator, byte* pointer, std._Container_base0* container)
    {
        *(byte**)iterator = pointer;
    }

    internal static unsafe void pon(std.wa* iterator, byte* pointer, std._Container_base0* container)
    {
        *(byte**)iterator = pointer;
    }

    internal static unsafe std.se* pox(std.se* values)
    {
        return values;
    }

    internal static unsafe std.rw* nvp(std.rs* vector)
    {
        return (std.rw*)vector;
    }

    internal static unsafe void nwj(std.rw* allocator, byte* block, uint count)
    {
        lxu(block, count);
    }

    internal static unsafe void nyi(byte* first, byte* last, std.rw* allocator)
    {
    }

    internal static unsafe uint nzr(std.rs* vector)
    {
        return 2147483647u;
    }

    internal static unsafe byte* pps(byte* first, byte* last, byte* destination)
    {
        memcpy(destination, first, (uint)(last - first));
        return destination + (last - first);
    }

    internal static unsafe byte* ppq(byte* first, byte* last, byte* destination)
    {
        return pps(first, last, destination);
    }

    internal static unsafe byte* ppt(sbyte* first, sbyte* last, byte* destination)
    {
        return pps((byte*)first, (byte*)last, destination);
    }

    internal static unsafe sbyte* ppu(sbyte* value)
    {
        return value;
    }

    internal static unsafe byte* oei(byte* pointer)
    {
        return pointer;
    }

    internal static unsafe byte* nxp(byte* pointer)
    {
        return pointer;
    }

    internal static unsafe void ppv(std.rw* allocator, byte* pointer, sbyte* value)
    {
        *pointer = (byte)*value;
    }

    internal static unsafe void qse(std.rs* vector, uint newSize, std._Value_init_tag* value)
    {
        byte* first = *(byte**)vector;
        byte* last = *(byte**)((byte*)vector + 4);
        if (newSize > nzr(vector))
        {
            pik();
        }
        uint newCapacity = ByteVector_CalculateGrowth(vector, newSize);
        byte* newVector = (byte*)maq(newCapacity);
        oas(newVector + (last - first), newSize - (uint)(last - first), nvp(vector));
        ByteRangeCopyUnchecked(first, last, newVector);
        ByteVector_ChangeArray(vector, newVector, newSize, newCapacity);
    }

    internal static unsafe byte* oas(byte* first, uint count, std.rw* allocator)
    {
        memset(first, 0, count);
        return first + count;
    }

    internal static unsafe void ppc(std.rs* vector, byte* first, byte* last)
    {
    }

    internal static unsafe void qre(std.rq* vector, std.rq* right)
    {
        byte** pointers = (byte**)right;
        ByteVector_ChangeArray((std.rs*)vector, pointers[0], (uint)(pointers[1] - pointers[0]), (uint)(pointers[2] - pointers[0]));
        memset(right, 0, 12u);
    }

    internal static unsafe std.rq* nzh(std.rq* vector)
    {
        return vector;
    }

    internal static unsafe std.sd* nvn(std.sc* values)
    {
        return (std.sd*)values;
    }

    // std::string: small (in place) while the capacity at +20 is below 16.
    internal static unsafe uint lue(std.cl* text)
    {
        return *(uint*)((byte*)text + 16);
    }

    internal static unsafe void lvp(std.cl* text, uint newSize)
    {
        *(uint*)((byte*)text + 16) = newSize;
        sca((std.dp*)text)[newSize] = 0;
    }

    internal static unsafe sbyte* sca(std.dp* text)
    {
        return *(uint*)((byte*)text + 20) < 16u ? (sbyte*)text : *(sbyte**)text;
    }

    internal static unsafe sbyte* lul(std.dp* text)
    {
        return sca(text);
    }

    internal static unsafe std.ds* sbz(std.cl* text)
    {
        return (std.ds*)text;
    }

    internal static unsafe std.ds* luc(std.cl* text)
    {
        return (std.ds*)text;
    }

    internal static unsafe std.dt* ozi(std.cl* text, std.dt* iterator)
    {
        *(sbyte**)iterator = sca((std.dp*)text);
        return iterator;
    }

    internal static unsafe std.dt* ozh(std.cl* text, std.dt* iterator)
    {
        *(sbyte**)iterator = sca((std.dp*)text) + lue(text);
        return iterator;
    }

    internal static unsafe sbyte* pac(std.dt* iterator)
    {
        return *(sbyte**)iterator;
    }

    // Grows the buffer to hold newSize characters, by half again at least, keeping the contents.
    private static unsafe void String_Reserve(std.cl* text, uint newSize)
    {
        uint capacity = *(uint*)((byte*)text + 20);
        if (newSize <= capacity)
        {
            return;
        }
        uint newCapacity = Math.Max(newSize | 15u, capacity + capacity / 2u);
        sbyte* block = (sbyte*)@new(newCapacity + 1u);
        memcpy(block, sca((std.dp*)text), lue(text) + 1u);
        if (capacity >= 16u)
        {
            delete(*(sbyte**)text, capacity + 1u);
        }
        *(sbyte**)text = block;
        *(uint*)((byte*)text + 20) = newCapacity;
    }

    internal static unsafe std.cl* pae(std.cl* text, uint count, sbyte ch)
    {
        uint size = lue(text);
        // Unlike the library's append of count copies of a character, which throws length_error
        // ("string too long") when the size plus count would pass max_size, this stub grows the
        // buffer without any size check.
        String_Reserve(text, size + count);
        CharFill(sca((std.dp*)text) + size, count, ch);
        lvp(text, size + count);
        return text;
    }

    internal static unsafe std.cl* ozl(std.cl* text, sbyte* chars, uint count)
    {
        // The library's assign from a pointer and count throws length_error when count passes
        // max_size; this stub makes no such check before growing the buffer.
        String_Reserve(text, count);
        memcpy(sca((std.dp*)text), chars, count);
        lvp(text, count);
        return text;
    }

    // std::wstring: small (in place) while the capacity at +20 is below 8.
    internal static unsafe char* sby(std.dn* text)
    {
        return *(uint*)((byte*)text + 20) < 8u ? (char*)text : *(char**)text;
    }

    internal static unsafe char* lub(std.dn* text)
    {
        return sby(text);
    }

    internal static unsafe uint mjj(char* text)
    {
        return (uint)new string(text).Length;
    }

    internal static unsafe uint qpd(char* haystack, uint haySize, uint startAt, char* needle, uint needleSize)
    {
        if (needleSize > haySize || startAt > haySize - needleSize)
        {
            return uint.MaxValue;
        }
        int found = new ReadOnlySpan<char>(haystack + startAt, (int)(haySize - startAt)).IndexOf(new ReadOnlySpan<char>(needle, (int)needleSize));
        return found < 0 ? uint.MaxValue : startAt + (uint)found;
    }

    internal static unsafe char* mna(char* first, uint count, char* ch)
    {
        int found = new ReadOnlySpan<char>(first, (int)count).IndexOf(*ch);
        return found < 0 ? null : first + found;
    }

    internal static unsafe std.co* sch(std.co* text, std.co* right)
    {
        if (text != right)
        {
            WString_Destroy(text);
            memcpy(text, right, 24u);
            WString_Construct(right, null, 0u);
        }
        return text;
    }

    internal static unsafe bool mhi(std.co* text)
    {
        return *(uint*)((byte*)text + 16) == 0u;
    }

    internal static unsafe string nsu(std.co* text)
    {
        return new string(sby((std.dn*)text), 0, *(int*)((byte*)text + 16));
    }

    // Constructs a wstring from count characters (the start and tests build strings with it).
    internal static unsafe std.co* WString_Construct(std.co* text, char* chars, uint count)
    {
        *(uint*)((byte*)text + 20) = count < 8u ? 7u : count;
        if (count >= 8u)
        {
            *(char**)text = (char*)@new(count * 2u + 2u);
        }
        memcpy(sby((std.dn*)text), chars, count * 2u);
        sby((std.dn*)text)[count] = '\0';
        *(uint*)((byte*)text + 16) = count;
        return text;
    }

    internal static unsafe void WString_Destroy(std.co* text)
    {
        if (*(uint*)((byte*)text + 20) >= 8u)
        {
            delete(*(char**)text, 0u);
        }
        WString_Construct(text, null, 0u);
    }

    // The string stream's stream and ios parts own no memory here.
    internal static unsafe void pgj(std.va* stream)
    {
    }

    internal static unsafe void rsu(std.dg* ios)
    {
    }

    // vector<TagShinseiDataListDenbun>.
    internal static unsafe std.yl* qgx(std.yj* vector)
    {
        return (std.yl*)vector;
    }

    internal static unsafe void qha(std.yl* allocator, TagShinseiDataListDenbun* block, uint count)
    {
        lxu(block, count * 168u);
    }

    internal static unsafe void qhp(TagShinseiDataListDenbun* first, TagShinseiDataListDenbun* last, std.yl* allocator)
    {
        for (; first != last; first++)
        {
            qio(first, 0u);
        }
    }

    internal static unsafe TagShinseiDataListDenbun* qih(TagShinseiDataListDenbun* pointer)
    {
        return pointer;
    }

    internal static unsafe TagShinseiDataListDenbun* qij(TagShinseiDataListDenbun* value)
    {
        return value;
    }

    internal static unsafe uint qiu(std.yj* vector)
    {
        return qiw(qgx(vector));
    }

    // The three error lists: an empty list is a head node linked to itself, size 0.
    internal static unsafe void* List_Construct(void* list, uint nodeSize)
    {
        void** head = (void**)@new(nodeSize);
        head[0] = head;
        head[1] = head;
        *(void**)list = head;
        *(uint*)((byte*)list + 4) = 0u;
        return list;
    }

    // Links node before where and counts it.
    private static unsafe void* List_Insert(void* list, void* where, void* node, uint maxSize)
    {
        if (*(uint*)((byte*)list + 4) == maxSize)
        {
            throw new std.length_error("list too long");
        }
        void** links = (void**)node;
        links[0] = where;
        links[1] = ((void**)where)[1];
        *(void**)links[1] = node;
        ((void**)where)[1] = node;
        ++*(uint*)((byte*)list + 4);
        return node;
    }

    internal static unsafe std.pm* qoj(std.ph* list, std.pm* where, char** first, char** second)
    {
        char** node = (char**)maq(16u);
        node[2] = *first;
        node[3] = *second;
        return (std.pm*)List_Insert(list, where, node, qqr(sdj(list)));
    }

    internal static unsafe std.pk* qok(std.pg* list, std.pk* where, char** first, char** second, char** third)
    {
        char** node = (char**)maq(20u);
        node[2] = *first;
        node[3] = *second;
        node[4] = *third;
        return (std.pk*)List_Insert(list, where, node, qqq(sdi(list)));
    }

    internal static unsafe std.pi* qol(std.pf* list, std.pi* where, char** first, char** second, char** third)
    {
        char** node = (char**)maq(20u);
        node[2] = *first;
        node[3] = *second;
        node[4] = *third;
        return (std.pi*)List_Insert(list, where, node, qqp(sdh(list)));
    }

    internal static unsafe char** orb(char** value)
    {
        return value;
    }

    internal static unsafe void ndq(std.oh* iterator, std.pi* node, uint* list)
    {
        *(std.pi**)iterator = node;
    }

    internal static unsafe void ndu(std.oi* iterator, std.pk* node, uint* list)
    {
        *(std.pk**)iterator = node;
    }

    internal static unsafe void ndy(std.oj* iterator, std.pm* node, uint* list)
    {
        *(std.pm**)iterator = node;
    }

    internal static unsafe std.pi** nlt(std.pi** pointer)
    {
        return pointer;
    }

    internal static unsafe std.pk** nlx(std.pk** pointer)
    {
        return pointer;
    }

    internal static unsafe std.pm** nmb(std.pm** pointer)
    {
        return pointer;
    }

    internal static unsafe std.pi** qvd(std.pi** pointer)
    {
        return pointer;
    }

    internal static unsafe std.pk** qve(std.pk** pointer)
    {
        return pointer;
    }

    internal static unsafe std.pm** qvf(std.pm** pointer)
    {
        return pointer;
    }

    // map<tetsudukiType, vector>: nodes are left +0, parent +4, right +8, colour +12, isnil +13,
    // value +16; the head's parent is the root, its left the first node and its right the last.
    internal static unsafe void qtq(std.zi* allocator)
    {
    }

    internal static unsafe void qtm(std.zh* values)
    {
        std.zo* head = qqc(null, 1u);
        *(std.zo**)head = head;
        *(std.zo**)((byte*)head + 4) = head;
        *(std.zo**)((byte*)head + 8) = head;
        *((byte*)head + 12) = 1;
        *((byte*)head + 13) = 1;
        *(std.zo**)values = head;
        *(uint*)((byte*)values + 4) = 0u;
    }

    // Inserts a copy of value unless its key is present. The tree stays ordered but is not
    // rebalanced; the hint only speeds up real inserts, so it is not used.
    internal static unsafe void qsg(std.zg* tree, std.zo* hint, std.za* value)
    {
        std.zo* head = *(std.zo**)qnk(tree);
        std.zo* parent = head;
        std.zo* bound = head;
        std.zo* node = *(std.zo**)((byte*)head + 4);
        bool left = true;
        while (*((byte*)node + 13) == 0)
        {
            parent = node;
            left = !qtn(qto(tree), quf((std.za*)((byte*)node + 16)), quf(value));
            if (left)
            {
                bound = node;
            }
            node = *(std.zo**)((byte*)node + (left ? 0 : 8));
        }
        if (qrn(tree, bound, quf(value)))
        {
            return;
        }
        qqb(tree);
        std.zo* created = qqc(qnl(tree), 1u);
        qoh((std.za*)((byte*)created + 16), quf(value), (std.hs*)((byte*)value + 4));
        *(std.zo**)created = head;
        *(std.zo**)((byte*)created + 4) = parent;
        *(std.zo**)((byte*)created + 8) = head;
        if (parent == head)
        {
            *(std.zo**)head = created;
            *(std.zo**)((byte*)head + 4) = created;
            *(std.zo**)((byte*)head + 8) = created;
        }
        else
        {
            *(std.zo**)((byte*)parent + (left ? 0 : 8)) = created;
            if (parent == *(std.zo**)((byte*)head + (left ? 0 : 8)))
            {
                *(std.zo**)((byte*)head + (left ? 0 : 8)) = created;
            }
        }
        ++*(uint*)((byte*)qnk(tree) + 4);
    }

    // Erases every node, then frees the head.
    internal static unsafe void qon(std.zh* values, std.zi* allocator)
    {
        std.zo* head = *(std.zo**)values;
        Map_Erase(allocator, *(std.zo**)((byte*)head + 4));
        qru(allocator, head);
        *(std.zo**)values = null;
    }

    private static unsafe void Map_Erase(std.zi* allocator, std.zo* node)
    {
        while (*((byte*)node + 13) == 0)
        {
            Map_Erase(allocator, *(std.zo**)((byte*)node + 8));
            std.zo* left = *(std.zo**)node;
            qsm(allocator, (std.za*)((byte*)node + 16));
            qru(allocator, node);
            node = left;
        }
    }

    internal static unsafe uint qqo(std.zg* tree)
    {
        return qqt(sfg(tree));
    }

    internal static unsafe bool qtn(std.zj* comparator, CShinseidataSoushinDlg.tetsudukiType* left, CShinseidataSoushinDlg.tetsudukiType* right)
    {
        return *left < *right;
    }

    internal static unsafe std.zj* qto(std.zg* tree)
    {
        return (std.zj*)tree;
    }

    internal static unsafe CShinseidataSoushinDlg.tetsudukiType* quf(std.za* value)
    {
        return (CShinseidataSoushinDlg.tetsudukiType*)value;
    }

    internal static unsafe void qtp(std.zi* allocator, std.zo* node, uint count)
    {
        qqu(allocator, node, count);
    }

    internal static unsafe void* qsx(std.za* value, uint flags)
    {
        qmb(value);
        if ((flags & 1u) != 0u)
        {
            delete(value, 16u);
        }
        return value;
    }

    // The mapped vector: its elements are copied as bytes.
    internal static unsafe void mhd(std.hs* vector)
    {
        byte** pointers = (byte**)vector;
        if (pointers[0] != null)
        {
            lxu(pointers[0], (uint)(pointers[2] - pointers[0]));
        }
        memset(vector, 0, 12u);
    }

    internal static unsafe void mhe(std.hs* vector, std.hs* right)
    {
        byte** pointers = (byte**)right;
        uint size = (uint)(pointers[1] - pointers[0]);
        byte* block = (byte*)maq(size);
        memcpy(block, pointers[0], size);
        ((byte**)vector)[0] = block;
        ((byte**)vector)[1] = block + size;
        ((byte**)vector)[2] = block + size;
    }

    internal static unsafe std._Zero_then_variadic_args_t* mph(std._Zero_then_variadic_args_t* value)
    {
        return value;
    }

    internal static unsafe bool* mrr(bool* value)
    {
        return value;
    }

    internal static unsafe std.zo** qug(std.zo** value)
    {
        return value;
    }

    internal static unsafe std.zo** qul(std.zo** value)
    {
        return value;
    }

    internal static unsafe std.rz** oer(std.rz** value)
    {
        return value;
    }

    internal static unsafe std.rz** ohm(std.rz** value)
    {
        return value;
    }

    internal static unsafe std.rz** qup(std.rz** value)
    {
        return value;
    }

    internal static unsafe sbyte** lza(sbyte** value)
    {
        return value;
    }

    internal static unsafe std.zo** qvc(std.zo** pointer)
    {
        return pointer;
    }

    internal static unsafe void quh(std.zw* holder, CShinseidataSoushinDlg.tetsudukiType* key)
    {
        *(CShinseidataSoushinDlg.tetsudukiType**)holder = key;
    }

    internal static unsafe void nuz(std.ru* iterator, std.rz* node, std.sa* tree)
    {
        *(std.rz**)iterator = node;
    }
}
