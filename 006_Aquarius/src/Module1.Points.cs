/*
 * Low-level helpers over raw memory records, most of them three 32-bit address words at offsets 0,
 * 4 and 8: the start of the elements, the end of the used part, and the end of reserved storage.
 * Each kind of element has a fixed size (12 bytes for Point3, 48 for Record48 and
 * LabeledFloatLists, 40 for LabeledBlocks, 24 for the NativeBuffer entries, 8 for doubles), and
 * that size drives the index, count and step arithmetic. Move helpers hand the three words from
 * source to destination and then zero the source, so only one record holds them afterwards. Copy
 * helpers for larger records chain these moves field by field at fixed offsets. Addresses are
 * stored and read as int, so these layouts hold only where a pointer is four bytes wide. Several
 * bind, release and view-copy methods have empty bodies and touch no memory.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe void ReleasePointerRange(PointerRange* bss)
	{
	}

	/// <summary>
	/// Sets the first and second words to bst, so the range starts empty at bst, and sets the third
	/// word to dst as its limit. The addresses are truncated to int, so this relies on 4-byte
	/// pointers.
	/// </summary>
	internal static unsafe PointerRange* InitPointerRange(PointerRange* bss, SlotPointer* bst, Cursor2* dst)
	{
		*(int*)bss = (int)bst;
		*(int*)((nint)bss + 4) = (int)bst;
		*(int*)((nint)bss + 8) = (int)dst;
		return bss;
	}

	internal static unsafe Cursor2* CursorRef(Cursor2* bss)
	{
		return bss;
	}

	internal static unsafe Allocator4* AllocatorRef(Allocator4* bss)
	{
		return bss;
	}

	/// <summary>
	/// Copies the eleven 4-byte fields at offsets 4 through 44 (two ints, then nine floats) from
	/// bst into bss. The word at offset 0 of bss keeps its old value. Returns bss so calls can
	/// chain, as CopyVertices does for each element.
	/// </summary>
	internal static unsafe Record48* CopyVertex(Record48* bss, Record48* bst)
	{
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(float*)((nint)bss + 12) = *(float*)((nint)bst + 12);
		*(float*)((nint)bss + 16) = *(float*)((nint)bst + 16);
		*(float*)((nint)bss + 20) = *(float*)((nint)bst + 20);
		*(float*)((nint)bss + 24) = *(float*)((nint)bst + 24);
		*(float*)((nint)bss + 28) = *(float*)((nint)bst + 28);
		*(float*)((nint)bss + 32) = *(float*)((nint)bst + 32);
		*(float*)((nint)bss + 36) = *(float*)((nint)bst + 36);
		*(float*)((nint)bss + 40) = *(float*)((nint)bst + 40);
		*(float*)((nint)bss + 44) = *(float*)((nint)bst + 44);
		return bss;
	}

	internal static unsafe void ExtrudeCrossSection(DrasaBex.Aquarius.Core.Math.Trees.CrossSection bss, List<DrasaBex.Aquarius.Core.Math.Vector3> bst, BlockEntry* dst) => UnusedMarker.a(bss, bst, dst);

	/// <summary>
	/// Address of element bst in an array of 8-byte SlotPointer entries, counted from the
	/// container's first word. For bst = 3 that is start + 24. The index is not checked against the
	/// end, so callers must keep it in range.
	/// </summary>
	internal static unsafe SlotPointer* SlotAt(SlotContainer* bss, uint bst) => (SlotPointer*)((int)(bst * 8u) + *(int*)bss);

	internal static unsafe void ReleaseSlot(SlotContainer* bss, SlotPointer* bst)
	{
		eif(bss, bst);
	}

	internal static unsafe Buffer122* AssignBuffer(Buffer122* bss, Buffer122* bst)
	{
		// Self-assignment is skipped, so a never receives the same buffer as both target and
		// source.
		if ((nint)bss != (nint)bst)
		{
			AllocationTag dst;
			// Only the source's first two words, its start and used end, are passed to a.
			a(bss, *(int*)bst, *(int*)((nint)bst + 4), dst);
		}
		return bss;
	}

	internal static unsafe void BindAllocator(f7* bss, Allocator4* bst)
	{
	}

	internal static unsafe SlotPointer* SlotRef(SlotPointer* bss) => bss;

	internal static unsafe Buffer122* BufferRef(Buffer122* bss) => bss;

	internal static unsafe void InsertPointRange(Buffer122* bss, Point3* bst, Point3* dst)
	{
		AllocationTag eov;
		a(bss, bst, dst, eov);
	}

	internal static unsafe void CopyAllocator(Allocator4* bss, Allocator4* bst)
	{
	}

	internal static unsafe void ReleasePointPair(Point3** bss, Point3** bst)
	{
	}

	internal static unsafe void ConstructAllocator(Allocator4* bss, Allocator4* bst, CopyFlag dst)
	{
	}

	/// <summary>
	/// Zeroes all three words first, so bss is a valid empty buffer even when a zero count returns
	/// false. For any other count it gets storage from a, sets the start and the used end to that
	/// address, and sets the storage end to start + bst * 12. For bst = 4 at address 1000 the words
	/// become 1000, 1000, 1048.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReservePoints(Buffer122* bss, uint bst)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		if (bst == 0)
		{
			return false;
		}
		// 357913941 is the largest count whose 12-byte total fits in 32 bits: 357913941 * 12 =
		// 4294967292, and one more gives 4294967304. Larger counts call d7 before any size is
		// computed.
		if (bst > 357913941)
		{
			d7();
		}
		// bss itself is passed to a, reinterpreted as an Allocator4.
		Point3* dst = a((Allocator4*)bss, bst);
		*(int*)bss = (int)dst;
		*(int*)((nint)bss + 4) = (int)dst;
		*(int*)((nint)bss + 8) = (int)((int)bst * 12 + (nint)dst);
		return true;
	}

	internal static unsafe void ConstructPointPair(Point3** bss, Point3** bst, CopyFlag dst)
	{
	}

	/// <summary>
	/// Byte distance divided by the 12-byte element size: start 1000 and end 1036 give 3. Both
	/// pointers must lie in the same array, with bst not before bss.
	/// </summary>
	internal static unsafe int PointCount(Point3* bss, Point3* bst) => (int)(((nint)bst - (nint)bss) / 12);

	/// <summary>
	/// Reorders the arguments for a: the three point pointers go first and the buffer goes last as
	/// an Allocator4. Returns a's result.
	/// </summary>
	internal static unsafe Point3* CopyPointsIntoBuffer(Buffer122* bss, Point3* bst, Point3* dst, Point3* eov)
	{
		return a(bst, dst, eov, (Allocator4*)bss);
	}

	/// <summary>
	/// Address of element bst, with elements 12 bytes apart: index 5 from 1000 is 1060. Nothing is
	/// range-checked, and a negative index steps backward.
	/// </summary>
	internal static unsafe Point3* PointAt(Point3* bss, int bst) => (Point3*)(bst * 12 + (nint)bss);

	/// <summary>
	/// Assigns each point in the half-open range bss..bst, front to back, to consecutive slots
	/// starting at dst through AssignPoint. Returns the slot just past the last one written. An
	/// empty range writes nothing and returns dst. bst must be reachable from bss in 12-byte steps,
	/// or the loop never meets it.
	/// </summary>
	internal static unsafe Point3* CopyPoints(Point3* bss, Point3* bst, Point3* dst)
	{
		Point3* eov;
		Point3* eow = dst;
		eov = bss;
		if ((nint)bss != (nint)bst)
		{
			do
			{
				AssignPoint(eow, eov);
				eow = (Point3*)((nint)eow + 12);
				eov = (Point3*)((nint)eov + 12);
			} while ((nint)eov != (nint)bst);
		}
		return eow;
	}

	/// <summary>
	/// Gives the same result as PointCount; dst does not enter the calculation.
	/// </summary>
	internal static unsafe int PointCountTagged(Point3* bss, Point3* bst, CountTag dst) => (int)(((nint)bst - (nint)bss) / 12);

	/// <summary>
	/// Moves the address stored in *bss by bst points, that is bst * 12 bytes. A negative bst moves
	/// it back.
	/// </summary>
	internal static unsafe void AdvancePoint(Point3** bss, int bst) => *(int*)bss += bst * 12;

	/// <summary>
	/// Walks forward from bss to bst, assigning into dst onward, and returns the position past the
	/// last write. The steps are the same as in CopyPoints; eov is not read.
	/// </summary>
	internal static unsafe Point3* CopyPointsBackward(Point3* bss, Point3* bst, Point3* dst, AllocatorStateB eov)
	{
		if ((nint)bss != (nint)bst)
		{
			do
			{
				AssignPoint(dst, bss);
				dst = (Point3*)((nint)dst + 12);
				bss = (Point3*)((nint)bss + 12);
			} while ((nint)bss != (nint)bst);
		}
		return dst;
	}

	/// <summary>
	/// Skips self-assignment. Otherwise it passes bst's first two words to a for bss, then returns
	/// bss.
	/// </summary>
	internal static unsafe Point3* AssignPoint(Point3* bss, Point3* bst)
	{
		if ((nint)bss != (nint)bst)
		{
			AllocationTag dst;
			a(bss, *(int*)bst, *(int*)((nint)bst + 4), dst);
		}
		return bss;
	}

	internal static unsafe void BindNode(EmptyAllocator* bss, EmptyTag* bst)
	{
	}

	internal static unsafe void AdvancePointTagged(Point3** bss, int bst, CountTag dst) => *(int*)bss += bst * 12;

	internal static unsafe Point3* PointBegin(Point3* bss) => bss;

	internal static unsafe void InsertVertices(Point3* bss, Record48* bst, Record48* dst)
	{
		AllocationTag eov;
		a(bss, bst, dst, eov);
	}

	internal static unsafe void ConnectNodes(EmptyTag* bss, EmptyTag* bst)
	{
	}

	/// <summary>
	/// Builds the new point through b at the current used end, the word at offset 4, then moves
	/// that end forward by 12. The storage end is never consulted, so the caller must make sure
	/// there is room for one more point.
	/// </summary>
	internal static unsafe void AppendPoint(PointList* bss, Point3* bst)
	{
		b((Point3*)*(int*)((nint)bss + 4), bst);
		*(int*)((nint)bss + 4) = *(int*)((nint)bss + 4) + 12;
	}

	internal static unsafe void ReleaseVertexPair(Record48** bss, Record48** bst)
	{
	}

	internal static unsafe void ConstructNode(EmptyTag* bss, EmptyTag* bst, CopyFlag dst)
	{
	}

	internal static unsafe Point3* PointEnd(Point3* bss) => bss;

	internal static unsafe void AssignPointRange(Allocator4* bss, Point3* bst, Point3* dst) => b(bst, dst);

	internal static unsafe void ConstructVertexPair(Record48** bss, Record48** bst, CopyFlag dst)
	{
	}

	/// <summary>
	/// Byte distance over the 48-byte vertex size: 1000 to 1144 gives 3.
	/// </summary>
	internal static unsafe int VertexCount(Record48* bss, Record48* bst) => (int)(((nint)bst - (nint)bss) / 48);

	/// <summary>
	/// Element bst of a 48-byte vertex array: index 2 from 1000 is 1096.
	/// </summary>
	internal static unsafe Record48* VertexAt(Record48* bss, int bst) => (Record48*)(bst * 48 + (nint)bss);

	/// <summary>
	/// Walks like CopyPoints but in 48-byte steps and copies each vertex with CopyVertex, so the
	/// word at offset 0 of each destination is kept.
	/// </summary>
	internal static unsafe Record48* CopyVertices(Record48* bss, Record48* bst, Record48* dst)
	{
		Record48* eov;
		Record48* eow = dst;
		eov = bss;
		if ((nint)bss != (nint)bst)
		{
			do
			{
				CopyVertex(eow, eov);
				eow = (Record48*)((nint)eow + 48);
				eov = (Record48*)((nint)eov + 48);
			} while ((nint)eov != (nint)bst);
		}
		return eow;
	}

	internal static unsafe int VertexCountTagged(Record48* bss, Record48* bst, CountTag dst) => (int)(((nint)bst - (nint)bss) / 48);

	/// <summary>
	/// Shifts the stored address by bst * 48 bytes.
	/// </summary>
	internal static unsafe void AdvanceVertex(Record48** bss, int bst) => *(int*)bss += bst * 48;

	/// <summary>
	/// Forward copy with the same steps as CopyVertices; eov is not read.
	/// </summary>
	internal static unsafe Record48* CopyVerticesBackward(Record48* bss, Record48* bst, Record48* dst, AllocatorStateB eov)
	{
		if ((nint)bss != (nint)bst)
		{
			do
			{
				CopyVertex(dst, bss);
				dst = (Record48*)((nint)dst + 48);
				bss = (Record48*)((nint)bss + 48);
			} while ((nint)bss != (nint)bst);
		}
		return dst;
	}

	internal static unsafe void AdvanceVertexTagged(Record48** bss, int bst, CountTag dst) => *(int*)bss += bst * 48;

	/// <summary>
	/// Zeroes all three address words, so the range reads as empty with no storage.
	/// </summary>
	internal static unsafe anz* ClearRange(anz* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void ResetRange(anz* bss) => b((BlockVector*)bss);

	internal static unsafe an0* ClearSlot0(an0* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void ResetSlot0(an0* bss) => a((AqTreeList*)bss);

	internal static unsafe void ResetFlagSlot1(an1* bss) => b((BlockVector*)bss);

	/// <summary>
	/// Moves the 12-byte block vector at offset 0 with MoveAssignBlock, then copies the byte at
	/// offset 12 by value.
	/// </summary>
	internal static unsafe an1* CopyFlagSlot1(an1* bss, an1* bst)
	{
		MoveAssignBlock((BlockVector*)bss, (BlockVector*)bst);
		*(byte*)((nint)bss + 12) = *(byte*)((nint)bst + 12);
		return bss;
	}

	internal static unsafe an3* ClearSlot3(an3* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void ResetSlot3(an3* bss) => a((AqTreeList*)bss);

	internal static unsafe an3* CopySlot3(an3* bss, an3* bst)
	{
		a((AqTreeList*)bss, (AqTreeList*)bst);
		return bss;
	}

	/// <summary>
	/// Passes only the ByteBuffer at offset 4 to b. The int at offset 0 is not touched.
	/// </summary>
	internal static unsafe void ReleaseSlot4(an4* bss) => b((ByteBuffer*)((nint)bss + 4));

	/// <summary>
	/// Copies the leading int by value, then moves the ByteBuffer at offset 4 out of bst with
	/// MoveByteRangeFrom.
	/// </summary>
	internal static unsafe an4* CopySlot4(an4* bss, an4* bst)
	{
		*(int*)bss = *(int*)bst;
		MoveByteRangeFrom((ByteBuffer*)((nint)bss + 4), (ByteBuffer*)((nint)bst + 4));
		return bss;
	}

	/// <summary>
	/// Reports whether bst is non-null; bss is not read. The U1 marshaling sends the bool across
	/// native boundaries as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullSlot6(NativeHandle* bss, an6* bst) => (nint)bst != 0;

	/// <summary>
	/// Only the first word is zeroed, unlike the three-word clears.
	/// </summary>
	internal static unsafe an7* ClearSlot7(an7* bss)
	{
		*(int*)bss = 0;
		return bss;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullSlot9(NativeHandle* bss, an9* bst) => (nint)bst != 0;

	/// <summary>
	/// Passes the EffectStore at offset 4 to b and leaves the leading byte alone.
	/// </summary>
	internal static unsafe void ReleaseFlagSlot(aoa* bss) => b((EffectStore*)((nint)bss + 4));

	/// <summary>
	/// Copies the flag byte at offset 0 by value, then hands the EffectStore at offset 4 of both
	/// records to a.
	/// </summary>
	internal static unsafe aoa* CopyFlagSlot(aoa* bss, aoa* bst)
	{
		*(byte*)bss = *(byte*)bst;
		a((EffectStore*)((nint)bss + 4), (EffectStore*)((nint)bst + 4));
		return bss;
	}

	internal static unsafe aoc* ClearSlotC(aoc* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void ResetSlotC(aoc* bss) => b((EffectStore*)bss);

	internal static unsafe aoc* CopySlotC(aoc* bss, aoc* bst)
	{
		a((EffectStore*)bss, (EffectStore*)bst);
		return bss;
	}

	/// <summary>
	/// Only the AqTreeList at offset 8 is passed to a. The int at 0 and the byte at 4 are left as
	/// they are.
	/// </summary>
	internal static unsafe void ReleaseSlotE(aoe* bss) => a((AqTreeList*)((nint)bss + 8));

	/// <summary>
	/// Copies the int at 0 and the byte at 4 by value, then passes the AqTreeList at offset 8 of
	/// both records to a.
	/// </summary>
	internal static unsafe aoe* CopySlotE(aoe* bss, aoe* bst)
	{
		*(int*)bss = *(int*)bst;
		*(byte*)((nint)bss + 4) = *(byte*)((nint)bst + 4);
		a((AqTreeList*)((nint)bss + 8), (AqTreeList*)((nint)bst + 8));
		return bss;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullSlotG(NativeHandle* bss, aog* bst) => (nint)bst != 0;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullSlotH(NativeHandle* bss, aoh* bst) => (nint)bst != 0;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNonNullSlotI(NativeHandle* bss, aoi* bst) => (nint)bst != 0;

	/// <summary>
	/// Writes 1.0 at offset 8 and 0.0 at offset 16. The first eight bytes keep whatever they held.
	/// </summary>
	internal static unsafe void SetUnitScale(DoublePairEntry* bss)
	{
		*(double*)((nint)bss + 8) = 1;
		*(double*)((nint)bss + 16) = 0;
	}

	/// <summary>
	/// Sets the byte at 0 to 1, the int at 4 to 0, and both doubles at 8 and 16 to 0. Every field
	/// up to offset 24 is written.
	/// </summary>
	internal static unsafe RescaleParameters* ResetTransform(RescaleParameters* bss)
	{
		*(sbyte*)bss = 1;
		*(int*)((nint)bss + 4) = 0;
		*(double*)((nint)bss + 8) = 0;
		*(double*)((nint)bss + 16) = 0;
		return bss;
	}

	/// <summary>
	/// Stores -1 rather than 0, so this reset value differs from the zero-filled state the Clear
	/// helpers produce.
	/// </summary>
	internal static unsafe aow* ResetIndexW(aow* bss)
	{
		*(int*)bss = -1;
		return bss;
	}

	internal static unsafe aox* ResetIndexX(aox* bss)
	{
		*(int*)bss = -1;
		return bss;
	}

	/// <summary>
	/// Copies the leading part through a on its aol view and the int at 88 by value. It then moves
	/// the DoubleVector at 92 out of bst, which leaves that vector zeroed in the source.
	/// </summary>
	internal static unsafe aos* CopyRecordS(aos* bss, aos* bst)
	{
		a((aol*)bss, (aol*)bst);
		*(int*)((nint)bss + 88) = *(int*)((nint)bst + 88);
		MoveAssignDoubles((DoubleVector*)((nint)bss + 92), (DoubleVector*)((nint)bst + 92));
		return bss;
	}

	/// <summary>
	/// Moves the two 12-byte NativeBuffers at offsets 0 and 12; each source buffer is zeroed
	/// afterwards.
	/// </summary>
	internal static unsafe aom* CopyPairRecord(aom* bss, aom* bst)
	{
		MoveAssignJ((NativeBuffer*)bss, (NativeBuffer*)bst);
		MoveAssignJ((NativeBuffer*)((nint)bss + 12), (NativeBuffer*)((nint)bst + 12));
		return bss;
	}

	/// <summary>
	/// Moves the NativeBuffers at 0 and 12, copies the int at 24 by value, then moves the BoolList
	/// at 28 through MoveIntVector. CopyRecordV has the same body for aov.
	/// </summary>
	internal static unsafe aot* CopyWideRecord(aot* bss, aot* bst)
	{
		MoveAssignJ((NativeBuffer*)bss, (NativeBuffer*)bst);
		MoveAssignJ((NativeBuffer*)((nint)bss + 12), (NativeBuffer*)((nint)bst + 12));
		*(int*)((nint)bss + 24) = *(int*)((nint)bst + 24);
		MoveIntVector((BoolList*)((nint)bss + 28), (BoolList*)((nint)bst + 28));
		return bss;
	}

	/// <summary>
	/// Same leading steps as CopyRecordS. It then copies the CharBuffer2 at 92 through bgy and
	/// moves the BoolList at 116, so 24 bytes separate the two.
	/// </summary>
	internal static unsafe aou* CopyColorRecord(aou* bss, aou* bst)
	{
		a((aol*)bss, (aol*)bst);
		*(int*)((nint)bss + 88) = *(int*)((nint)bst + 88);
		bgy((CharBuffer2*)((nint)bss + 92), (CharBuffer2*)((nint)bst + 92));
		MoveIntVector((BoolList*)((nint)bss + 116), (BoolList*)((nint)bst + 116));
		return bss;
	}

	internal static unsafe aov* CopyRecordV(aov* bss, aov* bst)
	{
		MoveAssignJ((NativeBuffer*)bss, (NativeBuffer*)bst);
		MoveAssignJ((NativeBuffer*)((nint)bss + 12), (NativeBuffer*)((nint)bst + 12));
		*(int*)((nint)bss + 24) = *(int*)((nint)bst + 24);
		MoveIntVector((BoolList*)((nint)bss + 28), (BoolList*)((nint)bst + 28));
		return bss;
	}

	/// <summary>
	/// The int header is copied. Both vectors and the LabeledBlocksVector at 28 are moved out of the source.
	/// </summary>
	internal static unsafe aoy* CopyRecordY(aoy* bss, aoy* bst)
	{
		*(int*)bss = *(int*)bst;
		MoveIntVector((BoolList*)((nint)bss + 4), (BoolList*)((nint)bst + 4));
		MoveIntVector((BoolList*)((nint)bss + 16), (BoolList*)((nint)bst + 16));
		MoveAssign5((LabeledBlocksVector*)((nint)bss + 28), (LabeledBlocksVector*)((nint)bst + 28));
		return bss;
	}

	/// <summary>
	/// Passes only the LabeledFloatListsVector at offset 4 to a; the leading int is left.
	/// </summary>
	internal static unsafe void ReleaseRecordZ(aoz* bss) => a((LabeledFloatListsVector*)((nint)bss + 4));

	/// <summary>
	/// Copies the leading int by value, then moves the vector at offset 4 with MoveAssign4, which
	/// leaves bst's vector zeroed.
	/// </summary>
	internal static unsafe aoz* CopyRecordZ(aoz* bss, aoz* bst)
	{
		*(int*)bss = *(int*)bst;
		MoveAssign4((LabeledFloatListsVector*)((nint)bss + 4), (LabeledFloatListsVector*)((nint)bst + 4));
		return bss;
	}

	/// <summary>
	/// Copies only the doubles at offsets 8 and 16, the same pair SetUnitScale writes. Bytes 0 to 7
	/// of bss are kept.
	/// </summary>
	internal static unsafe DoublePairEntry* CopyPoint2(DoublePairEntry* bss, DoublePairEntry* bst)
	{
		*(double*)((nint)bss + 8) = *(double*)((nint)bst + 8);
		*(double*)((nint)bss + 16) = *(double*)((nint)bst + 16);
		return bss;
	}

	/// <summary>
	/// The implied layout is 40 bytes: a CharBuffer2 at 0, an int at 24 and a 12-byte BlockVector
	/// at 28. That matches the 40-byte stride in Count5.
	/// </summary>
	internal static unsafe LabeledBlocks* CopyItem2(LabeledBlocks* bss, LabeledBlocks* bst)
	{
		bgy((CharBuffer2*)bss, (CharBuffer2*)bst);
		*(int*)((nint)bss + 24) = *(int*)((nint)bst + 24);
		MoveAssignBlock((BlockVector*)((nint)bss + 28), (BlockVector*)((nint)bst + 28));
		return bss;
	}

	/// <summary>
	/// The implied layout is 48 bytes: a CharBuffer2 at 0 and two 12-byte ChannelTail buffers at 24
	/// and 36. That matches the 48-byte stride of Count4 and DestroyRange4.
	/// </summary>
	internal static unsafe LabeledFloatLists* CopyItem3(LabeledFloatLists* bss, LabeledFloatLists* bst)
	{
		bgy((CharBuffer2*)bss, (CharBuffer2*)bst);
		MoveIntBuffer((ChannelTail*)((nint)bss + 24), (ChannelTail*)((nint)bst + 24));
		MoveIntBuffer((ChannelTail*)((nint)bss + 36), (ChannelTail*)((nint)bst + 36));
		return bss;
	}

	/// <summary>
	/// Empty when the start word equals the used-end word; the storage end is not compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty4(LabeledFloatListsVector* bss) => *(int*)bss == *(int*)((nint)bss + 4);

	internal static unsafe void Release4(LabeledFloatListsVector* bss) => a(bss);

	/// <summary>
	/// Self-move is skipped, because otherwise a would run on the source and the zeroing would then
	/// wipe the only copy. For distinct records, a runs on the old destination while its words are
	/// still intact. The source's three words are then copied over and zeroed, so only bss holds
	/// the addresses.
	/// </summary>
	internal static unsafe LabeledFloatListsVector* MoveAssign4(LabeledFloatListsVector* bss, LabeledFloatListsVector* bst)
	{
		if ((nint)bss != (nint)bst)
		{
			a(bss);
			*(int*)bss = *(int*)bst;
			*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
			*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
			*(int*)bst = 0;
			*(int*)((nint)bst + 4) = 0;
			*(int*)((nint)bst + 8) = 0;
		}
		return bss;
	}

	internal static unsafe LabeledFloatListsVector* Clear4(LabeledFloatListsVector* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty5(LabeledBlocksVector* bss) => *(int*)bss == *(int*)((nint)bss + 4);

	internal static unsafe void Release5(LabeledBlocksVector* bss) => a(bss);

	internal static unsafe LabeledBlocksVector* MoveAssign5(LabeledBlocksVector* bss, LabeledBlocksVector* bst)
	{
		if ((nint)bss != (nint)bst)
		{
			a(bss);
			*(int*)bss = *(int*)bst;
			*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
			*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
			*(int*)bst = 0;
			*(int*)((nint)bst + 4) = 0;
			*(int*)((nint)bst + 8) = 0;
		}
		return bss;
	}

	internal static unsafe LabeledBlocksVector* Clear5(LabeledBlocksVector* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	/// <summary>
	/// Element bst of the double array, counted from the first word: index 4 is start + 32.
	/// DoubleRefAt computes the same address.
	/// </summary>
	internal static unsafe double* DoubleAt(DoubleVector* bss, uint bst) => (double*)((int)(bst * 8u) + *(int*)bss);

	internal static unsafe double* DoubleRefAt(DoubleVector* bss, uint bst) => (double*)((int)(bst * 8u) + *(int*)bss);

	/// <summary>
	/// Used count from the start and used-end words, with a right shift by 3 dividing by 8: 1000 to
	/// 1040 gives 5.
	/// </summary>
	internal static unsafe uint CountDoubles(DoubleVector* bss) => (uint)((*(int*)((nint)bss + 4) - *(int*)bss) >> 3);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyDoubles(DoubleVector* bss) => *(int*)bss == *(int*)((nint)bss + 4);

	/// <summary>
	/// Only the address of bst is stored, so the wrapper is valid only while that DoubleVector stays in
	/// place.
	/// </summary>
	internal static unsafe aon* WrapDoubles(aon* bss, DoubleVector* bst)
	{
		*(int*)bss = (int)bst;
		return bss;
	}

	internal static unsafe void ReleaseDoubles(DoubleVector* bss) => a(bss);

	/// <summary>
	/// Same self check, a call and zeroing of the source as MoveAssign4, applied to a vector of
	/// doubles.
	/// </summary>
	internal static unsafe DoubleVector* MoveAssignDoubles(DoubleVector* bss, DoubleVector* bst)
	{
		if ((nint)bss != (nint)bst)
		{
			a(bss);
			*(int*)bss = *(int*)bst;
			*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
			*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
			*(int*)bst = 0;
			*(int*)((nint)bst + 4) = 0;
			*(int*)((nint)bst + 8) = 0;
		}
		return bss;
	}

	internal static unsafe DoubleVector* ClearDoubles(DoubleVector* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyJ(NativeBuffer* bss) => *(int*)bss == *(int*)((nint)bss + 4);

	internal static unsafe void ReleaseJ(NativeBuffer* bss) => a(bss);

	/// <summary>
	/// Same move pattern for NativeBuffer. CopyPairRecord, CopyWideRecord and CopyRecordV depend on
	/// it leaving each source zeroed.
	/// </summary>
	internal static unsafe NativeBuffer* MoveAssignJ(NativeBuffer* bss, NativeBuffer* bst)
	{
		if ((nint)bss != (nint)bst)
		{
			a(bss);
			*(int*)bss = *(int*)bst;
			*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
			*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
			*(int*)bst = 0;
			*(int*)((nint)bst + 4) = 0;
			*(int*)((nint)bst + 8) = 0;
		}
		return bss;
	}

	internal static unsafe NativeBuffer* ClearJ(NativeBuffer* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	/// <summary>
	/// Returns the address of the view's second word at offset 4, not the value stored there.
	/// </summary>
	internal static unsafe LabeledFloatLists** ViewAfterFirst6(LabeledFloatListsView* bss) => (LabeledFloatLists**)((nint)bss + 4);

	internal static unsafe LabeledFloatLists** ViewBegin6(LabeledFloatListsView* bss) => (LabeledFloatLists**)bss;

	internal static unsafe LabeledFloatListsAllocator* CastToView7(LabeledFloatListsView* bss) => (LabeledFloatListsAllocator*)bss;

	internal static unsafe void BindView6(LabeledFloatListsView* bss, LabeledFloatListsAllocator* bst)
	{
	}

	internal static unsafe LabeledFloatListsView* ClearView6(LabeledFloatListsView* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	/// <summary>
	/// Takes the three words with no self check and no call to a, so bss is treated as holding
	/// nothing yet, and dst is not read. bst is zeroed afterwards.
	/// </summary>
	internal static unsafe void MoveConstruct4(LabeledFloatListsVector* bss, LabeledFloatListsVector* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe LabeledBlocks** ViewAfterFirst8(LabeledBlocksView* bss) => (LabeledBlocks**)((nint)bss + 4);

	internal static unsafe LabeledBlocks** ViewBegin8(LabeledBlocksView* bss) => (LabeledBlocks**)bss;

	internal static unsafe LabeledBlocksAllocator* CastToView9(LabeledBlocksView* bss) => (LabeledBlocksAllocator*)bss;

	internal static unsafe void BindView8(LabeledBlocksView* bss, LabeledBlocksAllocator* bst)
	{
	}

	internal static unsafe LabeledBlocksView* ClearView8(LabeledBlocksView* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void MoveConstruct5(LabeledBlocksVector* bss, LabeledBlocksVector* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe double** ViewAfterFirstA(DoubleVectorView* bss) => (double**)((nint)bss + 4);

	internal static unsafe double** ViewBeginA(DoubleVectorView* bss) => (double**)bss;

	internal static unsafe double** ViewBeginAAlt(DoubleVectorView* bss) => (double**)bss;

	internal static unsafe DoubleAllocator* CastToViewB(DoubleVectorView* bss) => (DoubleAllocator*)bss;

	internal static unsafe void BindViewA(DoubleVectorView* bss, DoubleAllocator* bst)
	{
	}

	internal static unsafe DoubleVectorView* ClearViewA(DoubleVectorView* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void MoveConstructDoubles(DoubleVector* bss, DoubleVector* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe DoublePairEntry** ViewAfterFirstC(DoublePairEntryView* bss) => (DoublePairEntry**)((nint)bss + 4);

	internal static unsafe DoublePairEntry** ViewBeginC(DoublePairEntryView* bss) => (DoublePairEntry**)bss;

	internal static unsafe DoublePairEntryAllocator* CastToViewD(DoublePairEntryView* bss) => (DoublePairEntryAllocator*)bss;

	internal static unsafe void BindViewC(DoublePairEntryView* bss, DoublePairEntryAllocator* bst)
	{
	}

	internal static unsafe DoublePairEntryView* ClearViewC(DoublePairEntryView* bss)
	{
		*(int*)bss = 0;
		*(int*)((nint)bss + 4) = 0;
		*(int*)((nint)bss + 8) = 0;
		return bss;
	}

	internal static unsafe void MoveConstructJ(NativeBuffer* bss, NativeBuffer* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe LabeledFloatListsAllocator* CastToViewE(LabeledFloatListsStorage* bss) => (LabeledFloatListsAllocator*)bss;

	/// <summary>
	/// Returns the address of the third word at offset 8. Together with ViewBegin6 and
	/// ViewAfterFirst6, this exposes every word of the view.
	/// </summary>
	internal static unsafe LabeledFloatLists** ViewEnd6(LabeledFloatListsView* bss) => (LabeledFloatLists**)((nint)bss + 8);

	internal static unsafe LabeledFloatLists** ViewAfterFirst6B(LabeledFloatListsView* bss) => (LabeledFloatLists**)((nint)bss + 4);

	internal static unsafe LabeledFloatLists** ViewBegin6B(LabeledFloatListsView* bss) => (LabeledFloatLists**)bss;

	internal static unsafe LabeledFloatListsPointers* CastToViewF(LabeledFloatListsView* bss) => (LabeledFloatListsPointers*)bss;

	internal static unsafe void ResetView6(LabeledFloatListsView* bss)
	{
	}

	/// <summary>
	/// Passes each 48-byte element in bst..dst to a with 0u, front to back. Equal pointers make it
	/// do nothing, and dst must lie a whole number of elements past bst.
	/// </summary>
	internal static unsafe void DestroyRange4(LabeledFloatListsVector* bss, LabeledFloatLists* bst, LabeledFloatLists* dst)
	{
		LabeledFloatLists* eov = bst;
		if ((nint)bst != (nint)dst)
		{
			do
			{
				a(eov, 0u);
				eov = (LabeledFloatLists*)((nint)eov + 48);
			} while ((nint)eov != (nint)dst);
		}
	}

	/// <summary>
	/// Measures from the start to the storage end at offset 8, not the used end, in 48-byte units:
	/// 1000 to 1192 gives 4.
	/// </summary>
	internal static unsafe uint Count4(LabeledFloatListsVector* bss) => (uint)((*(int*)((nint)bss + 8) - *(int*)bss) / 48);

	internal static unsafe void MoveConstruct4B(LabeledFloatListsVector* bss, LabeledFloatListsVector* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe LabeledBlocksAllocator* CastToView9B(LabeledBlocksStorage* bss) => (LabeledBlocksAllocator*)bss;

	internal static unsafe LabeledBlocks** ViewEnd8(LabeledBlocksView* bss) => (LabeledBlocks**)((nint)bss + 8);

	internal static unsafe LabeledBlocks** ViewAfterFirst8B(LabeledBlocksView* bss) => (LabeledBlocks**)((nint)bss + 4);

	internal static unsafe LabeledBlocks** ViewBegin8B(LabeledBlocksView* bss) => (LabeledBlocks**)bss;

	internal static unsafe LabeledBlocksPointers* CastToViewAh(LabeledBlocksView* bss) => (LabeledBlocksPointers*)bss;

	internal static unsafe void ResetView8(LabeledBlocksView* bss)
	{
	}

	/// <summary>
	/// Hands the whole range to a, with the vector reinterpreted as LabeledBlocksAllocator;
	/// DestroyRange4 loops itself instead.
	/// </summary>
	internal static unsafe void DestroyRange5(LabeledBlocksVector* bss, LabeledBlocks* bst, LabeledBlocks* dst) => a(bst, dst, (LabeledBlocksAllocator*)bss);

	/// <summary>
	/// Storage end minus start, divided by 40: 1000 to 1120 gives 3.
	/// </summary>
	internal static unsafe uint Count5(LabeledBlocksVector* bss) => (uint)((*(int*)((nint)bss + 8) - *(int*)bss) / 40);

	internal static unsafe void MoveConstruct5B(LabeledBlocksVector* bss, LabeledBlocksVector* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe DoubleAllocator* CastToViewPb(DoubleStorage* bss) => (DoubleAllocator*)bss;

	internal static unsafe double** ViewEndA(DoubleVectorView* bss) => (double**)((nint)bss + 8);

	/// <summary>
	/// Returns the address of the word at offset 4, the same address ViewAfterFirstA gives.
	/// </summary>
	internal static unsafe double** ViewBeginA3(DoubleVectorView* bss) => (double**)((nint)bss + 4);

	internal static unsafe DoublePointers* CastToViewJ(DoubleVectorView* bss) => (DoublePointers*)bss;

	internal static unsafe DoublePointers* CastToViewJB(DoubleVectorView* bss) => (DoublePointers*)bss;

	internal static unsafe void ResetViewA(DoubleVectorView* bss)
	{
	}

	internal static unsafe void DestroyDoubles(DoubleVector* bss, double* bst, double* dst)
	{
	}

	/// <summary>
	/// Capacity in doubles: storage end minus start, shifted right by 3. CountDoubles uses the used
	/// end instead.
	/// </summary>
	internal static unsafe uint CountDoubles2(DoubleVector* bss) => (uint)((*(int*)((nint)bss + 8) - *(int*)bss) >> 3);

	internal static unsafe void MoveConstructDoublesB(DoubleVector* bss, DoubleVector* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe DoublePairEntryAllocator* CastToViewD2(DoublePairEntryStorage* bss) => (DoublePairEntryAllocator*)bss;

	internal static unsafe DoublePairEntry** ViewEndC(DoublePairEntryView* bss) => (DoublePairEntry**)((nint)bss + 8);

	internal static unsafe DoublePairEntry** ViewAfterFirstC2(DoublePairEntryView* bss) => (DoublePairEntry**)((nint)bss + 4);

	internal static unsafe DoublePairEntry** ViewBeginC2(DoublePairEntryView* bss) => (DoublePairEntry**)bss;

	internal static unsafe DoublePairEntryPointers* CastToViewL(DoublePairEntryView* bss) => (DoublePairEntryPointers*)bss;

	internal static unsafe void ResetViewC(DoublePairEntryView* bss)
	{
	}

	internal static unsafe void DestroyRangeJ(NativeBuffer* bss, DoublePairEntry* bst, DoublePairEntry* dst)
	{
	}

	/// <summary>
	/// Capacity in 24-byte entries, measured to the storage end: 1000 to 1072 gives 3.
	/// </summary>
	internal static unsafe uint CountJ(NativeBuffer* bss) => (uint)((*(int*)((nint)bss + 8) - *(int*)bss) / 24);

	internal static unsafe void MoveConstructJB(NativeBuffer* bss, NativeBuffer* bst, Allocator dst)
	{
		*(int*)bss = *(int*)bst;
		*(int*)((nint)bss + 4) = *(int*)((nint)bst + 4);
		*(int*)((nint)bss + 8) = *(int*)((nint)bst + 8);
		*(int*)bst = 0;
		*(int*)((nint)bst + 4) = 0;
		*(int*)((nint)bst + 8) = 0;
	}

	internal static unsafe LabeledFloatListsPointers* CastToViewF2(LabeledFloatListsStorage* bss) => (LabeledFloatListsPointers*)bss;

	internal static unsafe LabeledFloatLists** ViewEnd6B(LabeledFloatListsView* bss) => (LabeledFloatLists**)((nint)bss + 8);

	internal static unsafe LabeledFloatListsPointers* CastToViewF3(LabeledFloatListsView* bss) => (LabeledFloatListsPointers*)bss;

	/// <summary>
	/// The body is empty, so no words of bst reach bss.
	/// </summary>
	internal static unsafe void CopyView6(LabeledFloatListsView* bss, LabeledFloatListsView* bst)
	{
	}

	internal static unsafe LabeledBlocksPointers* CastToViewAh2(LabeledBlocksStorage* bss) => (LabeledBlocksPointers*)bss;

	internal static unsafe LabeledBlocks** ViewEnd8B(LabeledBlocksView* bss) => (LabeledBlocks**)((nint)bss + 8);

	internal static unsafe LabeledBlocksPointers* CastToViewAh3(LabeledBlocksView* bss) => (LabeledBlocksPointers*)bss;

	internal static unsafe void CopyView8(LabeledBlocksView* bss, LabeledBlocksView* bst)
	{
	}

	internal static unsafe DoublePointers* CastToViewJ2(DoubleStorage* bss) => (DoublePointers*)bss;

	internal static unsafe DoublePointers* CastToViewJ3(DoubleStorage* bss) => (DoublePointers*)bss;

	internal static unsafe double** ViewEndA2(DoubleVectorView* bss) => (double**)((nint)bss + 8);

	internal static unsafe void CopyViewA(DoubleVectorView* bss, DoubleVectorView* bst)
	{
	}

	internal static unsafe DoublePairEntryPointers* CastToViewL2(DoublePairEntryStorage* bss) => (DoublePairEntryPointers*)bss;

	internal static unsafe DoublePairEntry** ViewEndC2(DoublePairEntryView* bss) => (DoublePairEntry**)((nint)bss + 8);

	internal static unsafe DoublePairEntryPointers* CastToViewL3(DoublePairEntryView* bss) => (DoublePairEntryPointers*)bss;

	internal static unsafe void CopyViewC(DoublePairEntryView* bss, DoublePairEntryView* bst)
	{
	}

	internal static unsafe LabeledFloatListsPointers* CastToViewF4(LabeledFloatListsStorage* bss) => (LabeledFloatListsPointers*)bss;

	internal static unsafe LabeledBlocksPointers* CastToViewAh4(LabeledBlocksStorage* bss) => (LabeledBlocksPointers*)bss;

	internal static unsafe DoublePairEntryPointers* CastToViewL4(DoublePairEntryStorage* bss) => (DoublePairEntryPointers*)bss;

	/// <summary>
	/// Each of these returns its argument unchanged.
	/// </summary>
	internal static unsafe LabeledFloatListsVector* SelfRef4(LabeledFloatListsVector* bss) => bss;

	internal static unsafe LabeledFloatListsVector* SelfRef4B(LabeledFloatListsVector* bss) => bss;

	internal static unsafe LabeledBlocksVector* SelfRef5(LabeledBlocksVector* bss) => bss;

	internal static unsafe LabeledBlocksVector* SelfRef5B(LabeledBlocksVector* bss) => bss;

	internal static unsafe DoubleVector* SelfRefDoubles(DoubleVector* bss) => bss;

	internal static unsafe DoubleVector* SelfRefDoublesB(DoubleVector* bss) => bss;

	internal static unsafe NativeBuffer* SelfRefJ(NativeBuffer* bss) => bss;

	internal static unsafe NativeBuffer* SelfRefJB(NativeBuffer* bss) => bss;
}
