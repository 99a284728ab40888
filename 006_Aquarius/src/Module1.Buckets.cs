/*
 * Low-level helpers over raw memory laid out as 32-bit words, built from three-word
 * begin/end/capacity ranges. A bucket is a 20-byte record with a count word at offset 4 and a
 * range of 12-byte block vectors at offset 8, and a table is a range of such buckets. The size
 * functions walk table, then bucket, then block to total a byte count, which WriteTable and
 * WriteBucket hand to e before they emit a header, each child in turn and a closing constant
 * through the a overloads. Append helpers write at a buffer's end word and bump it by the element
 * stride, while the Init helpers zero three words and return their argument for chaining.
 * Addresses are kept in int words, so every layout here assumes 4-byte pointers.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Empty body, as are the two range helpers below it: a call over any range leaves memory and
    /// flags untouched.
    /// </summary>
    internal static unsafe void NoOpLinkRange(Link* first, Link* last, CopyFlag flag) { }

    internal static unsafe void NoOpAllocatorStateRange(AllocatorState* first, AllocatorState* last, CopyFlag flag) { }

    internal static unsafe void NoOpVectorRefRange(Vector33** first, Vector33** last, CopyFlag flag) { }

    /// <summary>
    /// Element count of a half-open range of 12-byte vectors, found by dividing the byte distance
    /// by 12. For example, first = 1000 and last = 1036 gives 3, and last below first gives a
    /// negative count.
    /// </summary>
    internal static unsafe int CountBetween(Vector33* first, Vector33* last) => (int)(((long) last - (long) first) / 12L);

    /// <summary>
    /// Steps count whole 12-byte elements from vertex, and a negative count steps backwards. For
    /// example, vertex 1000 with count 2 gives 1024.
    /// </summary>
    internal static unsafe Vector33* OffsetVertex(Vector33* vertex, int count) => (Vector33*) ((IntPtr) vertex + count * 12);

    /// <summary>
    /// Copies each 12-byte vector of [first, last) to destination as three floats and returns one
    /// past the last element written. An empty range writes nothing and returns destination itself.
    /// </summary>
    internal static unsafe Vector33* CopyVectors(Vector33* first, Vector33* last, Vector33* destination)
    {
      Vector33* pointer1 = destination;
      Vector33* pointer2 = first;
      if (first != last)
      {
        // num is the fixed byte gap from destination back to the source. Both pointers advance by
        // 12 together, so pointer1 + num equals pointer2 on every pass, and the middle float is
        // therefore read from the current source element like the other two.
        int num = (int) ((long) first - (long) destination);
        // The loop runs only for a non-empty range, and it stops on equality alone, so last must
        // be reachable from first in exact 12-byte steps.
        do
        {
          *(float*) pointer1 = *(float*) pointer2;
          *(float*) ((IntPtr) pointer1 + 4) = *(float*) ((IntPtr) pointer1 + num + 4);
          *(float*) ((IntPtr) pointer1 + 8) = *(float*) ((IntPtr) pointer2 + 8);
          // Destination and source advance in lockstep, which keeps the gap num valid for the next
          // pass.
          pointer1 = (Vector33*) ((IntPtr) pointer1 + 12);
          pointer2 = (Vector33*) ((IntPtr) pointer2 + 12);
        }
        while (pointer2 != last);
      }
      // The returned end pointer lets a caller chain further copies straight after the copied
      // block.
      return pointer1;
    }

    /// <summary>
    /// Returns its argument unchanged, as do the other Identity helpers below.
    /// </summary>
    internal static unsafe BufferHandle2* IdentityBufferHandle2(BufferHandle2* handle) => handle;

    internal static unsafe BufferView2* IdentityBufferView2(BufferView2* view) => view;

    internal static unsafe BufferCursor2* IdentityBufferCursor2(BufferCursor2* cursor) => cursor;

    internal static unsafe ByteRange* IdentityByteRange(ByteRange* range) => range;

    /// <summary>
    /// The word at offset 4 of the buffer is its end pointer. The three words there are zeroed to
    /// make an empty begin/end/capacity vector, and then the end moves on by 12 bytes. No capacity
    /// word is read, so the caller must already have room for one more element.
    /// </summary>
    internal static unsafe void AppendEmptyBlockVector(BufferOf12* buffer)
    {
      BlockVector* block = (BlockVector*) *(int*) ((IntPtr) buffer + 4);
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      *(int*) ((IntPtr) buffer + 4) = *(int*) ((IntPtr) buffer + 4) + 12;
    }

    internal static unsafe NativeCellList* IdentityCellList(NativeCellList* list) => list;

    internal static unsafe NativeRecordListView* IdentityRecordListView(NativeRecordListView* view) => view;

    /// <summary>
    /// Same append pattern as AppendEmptyBlockVector: three zero words at the end pointer, then the
    /// end advances by 12 bytes, not by 56.
    /// </summary>
    internal static unsafe void AppendEmptyRecord(BufferOf56* buffer)
    {
      NativeRecord* record = (NativeRecord*) *(int*) ((IntPtr) buffer + 4);
      *(int*) record = 0;
      *(int*) ((IntPtr) record + 4) = 0;
      *(int*) ((IntPtr) record + 8) = 0;
      *(int*) ((IntPtr) buffer + 4) = *(int*) ((IntPtr) buffer + 4) + 12;
    }

    internal static unsafe NativeEntryView* IdentityEntryView(NativeEntryView* view) => view;

    /// <summary>
    /// Same append pattern again: the end slot is zeroed and the end word grows by 12.
    /// </summary>
    internal static unsafe void AppendEmptyEntry(Buffer12* buffer)
    {
      NativeEntry* entry = (NativeEntry*) *(int*) ((IntPtr) buffer + 4);
      *(int*) entry = 0;
      *(int*) ((IntPtr) entry + 4) = 0;
      *(int*) ((IntPtr) entry + 8) = 0;
      *(int*) ((IntPtr) buffer + 4) = *(int*) ((IntPtr) buffer + 4) + 12;
    }

    /// <summary>
    /// Appends a 56-byte item at the buffer's end pointer. The first word is set to 4, the second
    /// to 0, and f sets up the part starting at byte 16, while bytes 8 to 15 are left as they were.
    /// The end then moves by 56, and no capacity is checked.
    /// </summary>
    internal static unsafe void AppendEmptyItem(BufferCursor* cursor)
    {
      NativeItem* item = (NativeItem*) *(int*) ((IntPtr) cursor + 4);
      *(int*) item = 4;
      *(int*) ((IntPtr) item + 4) = 0;
      f((BlockEntry*)((IntPtr) item + 16));
      *(int*) ((IntPtr) cursor + 4) = *(int*) ((IntPtr) cursor + 4) + 56;
    }

    /// <summary>
    /// Appends a 44-byte index item: InitAa5 builds it in place at the end pointer, then the end
    /// word grows by 44.
    /// </summary>
    internal static unsafe void AppendIndexItem(BlockWriter* writer)
    {
      InitAa5((NativeIndexItem*) *(int*) ((IntPtr) writer + 4));
      *(int*) ((IntPtr) writer + 4) = *(int*) ((IntPtr) writer + 4) + 44;
    }

    /// <summary>
    /// Same computation as CountBetween. The tag takes no part in the result.
    /// </summary>
    internal static unsafe int CountVectorsTagged(Vector33* first, Vector33* last, CountTag tag) => (int)(((long) last - (long) first) / 12L);

    /// <summary>
    /// Adds count * 12 to the address held in the slot, moving the caller's pointer in place. For
    /// example, count 3 moves it 36 bytes.
    /// </summary>
    internal static unsafe void AdvanceVector(Vector33** vector, int count) => *(int*) vector += count * 12;

    /// <summary>
    /// Copies three floats per 12-byte element and returns the advanced destination. state is not
    /// read.
    /// </summary>
    internal static unsafe Vector33* CopyVectorsTagged(Vector33* first, Vector33* last, Vector33* destination, AllocatorStateB state)
    {
      if (first != last)
      {
        // Runs only for a non-empty range, and first must reach last in 12-byte steps for the loop
        // to end.
        do
        {
          *(float*) destination = *(float*) first;
          *(float*) ((IntPtr) destination + 4) = *(float*) ((IntPtr) first + 8 - 4);
          *(float*) ((IntPtr) destination + 8) = *(float*) ((IntPtr) first + 8);
          destination = (Vector33*) ((IntPtr) destination + 12);
          first = (Vector33*) ((IntPtr) first + 12);
        }
        while (first != last);
      }
      return destination;
    }

    /// <summary>
    /// Builds an empty block vector by zeroing its begin, end and capacity words. range is not
    /// read.
    /// </summary>
    internal static unsafe void ConstructBlockVector(ByteRange* range, BlockVector* block)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
    }

    /// <summary>
    /// Zeroes the three words of a record in place. view is not read.
    /// </summary>
    internal static unsafe void ConstructRecord(NativeRecordListView* view, NativeRecord* record)
    {
      *(int*) record = 0;
      *(int*) ((IntPtr) record + 4) = 0;
      *(int*) ((IntPtr) record + 8) = 0;
    }

    /// <summary>
    /// Zeroes the three words of an entry in place. view is not read.
    /// </summary>
    internal static unsafe void ConstructEntry(NativeEntryView* view, NativeEntry* entry)
    {
      *(int*) entry = 0;
      *(int*) ((IntPtr) entry + 4) = 0;
      *(int*) ((IntPtr) entry + 8) = 0;
    }

    /// <summary>
    /// Same item setup as AppendEmptyItem (first word 4, second 0, f at byte 16), but no buffer end
    /// is advanced. view is not read.
    /// </summary>
    internal static unsafe void ConstructItem(NativeStoreViewB* view, NativeItem* item)
    {
      *(int*) item = 4;
      *(int*) ((IntPtr) item + 4) = 0;
      f((BlockEntry*)((IntPtr) item + 16));
    }

    /// <summary>
    /// Delegates to InitAa5. view is not read.
    /// </summary>
    internal static unsafe void ConstructIndexItem(NativeIndexView* view, NativeIndexItem* item) => InitAa5(item);

    /// <summary>
    /// Same pointer bump as AdvanceVector. The tag is ignored.
    /// </summary>
    internal static unsafe void AdvanceVectorTagged(Vector33** vector, int count, CountTag tag) => *(int*) vector += count * 12;

    /// <summary>
    /// Marks the bucket by setting its count word to -1, then destroys its blocks through
    /// ClearBucket. The block storage and its capacity word are kept.
    /// </summary>
    internal static unsafe void ResetBucket(Bucket* bucket)
    {
      *(int*) ((IntPtr) bucket + 4) = -1;
      ClearBucket((BucketRange*)((IntPtr) bucket + 8));
    }

    /// <summary>
    /// Reads the count word as unsigned, so a bucket reset to -1 reports 4294967295.
    /// </summary>
    internal static unsafe uint GetBucketCount(Bucket* bucket) => (uint)*(int*) ((IntPtr) bucket + 4);

    /// <summary>
    /// The block range lives at bucket offset 8, the same address BucketStart returns.
    /// </summary>
    internal static unsafe BucketRange* GetBucketRange(Bucket* bucket) => (BucketRange*) ((IntPtr) bucket + 8);

    internal static unsafe BucketRange* BucketStart(Bucket* bucket) => (BucketRange*) ((IntPtr) bucket + 8);

    /// <summary>
    /// Number of 12-byte block vectors between the range's begin word (offset 8) and end word
    /// (offset 12).
    /// </summary>
    internal static unsafe uint BlockCount(Bucket* bucket) => (uint)((*(int*) ((IntPtr) bucket + 8 + 4) - *(int*) ((IntPtr) bucket + 8)) / 12);

    /// <summary>
    /// No bounds check. index * 12 is computed in uint and added to the begin address held at
    /// offset 8.
    /// </summary>
    internal static unsafe BlockVector* BlockAt(Bucket* bucket, uint index) => (BlockVector*) ((int) (index * 12U) + *(int*) ((IntPtr) bucket + 8));

    /// <summary>
    /// Writes the count word at offset 4 as a raw int, so counts above int.MaxValue come back the
    /// same through GetBucketCount.
    /// </summary>
    internal static unsafe void SetBucketCount(Bucket* bucket, uint count) => *(int*) ((IntPtr) bucket + 4) = (int) count;

    /// <summary>
    /// Byte size of one block vector record: 16 plus 12 per element. The division truncates a
    /// partial element, so a span of 36 bytes gives 3 * 12 + 16 = 52.
    /// </summary>
    internal static unsafe uint BucketByteSize(BlockVector* block) => (uint)((*(int*) ((IntPtr) block + 4) - *(int*) block) / 12 * 12 + 16);

    /// <summary>
    /// Total size of a bucket record: 16 plus BucketByteSize for each block. For example, blocks of
    /// 3 and 0 elements give 16 + 52 + 16 = 84, and an empty bucket gives 16.
    /// </summary>
    internal static unsafe uint ComputeBucketSize(Bucket* bucket)
    {
      uint size = 16;
      uint index = 0U;
      BucketRange* range = (BucketRange*) ((IntPtr) bucket + 8);
      // The guard skips the do-while entirely for an empty range, so size stays 16.
      if (0U < (uint)((*(int*) ((IntPtr) range + 4) - *(int*) range) / 12))
      {
        BucketRange* rangeEnd = (BucketRange*) ((IntPtr) range + 4);
        int offset = 0;
        do
        {
          // offset walks the blocks in 12-byte strides from the begin address, which is re-read
          // from the bucket on every pass.
          size = BucketByteSize((BlockVector*) (offset + *(int*) ((IntPtr) bucket + 8))) + size;
          ++index;
          offset += 12;
        }
        while (index < (uint)((*(int*) rangeEnd - *(int*) range) / 12));
      }
      return size;
    }

    /// <summary>
    /// Total size of the table record: 16 plus ComputeBucketSize for each 20-byte bucket. An empty
    /// table gives 16.
    /// </summary>
    internal static unsafe uint ComputeTableSize(BucketTable* table)
    {
      uint size = 16;
      uint index = 0U;
      int begin = *(int*) table;
      if (0U < (uint)((*(int*) ((IntPtr) table + 4) - begin) / 20))
      {
        int offset = 0;
        do
        {
          size = ComputeBucketSize((Bucket*) (offset + begin)) + size;
          ++index;
          offset += 20;
          // begin is reloaded from the table on every pass, so both the next address and the loop
          // bound use the table's current begin word.
          begin = *(int*) table;
        }
        while (index < (uint)((*(int*) ((IntPtr) table + 4) - begin) / 20));
      }
      return size;
    }

    /// <summary>
    /// Serialises the whole table into buffer and returns false as soon as any bucket fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteTable(BucketTable* table, ByteBuffer* buffer)
    {
      // Computed up front so the single call to e below covers the bytes of every nested bucket
      // and block.
      uint tableSize = ComputeTableSize(table);
      // Passes e the buffer's used length (end word minus begin word) plus the table size, before
      // any a call writes.
      e(buffer, (uint)(*(int*) ((IntPtr) buffer + 4) - *(int*) buffer) + tableSize);
      // The same integer constant opens and closes the table record. WriteBucket frames each
      // bucket with it too.
      a(94334283, buffer);
      // A float value of 1 is the second item of the header.
      a(1f, buffer);
      // Bucket count, as the byte span of the table divided by the 20-byte stride.
      a((uint)((*(int*) ((IntPtr) table + 4) - *(int*) table) / 20), buffer);
      uint index = 0U;
      int offset = 0;
      int begin = *(int*) table;
      while (index < (uint)((*(int*) ((IntPtr) table + 4) - begin) / 20))
      {
        // On a failing bucket the method returns at once. Bytes already written stay in the
        // buffer, and the closing constant is not written.
        if (!WriteBucket((Bucket*) (offset + begin), buffer))
          return false;
        ++index;
        offset += 20;
        begin = *(int*) table;
      }
      a(94334283, buffer);
      return true;
    }

    /// <summary>
    /// Writes one bucket in this order: the opening constant, float 1, the raw count word, the
    /// block count, each block through a, and the closing constant.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteBucket(Bucket* bucket, ByteBuffer* buffer)
    {
      uint bucketSize = ComputeBucketSize(bucket);
      // Like WriteTable, it passes e the used length plus the size of this bucket alone, so a
      // nested call repeats the request with a figure covering only its own part.
      e(buffer, (uint)(*(int*) ((IntPtr) buffer + 4) - *(int*) buffer) + bucketSize);
      a(94334283, buffer);
      a(1f, buffer);
      // Written as stored, so a bucket reset by ResetBucket emits 4294967295.
      a((uint)*(int*) ((IntPtr) bucket + 4), buffer);
      a((uint)((*(int*) ((IntPtr) bucket + 8 + 4) - *(int*) ((IntPtr) bucket + 8)) / 12), buffer);
      uint index = 0U;
      int offset = 0;
      int begin = *(int*) ((IntPtr) bucket + 8);
      while (index < (uint)((*(int*) ((IntPtr) bucket + 8 + 4) - begin) / 12))
      {
        // The first block for which a returns false stops the write and leaves the closing
        // constant out.
        if (!a((BlockVector*) (offset + begin), buffer))
          return false;
        ++index;
        offset += 12;
        // The begin word is re-read after each block so the address and bound follow the bucket's
        // current range.
        begin = *(int*) ((IntPtr) bucket + 8);
      }
      a(94334283, buffer);
      return true;
    }

    /// <summary>
    /// Bucket address is begin plus index * 20, with no bounds check. GetBucket computes the same
    /// thing.
    /// </summary>
    internal static unsafe Bucket* BucketAt(BucketTable* table, uint index) => (Bucket*) ((int) (index * 20U) + *(int*) table);

    internal static unsafe Bucket* GetBucket(BucketTable* table, uint index) => (Bucket*) ((int) (index * 20U) + *(int*) table);

    /// <summary>
    /// Number of 20-byte buckets between the table's begin and end words.
    /// </summary>
    internal static unsafe uint TableBucketCount(BucketTable* table) => (uint)((*(int*) ((IntPtr) table + 4) - *(int*) table) / 20);

    /// <summary>
    /// Stores the table's address in the first word of tableRef and returns tableRef for chaining.
    /// </summary>
    internal static unsafe TableRef* InitTableRef(TableRef* tableRef, BucketTable* table)
    {
      *(int*) tableRef = (int) table;
      return tableRef;
    }

    /// <summary>
    /// Calls b on every block vector of [begin, end), then sets end back to begin. The capacity
    /// word and the allocation itself are untouched, so the range is empty but still reusable.
    /// </summary>
    internal static unsafe void ClearBucket(BucketRange* range)
    {
      BlockVector* block;
      BlockVector* end = (BlockVector*) *(int*) ((IntPtr) range + 4);
      for (block = (BlockVector*) *(int*) range; block != end; block = (BlockVector*) ((IntPtr) block + 12))
        b(block);
      *(int*) ((IntPtr) range + 4) = *(int*) range;
    }

    internal static unsafe sbyte* ByteAt2(ByteBuffer* buffer, uint offset) => (sbyte*) (*(int*) buffer + (int) offset);

    /// <summary>
    /// The header's words at offsets 0, 4 and 8 are exposed as bucket-pointer slots. The Alt
    /// variants return the same addresses.
    /// </summary>
    internal static unsafe Bucket** HeaderSecondSlot(ItemHeader* header) => (Bucket**) ((IntPtr) header + 4);

    internal static unsafe Bucket** HeaderSecondSlotAlt(ItemHeader* header) => (Bucket**) ((IntPtr) header + 4);

    internal static unsafe Bucket** HeaderFirstSlot(ItemHeader* header) => (Bucket**) header;

    internal static unsafe Bucket** HeaderFirstSlotAlt(ItemHeader* header) => (Bucket**) header;

    /// <summary>
    /// Empty body. The header and its buckets are left as they are.
    /// </summary>
    internal static unsafe void ReleaseTable(ItemHeader* header) { }

    internal static unsafe TableHeader* HeaderAsTableHeader(ItemHeader* header) => (TableHeader*) header;

    internal static unsafe TableHeader* HeaderAsTableHeaderAlt(ItemHeader* header) => (TableHeader*) header;

    internal static unsafe SpanHeader* HeaderAsSpan(ItemHeader* header) => (SpanHeader*) header;

    internal static unsafe TableHeader* ViewAsTableHeader(TableView* view) => (TableHeader*) view;

    internal static unsafe TableHeader* ViewAsTableHeaderAlt(TableView* view) => (TableHeader*) view;

    internal static unsafe SpanHeader* ViewAsSpan(TableView* view) => (SpanHeader*) view;

    /// <summary>
    /// Empty body. No bucket in [first, last) is touched.
    /// </summary>
    internal static unsafe void ReleaseBucketSlots(BucketTable* table, Bucket* first, Bucket* last) { }

    /// <summary>
    /// Suggests a new capacity: 1.5 times the current one, but never less than required. For
    /// example, capacity 10 gives 15, while required 20 turns it into 20.
    /// </summary>
    internal static unsafe uint GrowCapacity(BucketTable* table, uint required)
    {
      // Current capacity is the span from begin to the capacity word (offset 8), divided by 20.
      uint num1 = (uint)((*(int*) ((IntPtr) table + 8) - *(int*) table) / 20);
      uint num2 = num1 >> 1;
      // When adding half again would pass 214748364 buckets, growth is skipped and required is
      // returned as it stands.
      if (num1 > 214748364U - num2)
        return required;
      uint num3 = num2 + num1;
      return num3 < required ? required : num3;
    }

    /// <summary>
    /// Forwards the move of [first, last) to destination to a, with the table viewed as its span
    /// header.
    /// </summary>
    internal static unsafe void RelocateBuckets(BucketTable* table, Bucket* first, Bucket* last, Bucket* destination) => a(first, last, destination, (SpanHeader*) table);

    internal static unsafe uint TableCapacity(BucketTable* table) => (uint)((*(int*) ((IntPtr) table + 8) - *(int*) table) / 20);

    /// <summary>
    /// 214748364 * 20 = 4294967280 still fits in a uint, while one bucket more would not.
    /// </summary>
    internal static unsafe uint MaxBucketCount(BucketTable* table) => 214748364;

    /// <summary>
    /// Allocates room for count 20-byte buckets. For example, 100 buckets (2000 bytes) go through
    /// due, and 300 buckets (6000 bytes) through AllocateAligned.
    /// </summary>
    internal static unsafe Bucket* AllocateBuckets(SpanHeader* span, uint count)
    {
      uint size = count * 20U;
      // Above the bucket limit the size is forced to uint.MaxValue rather than a wrapped product,
      // and that size goes to AllocateAligned.
      if (count > 214748364U)
        size = uint.MaxValue;
      else if (size < 4096U)
        return (Bucket*) (size != 0U ? due(size) : (void*) null);
      return (Bucket*) AllocateAligned(size);
    }

    internal static unsafe uint MaxSpanBucketCount(SpanHeader* span) => 214748364;

    internal static unsafe Bucket** HeaderThirdSlot(ItemHeader* header) => (Bucket**) ((IntPtr) header + 8);

    internal static unsafe Bucket** HeaderThirdSlotAlt(ItemHeader* header) => (Bucket**) ((IntPtr) header + 8);

    internal static unsafe SpanHeader* HeaderAsSpanAlt(ItemHeader* header) => (SpanHeader*) header;

    /// <summary>
    /// Same forwarding as RelocateBuckets. The flag is not read.
    /// </summary>
    internal static unsafe void RelocateBucketsTagged(BucketTable* table, Bucket* first, Bucket* last, Bucket* destination, CopyFlag flag) => a(first, last, destination, (SpanHeader*) table);

    internal static unsafe SpanHeader* ViewAsSpanAlt(TableView* view) => (SpanHeader*) view;

    /// <summary>
    /// Dereferences both slots and divides the address difference by the 20-byte bucket stride.
    /// </summary>
    internal static unsafe int CountBucketsBetween(Bucket** first, Bucket** last) => (*(int*) last - *(int*) first) / 20;

    /// <summary>
    /// The cursor's second word is its working position. Copying it into the first word commits
    /// everything constructed so far, and that position is returned.
    /// </summary>
    internal static unsafe Bucket* CommitCursor(Cursor* cursor)
    {
      Bucket* pointer = (Bucket*) *(int*) ((IntPtr) cursor + 4);
      *(int*) cursor = (int) pointer;
      return pointer;
    }

    /// <summary>
    /// Starts a cursor with both the committed and the working position at bucket, and keeps span
    /// in the third word.
    /// </summary>
    internal static unsafe Cursor* InitCursor(Cursor* cursor, Bucket* bucket, SpanHeader* span)
    {
      *(int*) cursor = (int) bucket;
      *(int*) ((IntPtr) cursor + 4) = (int) bucket;
      *(int*) ((IntPtr) cursor + 8) = (int) span;
      return cursor;
    }

    /// <summary>
    /// Sets up a block range with room for count 12-byte vectors and returns whether it allocated.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InitBucket(BucketRange* range, uint count)
    {
      *(int*) range = 0;
      *(int*) ((IntPtr) range + 4) = 0;
      *(int*) ((IntPtr) range + 8) = 0;
      // A zero count returns false and leaves all three words zero.
      if (count == 0U)
        return false;
      // 357913941 * 12 = 4294967292 is the largest element count whose byte size fits in 32 bits,
      // and bw is called for anything above it.
      if (count > 357913941U)
        bw();
      // After allocation, begin and end both point at the new block and the capacity word points
      // count * 12 bytes past it. For example, 4 elements at address 1000 give a capacity word of
      // 1048.
      BlockVector* block = a((ByteRange*) range, count);
      *(int*) range = (int) block;
      *(int*) ((IntPtr) range + 4) = (int) block;
      *(int*) ((IntPtr) range + 8) = (int) count * 12 + (int) block;
      return true;
    }

    internal static unsafe Bucket* BucketBase(Bucket* bucket) => bucket;

    internal static unsafe BlockVector* RelocateBlocks(BucketRange* range, BlockVector* first, BlockVector* last, BlockVector* destination) => a(first, last, destination, (ByteRange*) range);

    /// <summary>
    /// Calls e on the bucket at the working position, then moves that position on by 20 bytes.
    /// CommitCursor must follow for the committed word to include it.
    /// </summary>
    internal static unsafe void ConstructNextBucket(Cursor* cursor)
    {
      e((Bucket*) *(int*) ((IntPtr) cursor + 4));
      *(int*) ((IntPtr) cursor + 4) = *(int*) ((IntPtr) cursor + 4) + 20;
    }

    internal static unsafe Bucket* IdentityBucketAlt(Bucket* bucket) => bucket;

    /// <summary>
    /// Same as CountBucketsBetween. The tag is ignored.
    /// </summary>
    internal static unsafe int CountBucketsBetweenTagged(Bucket** first, Bucket** last, CountTag tag) => (*(int*) last - *(int*) first) / 20;

    /// <summary>
    /// offset is ignored, and bucket is returned unchanged.
    /// </summary>
    internal static unsafe Bucket* SameBucket(Bucket* bucket, int offset) => bucket;

    /// <summary>
    /// Stores the bucket's address as a 32-bit word in the slot.
    /// </summary>
    internal static unsafe void SetBucketPointer(Bucket** slot, Bucket* bucket) => *(int*) slot = (int) bucket;

    /// <summary>
    /// Calls e on the bucket. span is not read.
    /// </summary>
    internal static unsafe void DestroyBucket(SpanHeader* span, Bucket* bucket) => e(bucket);

    internal static unsafe Bucket* IdentityBucket(Bucket* bucket) => bucket;

    /// <summary>
    /// Returns range unchanged. source is not read.
    /// </summary>
    internal static unsafe ByteRange* CopyTableRef(ByteRange* range, ByteRange* source) => range;

    /// <summary>
    /// Calls b with the buffer's end slot and source, then advances the end word by 12. The buffer
    /// must already have room.
    /// </summary>
    internal static unsafe void AppendSlot(BufferOf12* buffer, BlockVector* source)
    {
      b((BlockVector*) *(int*) ((IntPtr) buffer + 4), source);
      *(int*) ((IntPtr) buffer + 4) = *(int*) ((IntPtr) buffer + 4) + 12;
    }

    /// <summary>
    /// Zeroes the three words and returns block. range is not read.
    /// </summary>
    internal static unsafe NativeSlotBlock* InitSlotList(NativeSlotBlock* block, ByteRange* range)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    internal static unsafe BlockVector* IdentityBlockVector(BlockVector* block) => block;

    /// <summary>
    /// Calls b on destination and source. range is not read.
    /// </summary>
    internal static unsafe void CopySlots(ByteRange* range, BlockVector* destination, BlockVector* source) => b(destination, source);

    internal static unsafe ByteRange* TableBase(ByteRange* range) => range;

    /// <summary>
    /// Zeroes the three words and returns block. allocator and range are not read.
    /// </summary>
    internal static unsafe NativeStoreBlock* InitStoreBlock(NativeStoreBlock* block, Allocator3 allocator, ByteRange* range)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    /// <summary>
    /// Gives the stub the same first two words as ConstructItem: 4, then 0.
    /// </summary>
    internal static unsafe ItemStub* InitItemStub(ItemStub* stub)
    {
      *(int*) stub = 4;
      *(int*) ((IntPtr) stub + 4) = 0;
      return stub;
    }

    /// <summary>
    /// Zeroes the holder's begin, end and capacity words to an empty state.
    /// </summary>
    internal static unsafe BucketTableHolder* InitTableHolder(BucketTableHolder* holder)
    {
      *(int*) holder = 0;
      *(int*) ((IntPtr) holder + 4) = 0;
      *(int*) ((IntPtr) holder + 8) = 0;
      return holder;
    }

    /// <summary>
    /// Treats the holder's three words as a bucket table and passes them to ResetTable.
    /// </summary>
    internal static unsafe void DisposeTableHolder(BucketTableHolder* holder) => ResetTable((BucketTable*) holder);

    /// <summary>
    /// Address of the 48-byte element at index, computed from the begin word without a bounds
    /// check.
    /// </summary>
    internal static unsafe MapEntry* MapEntryAt(SlotBuffer* buffer, uint index) => (MapEntry*) ((int) (index * 48U) + *(int*) buffer);

    /// <summary>
    /// The guard holds only the buffer's address, in its first word.
    /// </summary>
    internal static unsafe SlotBufferGuard* InitSlotBufferGuard(SlotBufferGuard* guard, SlotBuffer* buffer)
    {
      *(int*) guard = (int) buffer;
      return guard;
    }

    /// <summary>
    /// Delegates disposal of the buffer to a.
    /// </summary>
    internal static unsafe void DisposeSlotBuffer(SlotBuffer* buffer) => a(buffer);

    /// <summary>
    /// Zeroes the three words to an empty buffer.
    /// </summary>
    internal static unsafe SlotBuffer* InitSlotBuffer(SlotBuffer* buffer)
    {
      *(int*) buffer = 0;
      *(int*) ((IntPtr) buffer + 4) = 0;
      *(int*) ((IntPtr) buffer + 8) = 0;
      return buffer;
    }

    /// <summary>
    /// Address of the 12-byte element at index, taken from the begin word. The same unchecked
    /// pattern follows for strides 56, 44, 24 and 36.
    /// </summary>
    internal static unsafe SetEntry* SetEntryAt(TripleBuffer* buffer, uint index) => (SetEntry*) ((int) (index * 12U) + *(int*) buffer);

    internal static unsafe TripleBufferGuard* InitTripleBufferGuard(TripleBufferGuard* guard, TripleBuffer* buffer)
    {
      *(int*) guard = (int) buffer;
      return guard;
    }

    internal static unsafe void DisposeTripleBuffer(TripleBuffer* buffer) => a(buffer);

    internal static unsafe TripleBuffer* InitTripleBuffer(TripleBuffer* buffer)
    {
      *(int*) buffer = 0;
      *(int*) ((IntPtr) buffer + 4) = 0;
      *(int*) ((IntPtr) buffer + 8) = 0;
      return buffer;
    }

    /// <summary>
    /// Stride of 56 bytes per entry.
    /// </summary>
    internal static unsafe ListEntry* ListEntryAt(TripleHandle* buffer, uint index) => (ListEntry*) ((int) (index * 56U) + *(int*) buffer);

    internal static unsafe TripleHandleGuard* InitTripleHandleGuard(TripleHandleGuard* guard, TripleHandle* buffer)
    {
      *(int*) guard = (int) buffer;
      return guard;
    }

    internal static unsafe void DisposeTripleHandle(TripleHandle* buffer) => a(buffer);

    internal static unsafe TripleHandle* InitTripleHandle(TripleHandle* buffer)
    {
      *(int*) buffer = 0;
      *(int*) ((IntPtr) buffer + 4) = 0;
      *(int*) ((IntPtr) buffer + 8) = 0;
      return buffer;
    }

    /// <summary>
    /// Stride of 44 bytes per entry.
    /// </summary>
    internal static unsafe QueueEntry* QueueEntryAt(CursorBuffer* buffer, uint index) => (QueueEntry*) ((int) (index * 44U) + *(int*) buffer);

    internal static unsafe CursorBufferGuard* InitCursorBufferGuard(CursorBufferGuard* guard, CursorBuffer* buffer)
    {
      *(int*) guard = (int) buffer;
      return guard;
    }

    internal static unsafe void DisposeCursorBuffer(CursorBuffer* buffer) => a(buffer);

    internal static unsafe CursorBuffer* InitCursorBuffer(CursorBuffer* buffer)
    {
      *(int*) buffer = 0;
      *(int*) ((IntPtr) buffer + 4) = 0;
      *(int*) ((IntPtr) buffer + 8) = 0;
      return buffer;
    }

    /// <summary>
    /// Stride of 24 bytes per entry.
    /// </summary>
    internal static unsafe StackEntry* StackEntryAt(RangeBuffer* buffer, uint index) => (StackEntry*) ((int) (index * 24U) + *(int*) buffer);

    internal static unsafe RangeBufferGuard* InitRangeBufferGuard(RangeBufferGuard* guard, RangeBuffer* buffer)
    {
      *(int*) guard = (int) buffer;
      return guard;
    }

    internal static unsafe void DisposeRangeBuffer(RangeBuffer* buffer) => a(buffer);

    internal static unsafe RangeBuffer* InitRangeBuffer(RangeBuffer* buffer)
    {
      *(int*) buffer = 0;
      *(int*) ((IntPtr) buffer + 4) = 0;
      *(int*) ((IntPtr) buffer + 8) = 0;
      return buffer;
    }

    /// <summary>
    /// Stride of 36 bytes per entry.
    /// </summary>
    internal static unsafe HeapEntry* HeapEntryAt(ChunkBuffer* buffer, uint index) => (HeapEntry*) ((int) (index * 36U) + *(int*) buffer);

    internal static unsafe ChunkBufferGuard* InitChunkBufferGuard(ChunkBufferGuard* guard, ChunkBuffer* buffer)
    {
      *(int*) guard = (int) buffer;
      return guard;
    }

    internal static unsafe void DisposeChunkBuffer(ChunkBuffer* buffer) => a(buffer);

    internal static unsafe ChunkBuffer* InitChunkBuffer(ChunkBuffer* buffer)
    {
      *(int*) buffer = 0;
      *(int*) ((IntPtr) buffer + 4) = 0;
      *(int*) ((IntPtr) buffer + 8) = 0;
      return buffer;
    }

    /// <summary>
    /// Hands the table to ResetTable, the same path DisposeTableHolder takes.
    /// </summary>
    internal static unsafe void DisposeTable(BucketTable* table) => ResetTable(table);

    /// <summary>
    /// Zeroes begin, end and capacity so the table starts empty with a bucket count of zero.
    /// </summary>
    internal static unsafe BucketTable* InitTable(BucketTable* table)
    {
      *(int*) table = 0;
      *(int*) ((IntPtr) table + 4) = 0;
      *(int*) ((IntPtr) table + 8) = 0;
      return table;
    }

    /// <summary>
    /// Zeroes the header's three words, which HeaderFirstSlot, HeaderSecondSlot and HeaderThirdSlot
    /// expose.
    /// </summary>
    internal static unsafe ItemHeader* InitTableHandle(ItemHeader* header)
    {
      *(int*) header = 0;
      *(int*) ((IntPtr) header + 4) = 0;
      *(int*) ((IntPtr) header + 8) = 0;
      return header;
    }

    /// <summary>
    /// The begin word sits at offset 0, the end word at 4 and the capacity word at 8, and the other
    /// handle types below share this layout.
    /// </summary>
    internal static unsafe MapEntry** ItemNodeBegin(ItemNode* node) => (MapEntry**) node;

    internal static unsafe ItemNode* InitItemNode(ItemNode* node)
    {
      *(int*) node = 0;
      *(int*) ((IntPtr) node + 4) = 0;
      *(int*) ((IntPtr) node + 8) = 0;
      return node;
    }

    internal static unsafe SetEntry** ListHeaderBegin(ListHeader* header) => (SetEntry**) header;

    internal static unsafe ListHeader* InitListHeader(ListHeader* header)
    {
      *(int*) header = 0;
      *(int*) ((IntPtr) header + 4) = 0;
      *(int*) ((IntPtr) header + 8) = 0;
      return header;
    }

    internal static unsafe ListEntry** ListHandleBegin(ListHandle* handle) => (ListEntry**) handle;

    internal static unsafe ListHandle* InitListHandle(ListHandle* handle)
    {
      *(int*) handle = 0;
      *(int*) ((IntPtr) handle + 4) = 0;
      *(int*) ((IntPtr) handle + 8) = 0;
      return handle;
    }

    internal static unsafe QueueEntry** QueueHandleBegin(QueueHandle* handle) => (QueueEntry**) handle;

    internal static unsafe QueueHandle* InitQueueHandle(QueueHandle* handle)
    {
      *(int*) handle = 0;
      *(int*) ((IntPtr) handle + 4) = 0;
      *(int*) ((IntPtr) handle + 8) = 0;
      return handle;
    }

    internal static unsafe StackEntry** QueueHeaderBegin(QueueHeader* header) => (StackEntry**) header;

    internal static unsafe QueueHeader* InitQueueHeader(QueueHeader* header)
    {
      *(int*) header = 0;
      *(int*) ((IntPtr) header + 4) = 0;
      *(int*) ((IntPtr) header + 8) = 0;
      return header;
    }

    internal static unsafe HeapEntry** HeapHandleBegin(HeapHandle* handle) => (HeapEntry**) handle;

    internal static unsafe HeapHandle* InitHeapHandle(HeapHandle* handle)
    {
      *(int*) handle = 0;
      *(int*) ((IntPtr) handle + 4) = 0;
      *(int*) ((IntPtr) handle + 8) = 0;
      return handle;
    }

    /// <summary>
    /// Capacity word at offset 8.
    /// </summary>
    internal static unsafe MapEntry** ItemNodeCapacityEnd(ItemNode* node) => (MapEntry**) ((IntPtr) node + 8);

    /// <summary>
    /// End word at offset 4.
    /// </summary>
    internal static unsafe MapEntry** ItemNodeEnd(ItemNode* node) => (MapEntry**) ((IntPtr) node + 4);

    internal static unsafe ItemNodeView* ItemNodeAsView(ItemNode* node) => (ItemNodeView*) node;

    internal static unsafe MapStorage* ItemNodeAsStorage(ItemNode* node) => (MapStorage*) node;

    /// <summary>
    /// Empty body, like the other Release helpers that follow.
    /// </summary>
    internal static unsafe void ReleaseItemNode(ItemNode* node) { }

    /// <summary>
    /// Forwards the range to a, with the buffer viewed as map storage.
    /// </summary>
    internal static unsafe void ReleaseMapEntries(SlotBuffer* buffer, MapEntry* first, MapEntry* last) => a(first, last, (MapStorage*) buffer);

    /// <summary>
    /// Capacity in elements is the span from begin to the capacity word divided by the 48-byte
    /// stride. For example, 480 bytes gives 10.
    /// </summary>
    internal static unsafe uint SlotBufferCapacity(SlotBuffer* buffer) => (uint)((*(int*) ((IntPtr) buffer + 8) - *(int*) buffer) / 48);

    internal static unsafe SetEntry** ListHeaderCapacityEnd(ListHeader* header) => (SetEntry**) ((IntPtr) header + 8);

    internal static unsafe SetEntry** ListHeaderEnd(ListHeader* header) => (SetEntry**) ((IntPtr) header + 4);

    internal static unsafe ListHeaderView* ListHeaderAsView(ListHeader* header) => (ListHeaderView*) header;

    internal static unsafe ListNode* ListHeaderAsStorage(ListHeader* header) => (ListNode*) header;

    internal static unsafe void ReleaseListHeader(ListHeader* header) { }

    internal static unsafe void ReleaseSetEntries(TripleBuffer* buffer, SetEntry* first, SetEntry* last) { }

    /// <summary>
    /// Capacity with the 12-byte stride.
    /// </summary>
    internal static unsafe uint TripleBufferCapacity(TripleBuffer* buffer) => (uint)((*(int*) ((IntPtr) buffer + 8) - *(int*) buffer) / 12);

    internal static unsafe ListEntry** ListHandleCapacityEnd(ListHandle* handle) => (ListEntry**) ((IntPtr) handle + 8);

    internal static unsafe ListEntry** ListHandleEnd(ListHandle* handle) => (ListEntry**) ((IntPtr) handle + 4);

    internal static unsafe ListHandleView* ListHandleAsView(ListHandle* handle) => (ListHandleView*) handle;

    internal static unsafe ListLink* ListHandleAsStorage(ListHandle* handle) => (ListLink*) handle;

    internal static unsafe void ReleaseListHandle(ListHandle* handle) { }

    internal static unsafe void ReleaseListEntries(TripleHandle* buffer, ListEntry* first, ListEntry* last) { }

    /// <summary>
    /// Capacity with the 56-byte stride.
    /// </summary>
    internal static unsafe uint TripleHandleCapacity(TripleHandle* buffer) => (uint)((*(int*) ((IntPtr) buffer + 8) - *(int*) buffer) / 56);

    internal static unsafe QueueEntry** QueueHandleCapacityEnd(QueueHandle* handle) => (QueueEntry**) ((IntPtr) handle + 8);

    internal static unsafe QueueEntry** QueueHandleEnd(QueueHandle* handle) => (QueueEntry**) ((IntPtr) handle + 4);

    internal static unsafe QueueHandleView* QueueHandleAsView(QueueHandle* handle) => (QueueHandleView*) handle;

    internal static unsafe MapNode* QueueHandleAsStorage(QueueHandle* handle) => (MapNode*) handle;

    internal static unsafe void ReleaseQueueHandle(QueueHandle* handle) { }

    internal static unsafe void ReleaseQueueEntries(CursorBuffer* buffer, QueueEntry* first, QueueEntry* last) { }

    /// <summary>
    /// Capacity with the 44-byte stride.
    /// </summary>
    internal static unsafe uint CursorBufferCapacity(CursorBuffer* buffer) => (uint)((*(int*) ((IntPtr) buffer + 8) - *(int*) buffer) / 44);

    internal static unsafe StackEntry** QueueHeaderCapacityEnd(QueueHeader* header) => (StackEntry**) ((IntPtr) header + 8);

    internal static unsafe StackEntry** QueueHeaderEnd(QueueHeader* header) => (StackEntry**) ((IntPtr) header + 4);

    internal static unsafe QueueHeaderView* QueueHeaderAsView(QueueHeader* header) => (QueueHeaderView*) header;

    internal static unsafe SetNode* QueueHeaderAsStorage(QueueHeader* header) => (SetNode*) header;

    internal static unsafe void ReleaseQueueHeader(QueueHeader* header) { }

    internal static unsafe void ReleaseStackEntries(RangeBuffer* buffer, StackEntry* first, StackEntry* last) { }

    /// <summary>
    /// Capacity with the 24-byte stride.
    /// </summary>
    internal static unsafe uint RangeBufferCapacity(RangeBuffer* buffer) => (uint)((*(int*) ((IntPtr) buffer + 8) - *(int*) buffer) / 24);

    internal static unsafe HeapEntry** HeapHandleCapacityEnd(HeapHandle* handle) => (HeapEntry**) ((IntPtr) handle + 8);

    internal static unsafe HeapEntry** HeapHandleEnd(HeapHandle* handle) => (HeapEntry**) ((IntPtr) handle + 4);

    internal static unsafe HeapHandleView* HeapHandleAsView(HeapHandle* handle) => (HeapHandleView*) handle;

    internal static unsafe HeapStorage* HeapHandleAsStorage(HeapHandle* handle) => (HeapStorage*) handle;

    internal static unsafe void ReleaseHeapHandle(HeapHandle* handle) { }

    internal static unsafe void ReleaseHeapEntries(ChunkBuffer* buffer, HeapEntry* first, HeapEntry* last) { }

    /// <summary>
    /// Capacity with the 36-byte stride.
    /// </summary>
    internal static unsafe uint ChunkBufferCapacity(ChunkBuffer* buffer) => (uint)((*(int*) ((IntPtr) buffer + 8) - *(int*) buffer) / 36);

    internal static unsafe ItemNodeView* ItemNodeBlockAsView(ItemNodeBlock* block) => (ItemNodeView*) block;

    internal static unsafe MapStorage* ItemNodeBlockAsStorage(ItemNodeBlock* block) => (MapStorage*) block;

    /// <summary>
    /// Same offset-8 address as ItemNodeCapacityEnd.
    /// </summary>
    internal static unsafe MapEntry** ItemNodeCapacityEndAlt(ItemNode* node) => (MapEntry**) ((IntPtr) node + 8);

    /// <summary>
    /// Same offset-0 address as ItemNodeBegin.
    /// </summary>
    internal static unsafe MapEntry** ItemNodeBeginAlt(ItemNode* node) => (MapEntry**) node;

    internal static unsafe ListHeaderView* ListHeaderBlockAsView(ListHeaderBlock* block) => (ListHeaderView*) block;

    internal static unsafe ListNode* ListHeaderBlockAsStorage(ListHeaderBlock* block) => (ListNode*) block;

    internal static unsafe SetEntry** ListHeaderCapacityEndAlt(ListHeader* header) => (SetEntry**) ((IntPtr) header + 8);

    internal static unsafe SetEntry** ListHeaderBeginAlt(ListHeader* header) => (SetEntry**) header;

    internal static unsafe ListHandleView* ListHandleBlockAsView(ListHandleBlock* block) => (ListHandleView*) block;

    internal static unsafe ListLink* ListHandleBlockAsStorage(ListHandleBlock* block) => (ListLink*) block;

    internal static unsafe ListEntry** ListHandleCapacityEndAlt(ListHandle* handle) => (ListEntry**) ((IntPtr) handle + 8);

    internal static unsafe ListEntry** ListHandleBeginAlt(ListHandle* handle) => (ListEntry**) handle;

    internal static unsafe QueueHandleView* QueueHandleBlockAsView(QueueHandleBlock* block) => (QueueHandleView*) block;

    internal static unsafe MapNode* QueueHandleBlockAsStorage(QueueHandleBlock* block) => (MapNode*) block;

    internal static unsafe QueueEntry** QueueHandleCapacityEndAlt(QueueHandle* handle) => (QueueEntry**) ((IntPtr) handle + 8);

    internal static unsafe QueueEntry** QueueHandleBeginAlt(QueueHandle* handle) => (QueueEntry**) handle;

    internal static unsafe QueueHeaderView* QueueHeaderBlockAsView(QueueHeaderBlock* block) => (QueueHeaderView*) block;

    internal static unsafe SetNode* QueueHeaderBlockAsStorage(QueueHeaderBlock* block) => (SetNode*) block;

    internal static unsafe StackEntry** QueueHeaderCapacityEndAlt(QueueHeader* header) => (StackEntry**) ((IntPtr) header + 8);

    internal static unsafe StackEntry** QueueHeaderBeginAlt(QueueHeader* header) => (StackEntry**) header;

    internal static unsafe HeapHandleView* HeapHandleBlockAsView(HeapHandleBlock* block) => (HeapHandleView*) block;

    internal static unsafe HeapStorage* HeapHandleBlockAsStorage(HeapHandleBlock* block) => (HeapStorage*) block;

    internal static unsafe HeapEntry** HeapHandleCapacityEndAlt(HeapHandle* handle) => (HeapEntry**) ((IntPtr) handle + 8);

    internal static unsafe HeapEntry** HeapHandleBeginAlt(HeapHandle* handle) => (HeapEntry**) handle;

    internal static unsafe ItemNodeView* ItemNodeAsViewAlt(ItemNode* node) => (ItemNodeView*) node;

    internal static unsafe ListHeaderView* ListHeaderAsViewAlt(ListHeader* header) => (ListHeaderView*) header;

    internal static unsafe ListHandleView* ListHandleAsViewAlt(ListHandle* handle) => (ListHandleView*) handle;

    internal static unsafe QueueHandleView* QueueHandleAsViewAlt(QueueHandle* handle) => (QueueHandleView*) handle;

    internal static unsafe QueueHeaderView* QueueHeaderAsViewAlt(QueueHeader* header) => (QueueHeaderView*) header;

    internal static unsafe HeapHandleView* HeapHandleAsViewAlt(HeapHandle* handle) => (HeapHandleView*) handle;

    internal static unsafe ItemNodeView* ItemNodeBlockAsViewAlt(ItemNodeBlock* block) => (ItemNodeView*) block;

    internal static unsafe ListHeaderView* ListHeaderBlockAsViewAlt(ListHeaderBlock* block) => (ListHeaderView*) block;

    internal static unsafe ListHandleView* ListHandleBlockAsViewAlt(ListHandleBlock* block) => (ListHandleView*) block;

    internal static unsafe QueueHandleView* QueueHandleBlockAsViewAlt(QueueHandleBlock* block) => (QueueHandleView*) block;

    internal static unsafe QueueHeaderView* QueueHeaderBlockAsViewAlt(QueueHeaderBlock* block) => (QueueHeaderView*) block;

    internal static unsafe HeapHandleView* HeapHandleBlockAsViewAlt(HeapHandleBlock* block) => (HeapHandleView*) block;

    /// <summary>
    /// Zeroes the three words and returns view. tag is not read, and the Init*Block helpers below
    /// behave the same way.
    /// </summary>
    internal static unsafe TableView* InitTableView(TableView* view, InitTag tag)
    {
      *(int*) view = 0;
      *(int*) ((IntPtr) view + 4) = 0;
      *(int*) ((IntPtr) view + 8) = 0;
      return view;
    }

    internal static unsafe ItemNodeBlock* InitItemNodeBlock(ItemNodeBlock* block, InitTag tag)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    internal static unsafe ListHeaderBlock* InitListHeaderBlock(ListHeaderBlock* block, InitTag tag)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    internal static unsafe ListHandleBlock* InitListHandleBlock(ListHandleBlock* block, InitTag tag)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    internal static unsafe QueueHandleBlock* InitQueueHandleBlock(QueueHandleBlock* block, InitTag tag)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    internal static unsafe QueueHeaderBlock* InitQueueHeaderBlock(QueueHeaderBlock* block, InitTag tag)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    internal static unsafe HeapHandleBlock* InitHeapHandleBlock(HeapHandleBlock* block, InitTag tag)
    {
      *(int*) block = 0;
      *(int*) ((IntPtr) block + 4) = 0;
      *(int*) ((IntPtr) block + 8) = 0;
      return block;
    }

    /// <summary>
    /// Empty body, as are the other Destroy*Entries helpers, so no entry in the range is changed.
    /// </summary>
    internal static unsafe void DestroySetEntries(SetEntry* first, SetEntry* last, ListNode* storage) { }

    internal static unsafe void DestroyListEntries(ListEntry* first, ListEntry* last, ListLink* storage) { }

    internal static unsafe void DestroyQueueEntries(QueueEntry* first, QueueEntry* last, MapNode* storage) { }

    internal static unsafe void DestroyStackEntries(StackEntry* first, StackEntry* last, SetNode* storage) { }

    internal static unsafe void DestroyHeapEntries(HeapEntry* first, HeapEntry* last, HeapStorage* storage) { }

    /// <summary>
    /// Zeroes the header's three words and returns it.
    /// </summary>
    internal static unsafe TableHeader* InitTableHeader(TableHeader* header)
    {
      *(int*) header = 0;
      *(int*) ((IntPtr) header + 4) = 0;
      *(int*) ((IntPtr) header + 8) = 0;
      return header;
    }

    /// <summary>
    /// Zeroes the view's three words and returns it.
    /// </summary>
    internal static unsafe ItemNodeView* InitItemNodeView(ItemNodeView* view)
    {
      *(int*) view = 0;
      *(int*) ((IntPtr) view + 4) = 0;
      *(int*) ((IntPtr) view + 8) = 0;
      return view;
    }

    /// <summary>
    /// Empty body, unlike ReleaseMapEntries, which forwards its range to a.
    /// </summary>
    internal static unsafe void ReleaseMapEntriesAlt(SlotBuffer* buffer, MapEntry* first, MapEntry* last) { }
}
