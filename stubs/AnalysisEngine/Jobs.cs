// Stand-in for the native analysis engine: the jobs it serves, by client plug-in id. Each decodes
// its command's parameter block (as the context's Start writes it) and computes its answer from the
// parameters and the volume's size; there is no image data here.
using System;

namespace AnalysisEngine
{
    public sealed unsafe partial class Engine
    {
        private void AddJobs()
        {
            // Plug-ins whose contexts send no parameters: status only.
            var plain = new[]
            {
                4, 5, 9, 12, 15, 17, 19, 20, 21, 24, 25, 26, 28, 29, 30, 32, 33, 34, 35, 36, 39,
                40, 41, 42, 43, 45, 48, 49, 50, 51, 52, 54, 56, 59, 60, 61, 62, 63, 65, 66, 67, 68, 70
            };
            foreach (var id in plain)
                Add(id, "plug-in " + id, 2);
            Add(64, "parametric map", 3);
            AddGeometryJobs();

            Add(23, "bounding box", 2, CheckMasks, BoundingBoxes);
            Add(18, "bone removal", 2, CheckBoneRemoval, run => CreateMasks(run, (int)run.Values["mask"] + 1));
            Add(44, "dual-energy bone removal", 2, run => CheckDualEnergy(run, false), run => CreateMasks(run, (int)run.Values["object"] + 1));
            Add(53, "dual-energy hardware removal", 2, run => CheckDualEnergy(run, true), run => CreateMasks(run, (int)run.Values["object"] + 1));
            Add(47, "dual-energy curves", 2, CheckCurves);
            Add(31, "lung segmentation", 2, CheckLung, run => CreateMasks(run, (int[])run.Values["masks"]));
            Add(46, "liver segmentation", 2, CheckLiver, run => CreateMasks(run, 100 + ((int[])run.Values["masks"])[0]));
            Add(27, "stool subtraction", 3, CheckStool, run => CreateMasks(run, (int)run.Values["mask"]));
            Add(0, "dynamic region growing", 2, CheckRegionGrowing, GrowRegion);
            Add(37, "TDA", 2, CheckTda, Tda);
            Add(71, "TDA neuro", 2, CheckTda, Tda);
            Add(57, "perfusion 4D", 2, CheckPerfusion, PerfusionCurve);
            Add(58, "MR 4D flow", 3, CheckFlow);
        }

        /// <summary>
        ///   Tells the context the masks the job created.
        /// </summary>
        private static void CreateMasks(JobRun run, params int[] masks)
        {
            var request = run.Message.Record(4 + 4 * masks.Length, 0);
            *(int*)(request + 24) = masks.Length;
            for (var index = 0; index < masks.Length; index++)
                *(int*)(request + 28 + 4 * index) = masks[index];
            run.Call("CreateMasks", request);
        }

        private static string CheckBoneRemoval(JobRun run)
        {
            var mask = run.In.ReadInt32();
            var mipmap = run.In.ReadInt32();
            run.In.ReadInt32();
            var labels = run.In.ReadInt32();
            for (var index = 0; index < labels; index++)
                run.In.ReadInt32();
            var nameLength = run.In.ReadInt32();
            run.In.ReadBytes(nameLength);
            run.Values["mask"] = mask;
            if (mask <= 0)
                return "invalid mask id " + mask;
            return mipmap < 0 || mipmap > 4 ? "invalid mipmap level " + mipmap : null;
        }

        /// <summary>
        ///   Object id, keV (-1: blend) in 40..139, blend ratio in 0..1 (and for hardware a
        ///   threshold in percent 0..100).
        /// </summary>
        private static string CheckDualEnergy(JobRun run, bool threshold)
        {
            var objectId = run.In.ReadInt32();
            var keV = run.In.ReadInt32();
            var blend = run.In.ReadSingle();
            var percent = threshold ? run.In.ReadInt32() : 0;
            run.Values["object"] = objectId;
            if (run.Command.Code < 0 || run.Command.Code > 2)
                return "unknown processing type " + run.Command.Code;
            if (keV != -1 && (keV < 40 || keV > 139))
                return "keV " + keV + " out of range";
            if (blend < 0 || blend > 1)
                return "blend ratio " + blend + " out of range";
            return percent < 0 || percent > 100 ? "threshold " + percent + " out of range" : null;
        }

