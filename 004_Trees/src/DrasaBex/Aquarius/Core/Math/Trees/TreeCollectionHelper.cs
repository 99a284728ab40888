/*
 * Walks a native list of 28-byte records and converts each record whose 32-bit field at byte
 * offset 24 is nonzero into a Tree. The non-empty trees are added to dstTrees as solid single
 * trees.
 */
using System;
using DrasaBex.Aquarius.Core.Drawing;
using DrasaBex.Aquarius.Core.Geometry;
using DrasaBex.Aquarius.Library.Gui.Controls;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.Core.Math.Trees
{
	internal partial class TreeCollectionHelper
	{
		public static unsafe void ConvertAqTreesToTreeCollection(AqTreeList* srcTrees, TreeCollection dstTrees)
		{
			uint treeIndex = 0u;
			int aqTree;
			while (true)
			{
				int currentIndex = checked((int)treeIndex);
				aqTree = *(int*)srcTrees;
				// The first two 32-bit words are treated as start and end addresses, giving (end −
				// start) / 28 records; checked arithmetic throws on overflow.
				if (currentIndex >= checked((*(int*)((byte*)srcTrees + 4) - aqTree) / 28))
				{
					break;
				}
				AqTreeNode* pAqTree = (AqTreeNode*)(unchecked(aqTree + (int)treeIndex * 28));
				if (*(int*)((byte*)pAqTree + ((nint)6 * (nint)4)) != 0)
				{
					Tree tree = new Tree();
					ConvertAqTreeToTree(pAqTree, tree);
					if (tree.Length > 0)
					{
						dstTrees.AddSolidSingleTree(tree);
					}
				}
				checked
				{
					treeIndex++;
				}
			}
		}
	}
}
