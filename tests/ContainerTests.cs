/*
 * Exercises the program's containers directly through pointers: vectors of ATL strings, of bytes
 * and of seven-string records, narrow and wide strings, linked lists and a keyed tree. Each test
 * allocates objects with New or NewObject and drives them through the exported routines. It then
 * reads fields at fixed byte offsets to check size, capacity, order and ownership. Limits are
 * reached by writing a huge size or capacity straight into an object, so the length check throws
 * without that much memory ever being used.
 */
using Xunit;
using static Module1;
using static Runner;

// The containers the program's data rests on (jobs 10-15).
internal static unsafe class ContainerTests
{
    [Fact]
    internal static void CStringVectorPushBackKeepsEveryStringInOrder()
    {
        // The source string is handed to ruj after each append, yet every element still matches
        // its word below, so the vector holds its own copy.
        std.vf* vector = New<std.vf>();
        string[] words = { "one", "two", "three" };
        foreach (string word in words)
        {
            ATL.ho text = default;
            fixed (char* chars = word)
            {
                rzk((ATL.iq*)&text, chars, word.Length);
            }
            StringVector_PushBack(vector, &text);
            ruj(&text);
        }
        Assert.Equal(3u, StringVectorValue_Size((std.ve*)vector));
        for (int i = 0; i < words.Length; i++)
        {
            fixed (char* chars = words[i])
            {
                // StringDiffers is false when element i matches words[i], which checks order as
                // well as count.
                Assert.False(StringDiffers(StringVectorValue_Begin((std.ve*)vector) + i, chars));
            }
        }
    }

    [Fact]
    internal static void CStringVectorGrowsByHalfAndClearAndReserveChecksTheLimit()
    {
        std.vf* vector = New<std.vf>();
        StringVector_ClearAndReserve(vector, 10u);
        Assert.Equal((0u, 10u), (StringVectorValue_Size((std.ve*)vector), StringVector_Capacity(vector)));
        // Growth adds half the capacity and takes the request if that is larger. With capacity 10,
        // 10 + 5 = 15 covers a request of 11, while a request of 20 is returned as is.
        Assert.Equal((15u, 20u), (StringVector_CalculateGrowth(vector, 11u), StringVector_CalculateGrowth(vector, 20u)));
        // 1073741824 is one past the largest count the vector accepts, 1073741823.
        Assert.Throws<std.length_error>(() => StringVector_ClearAndReserve(vector, 1073741824u));
        // The pointer written at offset 8 gives this empty vector a capacity of 1000000000. Adding
        // half would reach 1500000000, so growth is clamped to 1073741823.
        std.vf* huge = New<std.vf>();
        *(ATL.ho**)((byte*)huge + 8) = (ATL.ho*)null + 1000000000;
        Assert.Equal(1073741823u, StringVector_CalculateGrowth(huge, 1u));
    }

    [Fact]
    internal static void ByteVectorResizesZeroFilledAndClearKeepsTheCapacity()
    {
        std.rs* vector = New<std.rs>();
        std._Value_init_tag tag;
        // The tag selects value-initialisation, so bytes added by a resize are zero.
        qpc(vector, 8u, &tag);
        byte* first = qnc((std.rq*)vector);
        new Span<byte>(first, 8).Fill(5);
        // Shrinking to 3 and growing back to 6 stays within capacity 8, so the buffer does not
        // move and bytes 3 to 5 are zero-filled rather than keeping their 5s.
        qpc(vector, 3u, &tag);
        qpc(vector, 6u, &tag);
        Assert.True(qnc((std.rq*)vector) == first);
        Assert.Equal(new byte[] { 5, 5, 5, 0, 0, 0 }, new Span<byte>(first, 6).ToArray());
        // Capacity 8 grows by half to 12, which covers 9. The resize therefore reallocates to 12
        // and carries the six existing bytes over.
        Assert.Equal(12u, ByteVector_CalculateGrowth(vector, 9u));
        qpc(vector, 9u, &tag);
        first = qnc((std.rq*)vector);
        Assert.Equal(new byte[] { 5, 5, 5, 0, 0, 0, 0, 0, 0 }, new Span<byte>(first, 9).ToArray());
        Assert.Equal(12u, ByteVector_Capacity(vector));
        std.wa iterator;
        Assert.True(*(byte**)ByteVector_BeginPlus(vector, &iterator, 2u) == first + 2 && *(byte**)ByteVector_End(vector, &iterator) == first + 9);
        // qng moves the end back to the start and leaves the capacity of 12.
        qng(vector);
        Assert.True(*(byte**)ByteVector_End(vector, &iterator) == first);
        Assert.Equal(12u, ByteVector_Capacity(vector));
    }

