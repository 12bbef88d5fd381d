/*
 * Drives the main form through Ui.Run and Session to check start-up, the device list,
 * connectivity, the update and About dialogs and the clear buttons. Each test shows a form, then
 * clicks a control or calls a private method through Session.Call. It then checks controls fetched
 * by name, the log text or the collected dialog messages. The start-up test stops Stand to reach
 * the offline path and restarts it in finally.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cobasb101Stub.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartGetsTheApplicationIdOnceAndMakesTheBoxFolders()
        {
            Ui.Run(() =>
            {
                // The box folders lie under the common application data folder, in a company and
                // product subfolder. They must exist once a Session is created, before Show.
                string home = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Sample Vendor Ltd/POCTConnect Stub/";
                using (Session s = new Session())
                {
                    foreach (string box in new[] { "Invalid", "Outbox", "Archive", "Errors", "ControlMsgs", "Held", "Logs" })
                        Assert.True(Directory.Exists(home + box), box);
                    s.Show();
                    // After Show, the id from the server is saved in application_guid.txt under
                    // the session root. It must parse as a GUID and equal frmMain.applicationGUID,
                    // and the text box shows only its last five characters.
                    string saved = File.ReadAllText(Path.Combine(s.Root, "application_guid.txt"));
                    Guid.Parse(saved);
                    Assert.Equal(saved, frmMain.applicationGUID);
                    Assert.Equal(saved.Substring(saved.Length - 5), s.Get<TextBox>("txtActivationGUID").Text);
                    ToolStripMenuItem ports = s.Get<ToolStripMenuItem>("comPortToolStripMenuItem");
                    // COM3 must be among the port menu items and checked.
                    Assert.Contains(ports.DropDownItems.Cast<ToolStripMenuItem>(), i => i.Text == "COM3" && i.Checked);
                }
                // With the service stopped, the form is shown through s.Form.Show and pumped until
                // the log reaches the COM port line. By then the id error is logged and no id file
                // exists.
                Stand.Stop();
                try
                {
                    using (Session s = new Session())
                    {
                        s.Form.Show();
                        s.Pump(() => s.Log.Contains("Awaiting COM Port connection..."));
                        Assert.Contains("Error getting the Application ID from the server.", s.Log);
                        Assert.False(File.Exists(Path.Combine(s.Root, "application_guid.txt")));
                    }
                }
                finally
                {
                    // Restarting Stand in finally keeps the service up for later sessions and
                    // tests, even when an assertion above fails.
                    Stand.Start();
                }
                using (Session s = new Session())
                {
                    // A saved id is used as it is, without checking its format: "saved-id-ab12c"
                    // becomes applicationGUID, and the text box shows ab12c.
                    File.WriteAllText(Path.Combine(s.Root, "application_guid.txt"), "saved-id-ab12c");
                    s.Show();
                    Assert.Equal("saved-id-ab12c", frmMain.applicationGUID);
                    Assert.Equal("ab12c", s.Get<TextBox>("txtActivationGUID").Text);
                }
            });
        }

        [Fact]
        public void AssociatedDevicesShowOwnerForRegisteredSerialsAndRegisterForOthers()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    Stand.Register("S1", "Dr One", "EDI-1");
                    File.WriteAllText(frmMain.outBox + "20260101-101010_ABC1235_Glucose_S1.obx", "<SVC/>");
                    File.WriteAllText(frmMain.outBox + "20260101-101011_ABC1235_Glucose_S2.obx", "<SVC/>");
                    s.Show();
                    // The files hold only an empty SVC, so the serials S1 and S2 come from the
                    // outbox file names. Registered S1 shows its owner, its EDI and Change; S2
                    // shows dashes and Register.
                    DataRowCollection rows = s.Get<DataSet>("dsAssociatedDevices").Tables["AssociatedDevices"].Rows;
                    DataRow one = rows.Cast<DataRow>().Single(r => (string)r["SerialID"] == "S1");
                    DataRow two = rows.Cast<DataRow>().Single(r => (string)r["SerialID"] == "S2");
                    Assert.Equal(new object[] { "Dr One", "EDI-1", "Change" }, new[] { one["Registered"], one["EDI"], one["Link"] });
                    Assert.Equal(new object[] { "-", "-", "Register" }, new[] { two["Registered"], two["EDI"], two["Link"] });
                }
            });
        }

        [Fact]
        public void ConnectivityShowsOnlineAndEnablesUploadWhileTheServiceAnswers()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Show();
                    PictureBox online = s.Get<PictureBox>("imgOnline");
                    Button upload = s.Get<Button>("butUpload");
                    // Once the workers finish, both controls are reset, so only the direct call to
                    // the timer handler can make them visible and enabled again; Pump waits for
                    // that.
                    s.WaitForWorkers();
                    online.Visible = false;
                    upload.Enabled = false;
                    s.Call("ConnectivityOnTimedEvent", null, null);
                    s.Pump(() => online.Visible && upload.Enabled);
                }
            });
        }

        [Fact]
        public void UpdatesDialogShowsUpToDateOrTheAvailableVersionAndText()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Show();
                    ToolStripMenuItem check = s.Get<ToolStripMenuItem>("cToolStripMenuItem");
                    check.PerformClick();
                    Assert.True(s.Dialogs.Count == 1 && s.Dialogs[0].Contains("1.0.0.0 is up to date"), string.Join("\n", s.Dialogs));
                    Stand.Latest("2.1.0.0", "Faster uploads");
                    check.PerformClick();
                    Assert.Contains("available: 2.1.0.0", s.Dialogs[1]);
                    Assert.Contains("Faster uploads", s.Dialogs[1]);
                }
            });
        }

        [Fact]
        public void AboutShowsProductVersionAndCompany()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Show();
                    // The single dialog's text must include the product, version and company that
                    // AboutBox1 reads from the assembly.
                    s.Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick();
                    string about = Assert.Single(s.Dialogs);
                    Assert.Contains("POCTConnect Stub", about);
                    Assert.Contains("Version 1.0.0.0", about);
                    Assert.Contains("Sample Vendor Ltd", about);
                }
            });
        }

        [Fact]
        public void ClearButtonsEmptyTheirPanes()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Show();
                    // WriteProcessLog is called through reflection with a text and a colour, so
                    // the log is not empty before clearing. Both buttons must then leave the log
                    // and the processed pane empty.
                    s.Call("WriteProcessLog", "Done", Color.Green);
                    Assert.NotEqual("", s.Log);
                    s.Get<Button>("butClearLog").PerformClick();
                    s.Get<Button>("butClearProccessed").PerformClick();
                    Assert.Equal("", s.Log);
                    Assert.Equal("", s.Get<RichTextBox>("txtProcessed").Text);
                }
            });
        }
    }
}
