using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using cobasb101Stub.Properties;
using Xunit;

namespace Cobasb101Stub.Tests
{
    public class SerialTests
    {
        static string Value(XmlDocument message, string field)
        {
            // This reads the V attribute of the first element with that name anywhere in the
            // message, and it throws if there is none.
            return message.SelectSingleNode("//" + field + "/@V").Value;
        }

        [Fact]
        public void AnalyserSessionGetsItsRepliesAndLogsTheRest()
        {
            Ui.Run(() =>
            {
                using (Cable cable = new Cable())
                using (Session s = new Session(cable.ProgramEnd))
                {
                    s.Show();
                    string hello = Cable.Message("HEL.R01", 7, "<DEV><DEV.serial_id V=\"S9\" /></DEV>");
                    // The first 100 characters reach txtReceived but get no reply. The ACK comes
                    // only once the rest completes the message.
                    cable.Send(hello.Substring(0, 100));
                    s.Pump(() => s.Get<RichTextBox>("txtReceived").Text.Contains(hello.Substring(0, 100)));
                    cable.Send(hello.Substring(100));
                    s.Pump(() => cable.Messages().Count == 1);
                    XmlDocument ack = cable.Messages()[0];
                    Assert.Equal("ACK.R01", ack.DocumentElement.Name);
                    Assert.Equal("7", Value(ack, "ACK.ack_control_id"));
                    // The serial from HEL becomes the current serial and is also saved as
                    // LastDeviceId.
                    Assert.Equal("S9", frmMain.serialId);
                    Assert.Equal("S9", Settings.Default.LastDeviceId);

                    // A DST gets an ACK followed by a REQ with code ROBS, so the count goes from 1
                    // to 3.
                    cable.Send(Cable.Message("DST.R01", 8, "<DST><DST.new_observations_qty V=\"1\" /></DST>"));
                    s.Pump(() => cable.Messages().Count == 3);
                    Assert.Equal("8", Value(cable.Messages()[1], "ACK.ack_control_id"));
                    Assert.Equal("REQ.R01", cable.Messages()[2].DocumentElement.Name);
                    Assert.Equal("ROBS", Value(cable.Messages()[2], "REQ.request_cd"));

                    cable.Send(Cable.Message("OBS.R01", 9, Cable.Result("PAT", "2026-12-14T09:30:00", "ABC1235", "Glucose", "5.5")));
                    s.Pump(() => cable.Messages().Count == 4);
                    Assert.Equal("9", Value(cable.Messages()[3], "ACK.ack_control_id"));

                    // A device END is answered with an END.R01 of the program's own.
                    cable.Send(Cable.Message("END.R01", 10, "<TRM><TRM.reason_cd V=\"NRM\" /></TRM>"));
                    s.Pump(() => cable.Messages().Count == 5);
                    Assert.Equal("END.R01", cable.Messages()[4].DocumentElement.Name);

                    // ESC gets no reply. Its detail goes to the service, and the later count of 5
                    // confirms that nothing was sent back.
                    cable.Send(Cable.Message("ESC.R01", 11, "<ESC><ESC.detail V=\"paper out\" /></ESC>"));
                    s.Pump(() => Stand.Kept("esc").Length == 1);
                    Assert.Contains("paper out", Stand.Kept("esc")[0]);

                    // Text that is not XML writes an err*.txt file in logDir and is logged, but
                    // gets no reply.
                    cable.Send("this is not XML");
                    s.Pump(() => Directory.GetFiles(frmMain.logDir, "err*.txt").Length > 0);
                    Assert.Contains("Invalid message structure received from device.", s.Log);
                    Assert.Equal(5, cable.Messages().Count);
                }
            });
        }

