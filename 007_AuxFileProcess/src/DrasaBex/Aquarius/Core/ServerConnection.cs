using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.ManagedNvr;

namespace DrasaBex.Aquarius.Core
{
    /// <summary>
    ///   A session with the image server, through its client VLIContext. With the NVR cache on,
    ///   the auxiliary files of a series are asked for once and then kept.
    /// </summary>
    public class ServerConnection
    {
        private readonly VLIContext context;
        private readonly Dictionary<string, List<VliAuxRecord>> cache;

        private ServerConnection(VLIContext context, bool enableNvrCache)
        {
            this.context = context;
            cache = enableNvrCache ? new Dictionary<string, List<VliAuxRecord>>() : null;
        }

        /// <summary>
        ///   Logs in as name with password at address:port, in the group database. The last two
        ///   flags (passed false by the callers) change nothing here. Throws when the server
        ///   refuses or can't be reached.
        /// </summary>
        public static ServerConnection Create(string address, string name, string password, int port, string database, bool enableNvrCache, bool flag1, bool flag2)
        {
            VLIContext context = VLIContext.Create(address, name, password, port, database);
            if (context == null)
                throw new InvalidOperationException("no session with " + address + ":" + port + " (error " + VLIContext.GetLastError() + ")");
            return new ServerConnection(context, enableNvrCache);
        }

        /// <summary>
        ///   The auxiliary file records the server holds for a series, in the server's order.
        /// </summary>
        public List<VliAuxRecord> GetAuxFiles(string seriesUid)
        {
            List<VliAuxRecord> records;
            if (cache != null && cache.TryGetValue(seriesUid, out records))
                return records;
            records = new List<VliAuxRecord>();
            for (int level = 0; ; level++)
            {
                VliAuxRecord record = new VliAuxRecord();
                VolumeImage data = context.LoadAuxData(record, null, seriesUid, level, null);
                if (data == null)
                    break;
                context.ReleaseVolume(data);
                records.Add(record);
                if (level + 1 >= record.GetAuxCount())
                    break;
            }
            if (cache != null)
                cache[seriesUid] = records;
            return records;
        }
    }
}
