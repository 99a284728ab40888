/*
 * Checks that four 28-byte tree records, written into memory held by a NativeMessage, become trees
 * in a TreeCollection. Only records with a nonzero int at +24 and at least one point are kept, and
 * they keep their order.
 */
using System;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Core.Math.Trees;
using Xunit;

/// <summary>
///   Job 4.3: native tree records (28 bytes: points vector at +0, id at +12, parent at +16, a
///   nonzero int at +24 when the record holds a tree) into a TreeCollection.
/// </summary>
public class TreeRecordTests
{
    private static unsafe void Tree(AnalysisEngine.NativeMessage message, byte* record, int id, int flag, params float[] points)
    {
        // Each float becomes 4 raw bytes and is passed to message.Vector at the record start. The
        // parent id is always id - 1.
        var bytes = new byte[points.Length * 4];
        Buffer.BlockCopy(points, 0, bytes, 0, bytes.Length);
        message.Vector(record, bytes);
        *(int*)(record + 12) = id;
        *(int*)(record + 16) = id - 1;
        *(int*)(record + 24) = flag;
    }

    [Fact]
    public unsafe void RecordsBecomeTreesSkippingUnflaggedAndEmpty()
    {
        using (var message = new AnalysisEngine.NativeMessage())
        {
            var records = new byte[4 * 28];
            var list = message.Alloc(12);
            message.Vector(list, records);
            // The first int of the 12-byte list is read as the address of the 112 bytes handed to
            // Vector, so each record lies 28 bytes after the previous one.
            var first = (byte*)*(int*)list;
            Tree(message, first, 7, 1, 1, 2, 3, 4, 5, 6);
            Tree(message, first + 28, 8, 0, 9, 9, 9);
            Tree(message, first + 56, 9, 1);
            Tree(message, first + 84, 10, 2, 0, 0, 1);

            var trees = new TreeCollection();
            TreeCollectionHelper.ConvertAqTreesToTreeCollection((AqTreeList*)list, trees);

            // Id 8 is dropped for its flag of 0 and id 9 for having no points. Id 10 is kept with
            // a flag of 2, so any nonzero flag counts.
            Assert.Equal(2, trees.Trees.Count);
            Assert.Equal(7, trees.Trees[0].Id);
            Assert.Equal(6, trees.Trees[0].ParentId);
            Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) }, trees.Trees[0].Points);
            Assert.Equal(10, trees.Trees[1].Id);
            // Three floats make a single point.
            Assert.Equal(1, trees.Trees[1].Length);
        }
    }
}