    [Fact]
    internal static void ByteVectorMoveAssignTakesTheBufferAndSelfAssignmentKeepsIt()
    {
        std.rs* vector = New<std.rs>(), other = New<std.rs>();
        std._Value_init_tag tag;
        qpc(other, 4u, &tag);
        byte* buffer = qnc((std.rq*)other);
        // Move assignment takes other's buffer and leaves other null. Assigning vector to itself
        // afterwards must keep that buffer.
        qod((std.rq*)vector, (std.rq*)other);
        qod((std.rq*)vector, (std.rq*)vector);
        Assert.True(qnc((std.rq*)vector) == buffer && qnc((std.rq*)other) == null);
        Assert.Equal(4u, ByteVector_Capacity(vector));
    }

    /// <summary>
    /// The capacity word at offset 20 is set to 15 before ozl assigns the ASCII bytes with their
    /// count.
    /// </summary>
    private static std.cl* NarrowString(string text)
    {
        std.cl* value = New<std.cl>();
        *(uint*)((byte*)value + 20) = 15u;
        fixed (byte* chars = System.Text.Encoding.ASCII.GetBytes(text))
        {
            ozl(value, (sbyte*)chars, (uint)text.Length);
        }
        return value;
    }

    private static string Text(std.cl* value) => new string(String_Index(value, 0u), 0, (int)lue(value));

    [Fact]
    internal static void StringResizeTruncatesOrAppendsAndAssignFromAnotherCopies()
    {
        std.cl* text = NarrowString("abc");
        // "abc" padded to 5 gives "abcxx", cut to 2 gives "ab", then grown to 20 gets 18 'y'
        // characters, past the starting capacity of 15.
        String_Resize(text, 5u, (sbyte)'x');
        Assert.Equal("abcxx", Text(text));
        String_Resize(text, 2u, 0);
        Assert.Equal('b', (char)*String_Index(text, 1u));
        String_Resize(text, 20u, (sbyte)'y');
        Assert.Equal("ab" + new string('y', 18), Text(text));
        std.cl* copy = NarrowString("");
        // Self-assignment after the copy must leave all 20 characters in place.
        qnj(copy, text);
        qnj(copy, copy);
        Assert.Equal(Text(text), Text(copy));
        std.dt begin, end;
        // The unwrapped begin and end pointers lie 20 characters apart, the string's length.
        Assert.Equal(20, PointerDistance(StringIterator_Unwrap(String_Begin(&begin, copy)), StringIterator_Unwrap(String_End(&end, copy))));
    }

