/*
 * Hosts the data explorer and the query tabs and wires them together. The constructor registers
 * the shared services on ApplicationEnvironment before the query container is initialized. After
 * that, explorer events keep the query container's connection list in step. The connections group
 * is restored from the session file when the form is first shown and written back when it closes,
 * in both cases only when RememberSession is set. Menu handlers hand file paths and commands to
 * the two panels.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataBoy.Common;
using DataBoy.Configuration;

namespace DataBoy
{
    /// <summary>
    /// The main window: the data explorer on the left and the query tabs on the right.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each pair is description|pattern; the dialog starts on the first pair, so .sql files are
        /// shown by default.
        /// </summary>
        private const string QueryFileFilter = "Sql files (*.sql)|*.sql|All files (*.*)|*.*";
        private const string ConnectionsGroupFilter = "Connections group (*.dbg)|*.dbg|All files (*.*)|*.*";

        /// <summary>
        /// Where the connections group is kept between runs when RememberSession is set.
        /// </summary>
        private static readonly string SessionPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DataBoy", "Session.dbg");

        public Form1()
        {
            // Must come first: it creates dataExplorerPanel1, which is registered as a service
            // below.
            InitializeComponent();

            // The services must be in place before the two panels load.
            ApplicationEnvironment.Options = new Options();
            // AddService calls Initialize on each service with this host, so the connection
            // manager is already registered when the explorer panel's Initialize runs.
            ApplicationEnvironment.SiteHost = new SiteHost();
            ApplicationEnvironment.SiteHost.AddService<IConnectionInfoManager>(new ConnectionInfoManager());
            ApplicationEnvironment.SiteHost.AddService<IDataExplorerService>(this.dataExplorerPanel1);

            // Handlers are attached after Init, so connection events raised before this point do
            // not reach the query container.
            this.queryContainer1.Init();
            this.dataExplorerPanel1.ConnectionAdded += new EventHandler<ConnectionsChangedEventArgs>(dataExplorerPanel1_ConnectionAdded);
            this.dataExplorerPanel1.ConnectionRemoved += new EventHandler<ConnectionsChangedEventArgs>(dataExplorerPanel1_ConnectionRemoved);
        }

        private void dataExplorerPanel1_ConnectionAdded(object sender, ConnectionsChangedEventArgs e)
        {
            // The explorer has already dropped a connection whose schema could not be read.
            if (this.dataExplorerPanel1.GetConnectionInfos().ContainsKey(e.ConnectionInfo.Name))
            {
                // Only connections still listed by the explorer are offered in the query window.
                this.queryContainer1.AddConnection(e.ConnectionInfo);
            }
        }

        private void dataExplorerPanel1_ConnectionRemoved(object sender, ConnectionsChangedEventArgs e)
        {
            // The query container receives the same ConnectionInfo instance the explorer removed.
            this.queryContainer1.RemoveConnection(e.ConnectionInfo);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Both checks are needed: on a first run, or with sessions off, no group is opened.
            if (DataBoyConfiguration.RememberSession && File.Exists(SessionPath))
            {
                this.dataExplorerPanel1.OpenConnectionsGroup(SessionPath);
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DataBoyConfiguration.RememberSession)
            {
                // Creates the DataBoy folder under application data when absent; it does nothing
                // if the folder exists.
                Directory.CreateDirectory(Path.GetDirectoryName(SessionPath));
                // Runs on every close, including Exit from the menu, and overwrites the previous
                // session file.
                this.dataExplorerPanel1.SaveConnectionGroup(SessionPath);
            }
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled.
        /// </summary>
        private static string AskForFile(FileDialog dlg, string filter)
        {
            // The dialog is disposed here, so each call must pass a new dialog instance.
            using (dlg)
            {
                dlg.Filter = filter;
                // Any result other than OK, such as Cancel, yields null.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }

        private void openQueryFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = AskForFile(new OpenFileDialog(), QueryFileFilter);
            // Null means the user cancelled, so nothing is opened.
            if (path != null)
            {
                this.queryContainer1.OpenQueryFile(path);
            }
        }

        private void openConnectionsGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = AskForFile(new OpenFileDialog(), ConnectionsGroupFilter);
            if (path != null)
            {
                this.dataExplorerPanel1.OpenConnectionsGroup(path);
            }
        }

        private void saveConnectionsGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = AskForFile(new SaveFileDialog(), ConnectionsGroupFilter);
            if (path != null)
            {
                // Writes the explorer's current connections to the chosen file.
                this.dataExplorerPanel1.SaveConnectionGroup(path);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so exiting from the menu also saves the session.
            this.Close();
        }

        private void newTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.queryContainer1.NewTab();
        }

        private void closeTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.queryContainer1.CloseTab();
        }

        private void renameTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.queryContainer1.RenameTab();
        }

        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached through the F5 shortcut set on this menu item.
            this.queryContainer1.ExecuteSql();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.queryContainer1.SelectAllText();
        }

        private void showResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.queryContainer1.ActivateDataPane();
        }

        private void showMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.queryContainer1.ActivateMessagePane();
        }

        private void dataFactoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form, so the using block releases it after the
            // dialog closes.
            using (FrmDataFactories frm = new FrmDataFactories())
            {
                // Passing this as owner keeps the dialog modal and in front of the main window.
                frm.ShowDialog(this);
            }
        }
    }
}