        private static string CheckCurves(JobRun run)
        {
            for (var index = 0; index < 3; index++)
                run.In.ReadSingle();
            var inner = run.In.ReadSingle();
            var outer = run.In.ReadSingle();
            run.In.ReadSingle();
            return inner <= 0 || outer < inner ? "invalid radius" : null;
        }

        /// <summary>
        ///   Lung, trachea, right and left lung masks; the accurate mode makes all four.
        /// </summary>
        private static string CheckLung(JobRun run)
        {
            var masks = new int[4];
            for (var index = 0; index < 4; index++)
                masks[index] = run.In.ReadInt32();
            run.Values["masks"] = run.Command.Code == 0 ? new[] { masks[0] } : masks;
            return run.Command.Code < 0 || run.Command.Code > 1 ? "unknown mode " + run.Command.Code : null;
        }

        private static string CheckLiver(JobRun run)
        {
            run.In.ReadInt32();
            var count = run.In.ReadInt32();
            var masks = new int[count];
            for (var index = 0; index < count; index++)
                masks[index] = (int)run.In.ReadUInt32();
            run.Values["masks"] = masks;
            return count == 0 || masks[0] <= 0 ? "no seed mask" : null;
        }

        /// <summary>
        ///   Stool present, mode, threshold, colon id, stool id; segmenting stool makes a stool mask
        ///   next to the colon's, the others write the volume.
        /// </summary>
        private static string CheckStool(JobRun run)
        {
            run.In.ReadInt32();
            run.In.ReadInt32();
            run.In.ReadSingle();
            var colon = run.In.ReadInt32();
            var stool = run.In.ReadInt32();
            run.Values["mask"] = stool > 0 ? stool : colon + 1;
            return colon <= 0 ? "invalid colon id " + colon : null;
        }

        private static string CheckRegionGrowing(JobRun run)
        {
            run.In.ReadInt32();
            run.In.ReadInt32();
            for (var index = 0; index < 9; index++)
                run.In.ReadSingle();
            run.In.ReadInt32();
            for (var index = 0; index < 5; index++)
                run.In.ReadSingle();
            var low = run.In.ReadInt32();
            var high = run.In.ReadInt32();
            run.In.ReadInt32();
            run.In.ReadInt32();
            var distance = run.In.ReadSingle();
            var increment = run.In.ReadSingle();
            run.Values["hu"] = (low + high) / 2.0;
            run.Values["distance"] = distance;
            run.Values["increment"] = increment;
            if (high < low)
                return "empty HU range";
            return increment <= 0 || distance < increment ? "invalid distance or increment" : null;
        }

        /// <summary>
        ///   Grows a sphere from the seed by the increment up to the distance, calling Render at each
        ///   step; stops when the context answers paused.
        /// </summary>
        private static void GrowRegion(JobRun run)
        {
            var distance = (float)run.Values["distance"];
            var increment = (float)run.Values["increment"];
            var steps = (int)(distance / increment);
            for (var step = 1; step <= steps; step++)
            {
                var radius = step * increment;
                var request = run.Message.Record(24, 0);
                *(int*)(request + 24) = step;
                *(int*)(request + 28) = (int)(4.0 / 3.0 * Math.PI * radius * radius * radius);
                *(float*)(request + 32) = radius;
                *(double*)(request + 40) = (double)run.Values["hu"];
                if (*(int*)run.Call("Render", request) != 0)
                    return;
            }
        }

        /// <summary>
        ///   Start index, smoothing, matrix size, slice range, thresholds, frame times (mode 7, and a
        ///   start without parameters: none).
        /// </summary>
        private static string CheckTda(JobRun run)
        {
            if (run.Command.Code == 7 || run.In.BaseStream.Position == run.In.BaseStream.Length)
                return null;
            run.In.ReadInt32();
            run.In.ReadInt32();
            var size = new[] { run.In.ReadUInt32(), run.In.ReadUInt32(), run.In.ReadUInt32() };
            var first = run.In.ReadUInt32();
            var last = run.In.ReadUInt32();
            var thresholds = new[] { run.In.ReadSingle(), run.In.ReadSingle() };
            var frames = run.In.ReadInt32();
            for (var index = 0; index < frames; index++)
                run.In.ReadInt64();
            run.Values["size"] = size;
            run.Values["slices"] = new[] { first, last };
            run.Values["frames"] = frames;
            if (size[0] == 0 || size[1] == 0 || last < first || last >= size[2])
                return "invalid matrix or slice range";
            return frames < 2 ? "too few frames" : null;
        }