    [Fact]
    internal static void WStringAtFindAndFindFirstNotOfKeepToTheirBounds()
    {
        std.co text = WStr("abcabc");
        std.co* pointer = &text;
        Assert.Equal('c', *WString_At(pointer, 5u));
        // "abcabc" has six characters, so index 6 is out of range.
        Assert.Throws<std.out_of_range>(() => WString_At(pointer, 6u));
        fixed (char* bc = "bc", x = "x", ab = "ab", mixed = "a\u0100b")
        {
            // qni searches from a start index: "bc" is at 1, from 2 it is next at 4, and the
            // missing "x" gives uint.MaxValue.
            Assert.Equal((1u, 4u, uint.MaxValue), (qni(pointer, bc, 0u), qni(pointer, bc, 2u), qni(pointer, x, 0u)));
            // qsf finds the first character not in "ab". From 0 that is 'c' at 2; from 6 nothing
            // remains, so the result is uint.MaxValue.
            Assert.Equal((2u, uint.MaxValue), (qsf(sby((std.dn*)pointer), 6u, 0u, ab, 2u), qsf(sby((std.dn*)pointer), 6u, 6u, ab, 2u)));
            std.sj bitmap = default;
            Assert.False(qpr(&bitmap, mixed, mixed + 3));
            Assert.True(qpq(&bitmap, 'a'));
            Assert.False(qpq(&bitmap, 'b') || qpq(&bitmap, '\u0100'));
        }
    }

    /// <summary>
    /// Seven wide strings sit 24 bytes apart, so a record is 168 bytes; each string holds the
    /// prefix followed by its index.
    /// </summary>
    private static TagShinseiDataListDenbun* Record(string prefix)
    {
        TagShinseiDataListDenbun* record = New<TagShinseiDataListDenbun>();
        for (int i = 0; i < 7; i++)
        {
            *(std.co*)((byte*)record + i * 24) = WStr(prefix + i);
        }
        return record;
    }

    private static string Member(TagShinseiDataListDenbun* record, int i) => nsu((std.co*)((byte*)record + i * 24));

