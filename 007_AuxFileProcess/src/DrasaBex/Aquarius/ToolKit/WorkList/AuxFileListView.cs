using System.Windows.Forms;
using DrasaBex.Aquarius.Core;

namespace DrasaBex.Aquarius.ToolKit.WorkList
{
    /// <summary>
    ///   Lists the auxiliary files the server holds for the series selected in the viewer, under
    ///   the name of their resource.
    /// </summary>
    public class AuxFileListView : UserControl
    {
        private readonly ServerConnection serverConnection;
        private readonly Label resourceLabel = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public AuxFileListView(ServerConnection serverConnection)
        {
            this.serverConnection = serverConnection;
            Dock = DockStyle.Fill;
            foreach (string column in new[] { "Series", "File", "Type", "Size", "Modified" })
                listView.Columns.Add(column, 110);
            Controls.Add(listView);
            Controls.Add(resourceLabel);
        }

        /// <summary>
        ///   The viewer's process id.
        /// </summary>
        public int AqiProcessId { get; set; }

        /// <summary>
        ///   Lists the files of each series of seriesUids (separated by ';').
        /// </summary>
        public void LoadAuxFilesForSelectedSeries(string rsrcName, string seriesUids)
        {
            resourceLabel.Text = rsrcName;
            listView.Items.Clear();
            if (serverConnection == null)
                return;
            foreach (string seriesUid in seriesUids.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                foreach (VliAuxRecord record in serverConnection.GetAuxFiles(seriesUid))
                    listView.Items.Add(new ListViewItem(new[] { seriesUid, record.GetTitle(), record.GetDescription(), record.GetSize().ToString(), record.GetDetail() }));
            }
        }
    }
}