        [Fact]
        public void ResultsAreFiledByKindAndUploadOutcome()
        {
            Ui.Run(() =>
            {
                using (Cable cable = new Cable())
                using (Session s = new Session(cable.ProgramEnd))
                {
                    Stand.Register("S1", "Dr One", "EDI-1");
                    s.Show();
                    cable.Send(Cable.Message("HEL.R01", 1, "<DEV><DEV.serial_id V=\"S1\" /></DEV>"));
                    s.Pump(() => cable.Messages().Count == 1);
                    // Four results in one OBS are each filed apart. The LQC control without a
                    // patient goes to ControlMsgs, ABC1236 fails the NHI check and goes to
                    // Invalid, ABC1235 uploads and is archived, and ZZZ9999 without OBS goes to
                    // Errors.
                    cable.Send(Cable.Message("OBS.R01", 2,
                        Cable.Result("LQC", "2026-12-14T09:31:00", null, "HbA1c_QC", "40")
                        + Cable.Result("PAT", "2026-12-14T09:32:00", "ABC1236", "Lipid", "5.2")
                        + Cable.Result("PAT", "2026-12-14T09:33:00", "ABC1235", "HbA1c", "48")
                        + Cable.Result("PAT", "2026-12-14T09:34:00", "ZZZ9999", "Glucose", null)));
                    s.Pump(() => cable.Messages().Count == 2);
                    // A second HEL switches the serial to S2, which is unregistered, so its result
                    // is held.
                    cable.Send(Cable.Message("HEL.R01", 3, "<DEV><DEV.serial_id V=\"S2\" /></DEV>"));
                    s.Pump(() => cable.Messages().Count == 3);
                    cable.Send(Cable.Message("OBS.R01", 4, Cable.Result("PAT", "2026-12-14T09:35:00", "ABC1235", "HbA1c", "50")));
                    s.Pump(() => cable.Messages().Count == 4);

                    Assert.Equal(new[] { "20261214-093100_[unknown]_HbA1cQC_S1.obx" }, s.Files("ControlMsgs"));
                    Assert.Equal(new[] { "20261214-093200_ABC1236_Lipid_S1.obx" }, s.Files("Invalid"));
                    Assert.Equal(new[] { "20261214-093300_ABC1235_HbA1c_S1__1.obx" }, s.Files("Archive"));
                    Assert.Equal(new[] { "20261214-093400_ZZZ9999_Glucose_S1.obx" }, s.Files("Errors"));
                    Assert.Equal(new[] { "20261214-093500_ABC1235_HbA1c_S2.obx" }, s.Files("Held"));
                    Assert.Empty(s.Files("Outbox"));
                    // Only the archived result reached the service.
                    Assert.Contains("<PT.patient_id V=\"ABC1235\" />", Assert.Single(Stand.Kept("results")));
                    Assert.Contains("No valid OBS content was present.", s.Log);
                }
            });
        }

        [Fact]
        public void ChoosingAPortSavesItAndReopensAndAFailedOpenIsLogged()
        {
            Ui.Run(() =>
            {
                using (Cable cable = new Cable())
                using (Session s = new Session("/nonexistent/com"))
                {
                    Settings.Default.LastCOMPort = cable.ProgramEnd;
                    s.Show();
                    Assert.Contains("Error connecting to port.", s.Log);
                    Assert.NotNull(s.Get<System.ComponentModel.BackgroundWorker>("bwCOMPortChecker"));

                    ToolStripMenuItem item = s.Get<ToolStripMenuItem>("comPortToolStripMenuItem").DropDownItems
                        .Cast<ToolStripMenuItem>().Single(i => i.Text == cable.ProgramEnd);
                    item.PerformClick();
                    // Choosing the item checks it and reopens the port on that path.
                    Assert.True(item.Checked);
                    Assert.True(s.Get<SerialPort>("comPort").IsOpen);
                    Assert.Equal(cable.ProgramEnd, s.Get<SerialPort>("comPort").PortName);
                    // Reload rereads the stored settings, showing that the choice was saved to
                    // ComPort and not only set in memory.
                    Settings.Default.Reload();
                    Assert.Equal(cable.ProgramEnd, Settings.Default.ComPort);
                }
            });
        }

        [Fact]
        public void SendWritesTypedTextToThePortOrReportsAPortError()
        {
            Ui.Run(() =>
            {
                using (Cable cable = new Cable())
                using (Session s = new Session(cable.ProgramEnd))
                {
                    s.Show();
                    s.Get<RichTextBox>("txtSent").Text = "typed text";
                    // button3_Click sends the text in txtSent, and the cable receives exactly
                    // that, with no framing or line end added.
                    s.Call("button3_Click", null, EventArgs.Empty);
                    s.Pump(() => cable.Received == "typed text");
                    s.Call("COMClose");
                    // Once the port is closed, sending shows ": COM Port Error" instead of
                    // throwing.
                    s.Call("button3_Click", null, EventArgs.Empty);
                    Assert.Equal(": COM Port Error", Assert.Single(s.Dialogs));
                }
            });
        }
    }
}
