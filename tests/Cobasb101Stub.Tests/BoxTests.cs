/*
 * Exercises the main form's handling of its result folders, with each test running through Ui.Run
 * inside a disposable Session. Files are written straight into the folders named by frmMain's
 * static paths, then a button, menu item or handler is triggered. The folder listings, the log
 * text and the dialog messages are then checked. Svc is a minimal SVC block with a patient, a
 * reagent and one OBS element.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Cobasb101Stub.Tests
{
    public class BoxTests
    {
        const string Svc = "<SVC><SVC.role_cd V=\"PAT\" /><SVC.observation_dttm V=\"2026-12-14T09:33:00\" /><SVC.status_cd V=\"NRM\" /><SVC.reason_cd V=\"NRM\" />"
            + "<PT><PT.patient_id V=\"ABC1235\" /></PT><RGT><RGT.name V=\"HbA1c\" /></RGT><OBS><OBS.value V=\"48\" /></OBS></SVC>";

        [Fact]
        public void UploadingTheOutboxArchivesValidFilesAndSkipsUploadedOnes()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    Stand.Register("S1", "Dr One", "EDI-1");
                    // The first name has no record suffix and is uploaded, ending up archived as
                    // __1. The __7 copy already carries a record id, so it stays in the outbox
                    // with the "already been uploaded" log line and no dialog.
                    File.WriteAllText(frmMain.outBox + "20261214-093300_ABC1235_HbA1c_S1.obx", Svc);
                    File.WriteAllText(frmMain.outBox + "20261214-093300_ABC1235_HbA1c_S1__7.obx", Svc);
                    s.Show();
                    s.Get<Button>("butUpload").PerformClick();
                    Assert.Equal(new[] { "20261214-093300_ABC1235_HbA1c_S1__1.obx" }, s.Files("Archive"));
                    Assert.Equal(new[] { "20261214-093300_ABC1235_HbA1c_S1__7.obx" }, s.Files("Outbox"));
                    Assert.Contains("'20261214-093300_ABC1235_HbA1c_S1__7.obx' : This record appears to have already been uploaded.", s.Log);
                    Assert.Empty(s.Dialogs);

                    // With the __7 file deleted the outbox is empty, so the forced upload reports
                    // that there are no pending records in a single dialog.
                    File.Delete(frmMain.outBox + "20261214-093300_ABC1235_HbA1c_S1__7.obx");
                    s.Get<ToolStripMenuItem>("forceUploadToolStripMenuItem1").PerformClick();
                    Assert.Equal("Upload: There are no pending records for upload in the Out Box.", Assert.Single(s.Dialogs));

                    // Without the SVC.status_cd element this file is not archived and stays in the
                    // outbox under its own name.
                    File.WriteAllText(frmMain.outBox + "20261214-093500_ABC1235_HbA1c_S1.obx", Svc.Replace("<SVC.status_cd V=\"NRM\" />", ""));
                    s.Get<Button>("butUpload").PerformClick();
                    Assert.Equal(new[] { "20261214-093500_ABC1235_HbA1c_S1.obx" }, s.Files("Outbox"));
                }
            });
        }

        [Fact]
        public void HeldFilesMoveToTheOutboxByTheMenuOrOnceEveryDeviceIsRegistered()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    // S2 is not registered yet, so after Show the file is still in the held box
                    // until the menu moves it.
                    File.WriteAllText(frmMain.heldBox + "20261214-093300_ABC1235_HbA1c_S2.obx", Svc);
                    s.Show();
                    Assert.Single(s.Files("Held"));
                    s.Get<ToolStripMenuItem>("moveHeldToOutBoxToolStripMenuItem").PerformClick();
                    Assert.Equal("Move: 1 file(s) moved from the Held box to the Outbox.", Assert.Single(s.Dialogs));
                    Assert.Equal(new[] { "20261214-093300_ABC1235_HbA1c_S2.obx" }, s.Files("Outbox"));

                    File.WriteAllText(frmMain.heldBox + "20261214-093400_ABC1235_HbA1c_S2.obx", Svc);
                    // UpdateAssociations is called through reflection with false. While S2 is
                    // unregistered it returns false and the new held file stays where it is.
                    Assert.False((bool)s.Call("UpdateAssociations", false));
                    Assert.Single(s.Files("Held"));
                    Stand.Register("S2", "Dr Two", "EDI-2");
                    // Once Stand.Register has been called for S2, it returns true. The held file
                    // then joins the first one in the outbox, and no dialog is added beyond the
                    // menu's.
                    Assert.True((bool)s.Call("UpdateAssociations", false));
                    Assert.Empty(s.Files("Held"));
                    Assert.Equal(2, s.Files("Outbox").Length);
                    Assert.Single(s.Dialogs);
                }
            });
        }

        [Fact]
        public void BoxCountsShowTheFilesInEachBox()
        {
            Ui.Run(() =>
            {
                using (Session s = new Session())
                {
                    s.Show();
                    // Box b gets b+1 files, so the outbox, invalid, error and held counts should
                    // read 1, 2, 3 and 4. The file names differ only in the time digit n.
                    string[] boxes = { frmMain.outBox, frmMain.invalidBox, frmMain.errorBox, frmMain.heldBox };
                    for (int b = 0; b < boxes.Length; b++)
                        for (int n = 0; n <= b; n++)
                            File.WriteAllText(boxes[b] + "20261214-09330" + n + "_ABC1235_HbA1c_S3.obx", Svc);
                    // Waiting for the workers and then calling the timer handler directly avoids
                    // waiting on the timer's interval. Pump is given the condition that the four
                    // count boxes read 1,2,3,4.
                    s.WaitForWorkers();
                    s.Call("BoxCountOnTimedEvent", null, null);
                    string[] counts = { "txtOutboxCount", "txtInvalidCount", "txtErrorCount", "txtHeldCount" };
                    s.Pump(() => string.Join(",", counts.Select(c => s.Get<TextBox>(c).Text)) == "1,2,3,4");
                }
            });
        }
    }
}
