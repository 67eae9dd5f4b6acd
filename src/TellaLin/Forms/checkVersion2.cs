/*
 * Shows the running assembly's version and finds the server's version by downloading the
 * executable into the internet cache folder, reading its file version and colouring the result by
 * how it compares. CheckVersionAsync drives that check, and CompareAndColorize only runs once the
 * server text parses as a Version. A second button downloads a zip to a folder the user picks, and
 * it reports progress in the same progress bar. Two more buttons hand web addresses to the shell.
 * All results go to the text boxes and message boxes, not to any other code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace TellaLin.Forms
{
    public partial class checkVersion2 : Form
    {
        /// <summary>
        /// Set once in the constructor. CompareAndColorize compares every parsed server version
        /// against it.
        /// </summary>
        private readonly Version _currentVersion;

        public checkVersion2()
        {
            // Must run first, because it creates currentVersionTextBox, which the next lines write
            // to.
            InitializeComponent();

            _currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            currentVersionTextBox.Text = _currentVersion.ToString();

        }
        private async void checkServerVersionButton_Click(object sender, EventArgs e)
        {
            await CheckVersionAsync(@"https://www.vendor.example/app/VelvoTecDesktop.exe",
                                    "VelvoTecDesktop.exe",
                                    serverVersionTextBox,
                                    checkServerVersionButton,
                                    progbar);
        }

        /// <summary>
        /// Clears the text box, downloads the file, puts the raw FileVersion string into the box,
        /// and appends a status only if that string parses. On failure the box shows a message on
        /// LightCoral. Whatever the outcome, the finally block gives the button back its enabled
        /// state and label.
        /// </summary>
        private async System.Threading.Tasks.Task CheckVersionAsync(string url, string fileName, TextBox versionTextBox, Button checkButton, ProgressBar progressBar)
        {
            // Saved so the finally block can put it back after the button shows "Checking...".
            string originalButtonText = checkButton.Text;
            checkButton.Enabled = false;
            checkButton.Text = "Checking...";
            versionTextBox.Text = "";
            versionTextBox.BackColor = System.Drawing.Color.FloralWhite;
            // Resets the bar so a previous run's percentage doesn't stay visible.
            progressBar.Value = 0;

            try
            {
                // Enable TLS 1.2
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The same cache path is used on every check for a given file name.
                string localFile = Path.Combine(
                                        Environment.GetFolderPath(Environment.SpecialFolder.InternetCache),
                                        fileName);

                using (WebClient wc = new WebClient())
                {
                    // WebClient reports 0 to 100, which matches the bar's default range.
                    wc.DownloadProgressChanged += (s, args) =>
                    {
                        // Ensure we don't get calls on the wrong thread
                        if (progressBar.InvokeRequired)
                        {
                            progressBar.Invoke(new Action(() => progressBar.Value = args.ProgressPercentage));
                        }
                        else
                        {
                            progressBar.Value = args.ProgressPercentage;
                        }
                    };

                    // Awaited inside the using block, so the client is disposed only after the
                    // file is fully written.
                    await wc.DownloadFileTaskAsync(new Uri(url), localFile);
                }

                // Reads the version resource of the downloaded file. If FileVersion is null or
                // text such as "1.2 beta", TryParse fails and the box keeps the raw text on
                // FloralWhite with no status.
                var fvi = FileVersionInfo.GetVersionInfo(localFile);
                string rawVersion = fvi.FileVersion;

                versionTextBox.Text = rawVersion;
                if (Version.TryParse(rawVersion, out Version serverVersion))
                {
                    CompareAndColorize(serverVersion, versionTextBox);
                }
            }
            catch (WebException wex)
            {
                // Caught before the general handler, so connection and HTTP failures during the
                // download get their own wording.
                versionTextBox.Text = "Connection failed";
                versionTextBox.BackColor = System.Drawing.Color.LightCoral;

                MessageBox.Show(
                    "Could not connect to the server.\n\n" +
                    "Please check your internet connection and try again.\n\n" +
                    $"Details: {wex.Message}",
                    "Connection Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Catches every other failure, for example an error while reading the file's
                // version info.
                versionTextBox.Text = "Error";
                versionTextBox.BackColor = System.Drawing.Color.LightCoral;

                MessageBox.Show(
                    $"An error occurred while checking for updates.\n\n" +
                    $"Details: {ex.Message}",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on both catch paths, so the button is never left disabled.
                checkButton.Enabled = true;
                checkButton.Text = originalButtonText;
            }
        }

        /// <summary>
        /// Compares server version to the running version (_currentVersion).
        /// Highlights the textbox and appends " - Update!", " - Up to date" or " (dev)".
        /// </summary>
        private void CompareAndColorize(Version serverVersion,
                                        TextBox versionTextBox)
        {
            // Compare version numbers
            int comparison = serverVersion.CompareTo(_currentVersion);

            if (comparison > 0)
            {
                // Server version is newer → green highlight
                versionTextBox.BackColor = System.Drawing.Color.LightGreen;
                versionTextBox.Text += " - Update!";
            }
            else if (comparison == 0)
            {
                // Same version → blue highlight
                versionTextBox.BackColor = System.Drawing.Color.LightBlue;
                versionTextBox.Text += " - Up to date";
            }
            else
            {
                // Server version is older → yellow highlight
                versionTextBox.BackColor = System.Drawing.Color.LightYellow;
                // Reached when the published version is lower than the running one.
                versionTextBox.Text += " (dev)";
            }
        }

        /// <summary>
        /// Does nothing if the folder dialog is not confirmed with OK. Otherwise it saves a fixed
        /// zip name in the chosen folder. Unlike the version check, this method returns without
        /// awaiting, and the outcome is reported only by the completion handler.
        /// </summary>
        private void downloadButton_Click(object sender, EventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog
            {
                Description = "Choose Download Folder"
            };

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Download folder path is stored in folderBrowserDialog.SelectedPath
                // Ensure TLS 1.2 is enabled
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string localFile = Path.Combine(folderBrowserDialog.SelectedPath, "VelvoTecDesktop.zip");

                using (WebClient wc = new WebClient())
                {
                    wc.DownloadProgressChanged += (s, args) =>
                    {
                        // Shares the bar with the version check, so whichever runs last sets its
                        // value.
                        progbar.Value = args.ProgressPercentage;
                    };

                    wc.DownloadFileCompleted += (s, args) =>
                    {
                        // Check if the download was successful
                        if (args.Error != null)
                        {
                            // Any download error gets this message. A cancelled download without
                            // an error shows nothing.
                            MessageBox.Show("Download failed: " + args.Error.Message, "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (!args.Cancelled)
                        {
                            MessageBox.Show($"Download completed successfully!\n\nFile saved to:\n{localFile}", "Download Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    };
                    // Starts the transfer and returns at once. Progress and the result come back
                    // through the two handlers attached above.
                    wc.DownloadFileAsync(new Uri("https://www.vendor.example/app/VelvoTecDesktop.zip"), localFile);
                }
            }
        }

        private void seeHistorybutton_Click(object sender, EventArgs e)
        {
            // Passes the web address to Process.Start so the shell opens it.
            System.Diagnostics.Process.Start("https://www.vendor.example/npp-history");
        }

        private void installInstructionsButton_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/download-sql-formatter-windows-app/");
        }

        private void checkVersion2_Load(object sender, EventArgs e)
        {
            // Force focus to the first button
            checkServerVersionButton.Focus();
        }
    }
}
