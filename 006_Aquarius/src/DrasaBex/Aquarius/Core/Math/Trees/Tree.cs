using System.Collections.Generic;

namespace DrasaBex.Aquarius.Core.Math.Trees
{
    /// <summary>
    ///   One centre-line tree: its branch points in order.
    /// </summary>
    public class Tree
    {
        public readonly List<Vector3> Points = new List<Vector3>();

        public int Id;
        public int ParentId;

        public int Length
        {
            get { return Points.Count; }
        }
    }

    public class TreeCollection
    {
        public readonly List<Tree> Trees = new List<Tree>();

        /// <summary>
        ///   Adds a tree that stands on its own (not joined to another tree of the collection).
        /// </summary>
        public void AddSolidSingleTree(Tree tree)
        {
            Trees.Add(tree);
        }
    }

    /// <summary>
    ///   A cross-section of a vessel along its centre-line.
    /// </summary>
    public class CrossSection
    {
    }

    /// <summary>
    ///   A wall contour, or a polar map of a wall value, of a heart chamber.
    /// </summary>
    public class WallComplex
    {
        public readonly List<Vector3> Points = new List<Vector3>();
        public readonly List<float> Values = new List<float>();

        public int Phase;
        public bool IsEpicardial;
        public PolarMapDataType DataType;

        public enum PolarMapDataType
        {
            WallThickness,
            WallIntensity,
            WallThickening,
            SegmentalEF
        }
    }
}
