/*
 * Converts native 28-byte tree records, which lie between the start and end addresses stored at
 * the head of the source list, into Trees and adds each nonempty one to the destination
 * collection.
 */
using System;

namespace DrasaBex.Aquarius.Core.Math.Trees
{
    internal partial class TreeCollectionHelper
    {
        public TreeCollectionHelper()
        {
        }

        public unsafe static void ConvertAqTreesToTreeCollection(AqTreeList* srcTrees, TreeCollection dstTrees)
        {
            int ptr = *(int*)srcTrees;
            // The record count is (end - start) / 28, so start 1000 and end 1084 give 3 records,
            // and equal addresses skip the loop.
            if ((uint)((*(int*)((IntPtr)srcTrees + 4) - ptr) / 28) > 0u)
            {
                uint num = 0u;
                int num2 = 0;
                do
                {
                    ElementRef2* ptr2 = (ElementRef2*)(num2 + ptr);
                    if (*(int*)((IntPtr)ptr2 + 24) != 0)
                    {
                        Tree tree = new Tree();
                        ConvertAqTreeToTree(ptr2, tree);
                        if (tree.Length > 0)
                        {
                            dstTrees.AddSolidSingleTree(tree);
                        }
                    }
                    num += 1u;
                    num2 += 28;
                    // The start address is reread on every pass, so the loop bound comes from the
                    // list's current addresses.
                    ptr = *(int*)srcTrees;
                }
                while (num < (uint)((*(int*)((IntPtr)srcTrees + 4) - ptr) / 28));
            }
        }
    }
}
