/*
 * Builds a dialog that checks for updates while it is being constructed: it sends the running
 * assembly's version and frmMain.applicationGUID to the web service client and writes the outcome
 * into the status label. The service calls run synchronously in the constructor, so the dialog
 * exists only after a reply or a failure. When a newer version is reported, a second call fetches
 * its text into the read-only multiline box. Any exception ends the check with a status message
 * instead of leaving the constructor.
 */
using System;
using System.Windows.Forms;

namespace Cobasb101Stub.Forms
{
    /// <summary>
    /// Asks the web service whether a newer version than this one is available and shows the reply.
    /// </summary>
    public class Updates : Form
    {
        public Label lblStatus = new Label();
        public TextBox txtUpdateText = new TextBox();
        public Button butOK = new Button();

        public Updates()
        {
            this.Text = "Check for updates";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(400, 220);

            lblStatus.SetBounds(12, 12, 376, 34);
            txtUpdateText.SetBounds(12, 50, 376, 125);
            txtUpdateText.Multiline = true;
            txtUpdateText.ReadOnly = true;
            txtUpdateText.ScrollBars = ScrollBars.Vertical;

            butOK.SetBounds(313, 185, 75, 23);
            butOK.Text = "OK";
            butOK.DialogResult = DialogResult.OK;
            this.AcceptButton = butOK;

            this.Controls.AddRange(new Control[] { lblStatus, txtUpdateText, butOK });

            // The version goes to the service as its dotted string, for example 1.0.0.0.
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            try
            {
                cobasb101Stub.Webservice.Cobasb101Client webService = new cobasb101Stub.Webservice.Cobasb101Client();

                // "-1" means this version is the latest; any other reply is the version available.
                string available = webService.CheckUpdateAvailable2(version, frmMain.applicationGUID);
                if (available == "-1")
                {
                    lblStatus.Text = "Version " + version + " is up to date.";
                }
                else
                {
                    lblStatus.Text = "An update is available: " + available + " (this is version " + version + ").";
                    // GetUpdateText is only called when an update exists, so the text box stays
                    // empty after an up-to-date reply or a failed check.
                    txtUpdateText.Text = webService.GetUpdateText();
                }
            }
            catch (Exception ex)
            {
                // The try covers creating the client and both calls, so an unreachable service
                // shows its message here rather than failing the form's construction.
                lblStatus.Text = "Could not check for updates. " + ex.Message;
            }
        }
    }
}
