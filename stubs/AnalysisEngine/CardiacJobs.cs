// Stand-in for the native analysis engine: the jobs that answer with geometry (centre-line trees,
// heart wall contours, polar maps, labels). The geometry is computed from the volume's size: the
// centre-line runs through the volume's centre, the walls are circles around it.
using System;

namespace AnalysisEngine
{
    public sealed unsafe partial class Engine
    {
        private void AddGeometryJobs()
        {
            Add(3, "two-point body centre-line", 2, null, CenterLine);
            Add(6, "two-point cardiac centre-line", 2, null, CenterLine);
            Add(22, "TVA", 2, null, Ventricles);
            Add(55, "cardiac TDA", 2, null, CardiacWalls);
        }

        /// <summary>
        ///   Two trees (28-byte records, points vector at +0, id at +12, parent at +16, flag at +24):
        ///   the trunk from the first to the last slice through the centre, one point a slice, and a
        ///   branch from the middle of the trunk to the volume's left side, one point a column.
        /// </summary>
        private static void CenterLine(JobRun run)
        {
            var volume = run.Volume;
            float cx = volume.Width / 2, cy = volume.Height / 2, mid = volume.Depth / 2;
            var finished = run.NewFinished(12);
            var records = run.Message.Vector(finished + 28, 2, 28);
            var trunk = Points(run.Message, records, volume.Depth, i => new[] { cx, cy, (float)i });
            *(int*)(records + 12) = 1;
            *(int*)(records + 24) = trunk;
            var branch = Points(run.Message, records + 28, volume.Width / 2, i => new[] { cx - i, cy, mid });
            *(int*)(records + 28 + 12) = 2;
            *(int*)(records + 28 + 16) = 1;
            *(int*)(records + 28 + 24) = branch;
        }

        private static int Points(NativeMessage message, byte* vector, int count, Func<int, float[]> point)
        {
            var points = (float*)message.Vector(vector, count, 12);
            for (var index = 0; index < count; index++)
            {
                var xyz = point(index);
                points[3 * index] = xyz[0];
                points[3 * index + 1] = xyz[1];
                points[3 * index + 2] = xyz[2];
            }
            return count;
        }

        /// <summary>
        ///   A set of circle contours (one a phase) around the volume's centre, 16 points each.
        /// </summary>
        private static void Circles(NativeMessage message, byte* set, int phases, float radius, float cx, float cy, float z)
        {
            var contours = message.Vector(set, phases, 12);
            for (var phase = 0; phase < phases; phase++)
            {
                // the heart contracts: the radius shrinks by a tenth a phase
                var r = radius * (1 - 0.1f * phase);
                Points(message, contours + 12 * phase, 16, i => new[]
                {
                    cx + r * (float)Math.Cos(i * Math.PI / 8), cy + r * (float)Math.Sin(i * Math.PI / 8), z
                });
            }
        }

        /// <summary>
        ///   Label groups: a vector of groups, each a vector of (id, name pointer) labels.
        /// </summary>
        private static void Labels(NativeMessage message, byte* target, params object[][] groups)
        {
            var items = message.Vector(target, groups.Length, 12);
            for (var group = 0; group < groups.Length; group++)
            {
                var labels = message.Vector(items + 12 * group, groups[group].Length / 2, 8);
                for (var index = 0; index < groups[group].Length / 2; index++)
                {
                    *(int*)(labels + 8 * index) = (int)groups[group][2 * index];
                    *(int*)(labels + 8 * index + 4) = (int)(long)message.Text((string)groups[group][2 * index + 1]);
                }
            }
        }

        /// <summary>
        ///   Left ventricle: endocardium a sixth, epicardium a quarter of the volume's smaller side
        ///   (two phases); right ventricle beside it; polar maps of 17 segments from the radii:
        ///   thickness, wall share of the radius (%), thickening (%), ejection fraction (%).
        /// </summary>
        private static void Ventricles(JobRun run)
        {
            var volume = run.Volume;
            float cx = volume.Width / 2, cy = volume.Height / 2, z = volume.Depth / 2;
            var side = Math.Min(volume.Width, volume.Height);
            float epi = side / 4f, endo = side / 6f;
            var message = run.Message;

            var labels = message.Record(12, 0);
            Labels(message, labels + 24, new object[] { 2, "LeftVentricle", 4, "RightVentricle" }, new object[] { 10, "Endocardium", 11, "Epicardium" });
            run.Call("OnComputeLabelsAutoResult", labels);

            var walls = message.Record(36, 0);
            Circles(message, walls + 24, 2, epi, cx, cy, z);
            Circles(message, walls + 36, 2, endo, cx, cy, z);
            Labels(message, walls + 48, new object[] { 10, "Endocardium", 11, "Epicardium" });
            run.Call("OnComputeInnerOuterWallsResult", walls);

            var rightVentricle = message.Record(24, 0);
            Circles(message, rightVentricle + 36, 2, endo, cx - epi - endo, cy, z);
            run.Call("OnSegmentRVVolumeResult", rightVentricle);

            var maps = message.Record(48, 0);
            var endSystolic = endo * 0.9f;
            var values = new[]
            {
                epi - endo, 100f * (epi - endo) / epi, 100f * ((epi - endSystolic) / (epi - endo) - 1),
                100f * (1 - endSystolic * endSystolic / (endo * endo))
            };
            for (var map = 0; map < 4; map++)
            {
                var segments = (float*)message.Vector(maps + 24 + 12 * map, 17, 4);
                for (var segment = 0; segment < 17; segment++)
                    segments[segment] = values[map];
            }
            run.Call("OnComputePolarMapsResult", maps);
        }

        /// <summary>
        ///   Outer then inner wall of the left ventricle, as 2-D contours (8-byte points), one a
        ///   phase.
        /// </summary>
        private static void CardiacWalls(JobRun run)
        {
            var volume = run.Volume;
            float cx = volume.Width / 2, cy = volume.Height / 2;
            var side = Math.Min(volume.Width, volume.Height);
            for (var inner = 0; inner < 2; inner++)
            {
                var wall = run.Message.Record(16, 0);
                *(int*)(wall + 24) = inner;
                var radius = side / (inner == 1 ? 6f : 4f);
                var contours = run.Message.Vector(wall + 28, 2, 12);
                for (var phase = 0; phase < 2; phase++)
                {
                    var points = (float*)run.Message.Vector(contours + 12 * phase, 8, 8);
                    for (var index = 0; index < 8; index++)
                    {
                        points[2 * index] = cx + radius * (float)Math.Cos(index * Math.PI / 4);
                        points[2 * index + 1] = cy + radius * (float)Math.Sin(index * Math.PI / 4);
                    }
                }
                run.Call("OnExtractWallsResult", wall);
            }
        }
    }
}
