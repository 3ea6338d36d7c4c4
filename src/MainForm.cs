/*
 * Collects input paths and options from the user, stores them on one DataPrepper instance, and
 * runs it when Go is clicked. Each dialog handler writes its choice into the prepper first and
 * then mirrors it into a read-only text box or the list box, so the prepper holds the state and
 * the controls only display it. A run resets the shared log, calls Go synchronously, and shows the
 * log contents afterwards whether or not the run threw. The open-output button is enabled only
 * after a run that returned normally, and it is disabled again when the output folder changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FlexQTLDataPrepper.Utils;

namespace FlexQTLDataPrepper
{
    public partial class MainForm : Form
    {
        private DataPrepper _dataPrepper;
        /// <summary>
        /// Shared logger from GetInstance; it is cleared before each run and read into the log box
        /// afterwards.
        /// </summary>
        private LoggerStream _log = LoggerStream.GetInstance();

        public MainForm()
        {
            InitializeComponent();
            _dataPrepper = new DataPrepper();
            // Starts unchecked; the prepper's AddUnknownIndividuals is only set from the
            // CheckedChanged handler.
            checkBoxAddUnknownIndividuals.Checked = false;
        }

        private void buttonSelectMarkerFile_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                _dataPrepper.MarkerFile = openFileDialog.FileName;
                textBoxMarkerFile.Text = _dataPrepper.MarkerFile;

                // The output folder defaults to the marker file's directory only when none is set
                // yet, so an explicit choice is never overwritten; e.g. picking C:\data\m.csv with
                // no folder set gives C:\data.
                if (string.IsNullOrWhiteSpace(_dataPrepper.OutputFolder))
                {
                    _dataPrepper.OutputFolder = Path.GetDirectoryName(_dataPrepper.MarkerFile);
                    textBoxOutputDirectory.Text = _dataPrepper.OutputFolder;
                }
            }
        }

        private void buttonSelectPedigreeFile_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                _dataPrepper.PedigreeFile = openFileDialog.FileName;
                textBoxPedigreeFile.Text = _dataPrepper.PedigreeFile;
            }
        }

        private void buttonAddDataFile_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                Multiselect = true
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (var file in  openFileDialog.FileNames)
                {
                    _dataPrepper.DataFiles.Add(file);
                }

                // Clearing DataSource first makes the reassignment rebind, so the list box shows
                // the files just appended to the same list object.
                listBoxDataFiles.DataSource = null;
                listBoxDataFiles.DataSource = _dataPrepper.DataFiles;
            }
        }

        private void buttonRemoveDataFiles_Click(object sender, EventArgs e)
        {
            var selectedIndex = listBoxDataFiles.SelectedIndex;
            if (selectedIndex >= 0)
            {
                _dataPrepper.DataFiles.RemoveAt(selectedIndex);
                // The list's CurrencyManager outlives the rebind below; refreshed, its position no
                // longer points past the end.
                ((CurrencyManager)BindingContext[_dataPrepper.DataFiles]).Refresh();
            }

            // Rebinds even when nothing was selected, keeping the list box in step with DataFiles.
            listBoxDataFiles.DataSource = null;
            listBoxDataFiles.DataSource = _dataPrepper.DataFiles;
        }

        private void buttonSpecifyOutput_Click(object sender, EventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog
            {
                RootFolder = Environment.SpecialFolder.MyComputer
            };

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                _dataPrepper.OutputFolder = folderBrowserDialog.SelectedPath;
                textBoxOutputDirectory.Text = _dataPrepper.OutputFolder;
                // Output from a previous run lives in the old folder, so opening stays disabled
                // until the next run.
                buttonOpenGeneratedOutput.Enabled = false;
            }
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            try
            {
                buttonGo.Text = "running...";
                buttonGo.Enabled = false;
                _log.Reset();
                textBoxLog.Clear();
                buttonOpenGeneratedOutput.Enabled = false;

                _dataPrepper.Go();

                // Reached only if Go returned without throwing; a failure leaves the button
                // disabled and reports the message in a dialog.
                buttonOpenGeneratedOutput.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                buttonGo.Text = "Go";
                buttonGo.Enabled = true;
                textBoxLog.Text = _log.GetLogContents();
            }
        }

        private void buttonOpenGeneratedOutput_Click(object sender, EventArgs e)
        {
            Process.Start(_dataPrepper.OutputFolder);
        }

        private void checkBoxAddUnknownIndividuals_CheckedChanged(object sender, EventArgs e)
        {
            _dataPrepper.AddUnknownIndividuals = checkBoxAddUnknownIndividuals.Checked;
        }
    }
}