        /// <summary>
        ///   Artery and vein: the centres of the left and right halves of the first and last slice.
        ///   Maps: the slab's share of the matrix as the Tmax ratio; BF and Tmax volumes (ml) of the
        ///   slab and of the frames' share of it.
        /// </summary>
        private static void Tda(JobRun run)
        {
            if (run.Command.ResultId == 0)
                return;
            var size = (uint[])run.Values["size"];
            var slices = (uint[])run.Values["slices"];
            var result = run.NewResult(56);
            if (run.Command.Code == 6)
            {
                var slab = (float)(slices[1] - slices[0] + 1);
                var bf = size[0] * size[1] * slab / 1000f;
                var tmax = bf * ((int)run.Values["frames"] - 1) / (int)run.Values["frames"];
                var values = (float*)(result + 24);
                values[0] = slab / size[2];
                values[1] = bf;
                values[2] = tmax;
                values[3] = bf - tmax;
                values[4] = bf / tmax;
                return;
            }
            var location = (float*)(result + 24);
            location[0] = size[0] / 4f;
            location[1] = size[1] / 2f;
            location[2] = slices[0];
            location = (float*)(result + 68);
            location[0] = size[0] * 3 / 4f;
            location[1] = size[1] / 2f;
            location[2] = slices[1];
        }

        /// <summary>
        ///   Column, page, scale, values; a curve is the values' running mean, scaled.
        /// </summary>
        private static string CheckPerfusion(JobRun run)
        {
            if (run.Command.Code == 7)
                return null;
            run.In.ReadInt32();
            run.In.ReadInt32();
            var scale = run.In.ReadInt32();
            var count = run.In.ReadInt32();
            var values = new float[count];
            for (var index = 0; index < count; index++)
                values[index] = run.In.ReadSingle();
            run.Values["scale"] = scale;
            run.Values["values"] = values;
            return scale <= 0 ? "invalid scale " + scale : null;
        }

        private static void PerfusionCurve(JobRun run)
        {
            if (run.Command.ResultId == 0)
                return;
            var values = (float[])run.Values["values"];
            var scale = (int)run.Values["scale"];
            var result = run.NewResult(4 + 4 * values.Length);
            *(int*)(result + 24) = values.Length;
            var curve = (float*)(result + 28);
            float sum = 0;
            for (var index = 0; index < values.Length; index++)
            {
                sum += values[index];
                curve[index] = scale * sum / (index + 1);
            }
        }

        private static string CheckFlow(JobRun run)
        {
            run.In.ReadUInt32();
            var step = run.In.ReadSingle();
            var min = run.In.ReadInt32();
            var max = run.In.ReadInt32();
            if (run.Command.Code < 0 || run.Command.Code > 3)
                return "unknown mode " + run.Command.Code;
            return step <= 0 || max < min ? "invalid step or length range" : null;
        }

        /// <summary>
        ///   Mask count and mask ids; a mask id is a positive int.
        /// </summary>
        private static string CheckMasks(JobRun run)
        {
            var count = run.In.ReadInt32();
            var masks = new int[count];
            for (var index = 0; index < count; index++)
            {
                masks[index] = run.In.ReadInt32();
                if (masks[index] <= 0)
                    return "invalid mask id " + masks[index];
            }
            run.Values["masks"] = masks;
            return null;
        }

        /// <summary>
        ///   Mask k stands for the cube of half-size k voxels at the volume's centre; its box is
        ///   clipped to the volume.
        /// </summary>
        private static void BoundingBoxes(JobRun run)
        {
            var masks = (int[])run.Values["masks"];
            var volume = run.Volume;
            var result = run.NewResult(4 + masks.Length * 24);
            *(int*)(result + 24) = masks.Length;
            var box = (float*)(result + 28);
            var size = new[] { volume.Width, volume.Height, volume.Depth };
            for (var index = 0; index < masks.Length; index++)
                for (var axis = 0; axis < 3; axis++)
                {
                    box[6 * index + axis] = Math.Max(0, size[axis] / 2 - masks[index]);
                    box[6 * index + 3 + axis] = Math.Min(size[axis] - 1, size[axis] / 2 + masks[index]);
                }
        }
    }
}