    [Fact]
    internal static void ApplicationDataListEmplacesElementsWithTheirSevenStrings()
    {
        std.yj* vector = New<std.yj>();
        uint count = 2u;
        // The vector starts with room for two records and size 0.
        qis(vector, qjd(qgx(vector), &count), 0u, count);
        TagShinseiDataListDenbun* moved = Record("a long string ");
        // qik moves the record in, so the source is left with seven empty strings.
        TagShinseiDataListDenbun* first = qik(vector, moved);
        qik(vector, Record("s"));
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(("a long string " + i, "s" + i, ""), (Member(first, i), Member(first + 1, i), Member(moved, i)));
        }
        // Capacity 2 grows by half to 3, exactly the request.
        Assert.Equal((2u, 3u), (qiv(vector), qit(vector, 3u)));
        std.yj* large = New<std.yj>();
        *(TagShinseiDataListDenbun**)((byte*)large + 8) = (TagShinseiDataListDenbun*)null + 10;
        Assert.Equal((15u, 20u), (qit(large, 11u), qit(large, 20u)));
        // 25565282 × 168 = 4294967376 exceeds 32 bits, so the count is refused.
        Assert.Throws<std.bad_array_new_length>(() => qjw(25565282u));
    }

    [Fact]
    internal static void ApplicationDataListMovesBackwardAndBacksOutOnAThrow()
    {
        TagShinseiDataListDenbun* block = (TagShinseiDataListDenbun*)NewObject(3u * 168u);
        for (int i = 0; i < 3; i++)
        {
            sfe(block + i, Record("e" + i));
        }
        // Moving [block, block+2) back to end at block+3 shifts each record up one slot and
        // returns block+1. Slot 0 is left moved-from and empty.
        Assert.True(qjn(block, block + 2, block + 3) == block + 1);
        Assert.Equal(("", "e00", "e10"), (Member(block, 0), Member(block + 1, 0), Member(block + 2, 0)));
        std.yp backout;
        TagShinseiDataListDenbun* built = (TagShinseiDataListDenbun*)NewObject(2u * 168u);
        qjk(&backout, built, null);
        qjv(&backout, block);
        qjv(&backout, block + 2);
        // qjj destroys the two records the guard built, so their strings read empty.
        qjj(&backout);
        Assert.Equal(("", ""), (Member(built, 0), Member(built + 1, 6)));
        qjk(&backout, built, null);
        qjv(&backout, block + 2);
        // qji releases the guard and returns the end of what it built. The following qjj then has
        // nothing to destroy, so "e10" survives.
        Assert.True(qji(&backout) == built + 1);
        qjj(&backout);
        Assert.Equal("e10", Member(built, 0));
    }

    [Fact]
    internal static void ServerErrorListsAppendRecordsInOrder()
    {
        std.ph* list = (std.ph*)List_Construct(New<std.ph>(), 16u);
        std.pg* inputErrors = (std.pg*)List_Construct(New<std.pg>(), 20u);
        std.pf* attachmentErrors = (std.pf*)List_Construct(New<std.pf>(), 20u);
        // These pointers are only stored and compared, never read through.
        char** texts = stackalloc char*[] { (char*)1, (char*)2, (char*)3, (char*)4 };
        qmp(list, texts, texts + 1);
        qmp(list, texts + 2, texts + 3);
        qmq(inputErrors, texts, texts + 1, texts + 2);
        qmr(attachmentErrors, texts + 1, texts + 2, texts + 3);
        // The list's first word is its head. Following next links reaches the nodes in append
        // order, each with its payload from the third word.
        char** head = *(char***)list, node = *(char***)head, next = *(char***)node;
        Assert.Equal((2, 1, 2, 3, 4), (*(int*)((byte*)list + 4), (int)node[2], (int)node[3], (int)next[2], (int)next[3]));
        // The list is circular in both directions through the head.
        Assert.True(*(char***)next == head && ((char***)head)[1] == next);
        Assert.Equal(3, (int)(*(char***)*(char***)inputErrors)[4]);
        Assert.Equal(4, (int)(*(char***)*(char***)attachmentErrors)[4]);
        *(uint*)((byte*)list + 4) = 268435455u;
        // Size 268435455 is 4294967295 / 16 rounded down, the limit for these nodes, so one more
        // append throws.
        Assert.Throws<std.length_error>(() => qmp(list, texts, texts + 1));
    }

    [Fact]
    internal static void ProcedureTypeMapKeepsOneNodePerKeyWithItsOwnVectorCopy()
    {
        std.zf* map = New<std.zf>();
        std._Zero_then_variadic_args_t zero;
        qpj((std.zn*)map, default, null, &zero);
        // Each entry holds a key followed by begin and end pointers to one three-byte array; the
        // keys are 2, 1, 2.
        std.za* values = (std.za*)NewObject(48u);
        byte* bytes = stackalloc byte[] { 7, 8, 9 };
        int[] keys = { 2, 1, 2 };
        for (int i = 0; i < 3; i++)
        {
            *(int*)(values + i) = keys[i];
            *(byte**)((byte*)(values + i) + 4) = bytes;
            *(byte**)((byte*)(values + i) + 8) = bytes + 3;
        }
        // The repeated key 2 is skipped, leaving a size of 2 at offset 4.
        qpi((std.zg*)map, values, values + 3);
        std.zo* head = *(std.zo**)map;
        // The head's first word points to the lowest key and its word at offset 8 to the highest.
        std.zo* lowest = *(std.zo**)head, highest = *(std.zo**)((byte*)head + 8);
        CShinseidataSoushinDlg.tetsudukiType one = (CShinseidataSoushinDlg.tetsudukiType)1, two = (CShinseidataSoushinDlg.tetsudukiType)2;
        Assert.Equal(2, *(int*)((byte*)map + 4));
        Assert.True(qrn((std.zg*)map, lowest, &one) && qrn((std.zg*)map, highest, &two) && !qrn((std.zg*)map, head, &one));
        byte* copy = *(byte**)((byte*)highest + 20);
        // The node's vector owns a new buffer that holds the same bytes.
        Assert.True(copy != bytes && copy[2] == 9);
        *(int*)((byte*)map + 4) = 134217727;
        *(int*)values = 3;
        // Size 134217727 is the count limit here, so inserting new key 3 throws.
        Assert.Throws<std.length_error>(() => qpi((std.zg*)map, values, values + 1));
        *(int*)((byte*)map + 4) = 2;
        // The size is set back to 2 first, so qmc only meets the two real nodes.
        qmc(map);
    }
}
