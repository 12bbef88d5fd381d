using System;
using System.IO;
using System.Xml;
using Cobasb101Stub.BusinessObjects;
using Xunit;

namespace Cobasb101Stub.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ValidateNHIChecksLettersDigitsAndCheckDigit()
        {
            Assert.True(Utils.ValidateNHI("ABC1235"));
            // ABC1235 passes and ABC1236 fails, so the last digit is checked against the rest.
            Assert.False(Utils.ValidateNHI("ABC1236"));
            Assert.True(Utils.ValidateNHI("AAA0080"));
            Assert.False(Utils.ValidateNHI("AIC1235"));
            Assert.False(Utils.ValidateNHI("OBC1235"));
            Assert.False(Utils.ValidateNHI("ABC123"));
            Assert.False(Utils.ValidateNHI("ABC12355"));
            Assert.False(Utils.ValidateNHI(" "));
            Assert.True(Utils.ValidateNHI("ZZZ9999"));
            Assert.True(Utils.ValidateNHI("ABC1234"));
            Assert.True(Utils.ValidateNHI("___1234"));
            // The last four places must be digits. These cases pin current behaviour, including
            // the underscore prefix that passes.
            Assert.False(Utils.ValidateNHI("___12a4"));
        }

        [Fact]
        public void SerialIdIsTheFourthPartOfTheFileNameOnEitherSeparator()
        {
            // Paths with backslashes and paths with slashes both yield the serial, so
            // Windows-style names also parse elsewhere.
            Assert.Equal("S1", Utils.GetSerialIdFromFilenamePath("C:\\Boxes\\Outbox\\20261214-093300_ABC1235_HbA1c_S1.obx"));
            Assert.Equal("S2", Utils.GetSerialIdFromFilenamePath("/boxes/Outbox/20261214-093300_ABC1235_HbA1c_S2.obx"));
        }

        static XmlNode Svc(string patient, string reagent, string obs)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SVC><SVC.role_cd V=\"PAT\" /><SVC.observation_dttm V=\"2026-12-14T09:33:00\" /><SVC.status_cd V=\"NRM\" /><SVC.reason_cd V=\"NRM\" />"
                + "<PT><PT.patient_id V=\"" + patient + "\" /></PT><RGT><RGT.name V=\"" + reagent + "\" /></RGT>" + obs + "</SVC>");
            return doc.DocumentElement;
        }

        /// <summary>
        /// This points frmMain's static box paths at a fresh temp tree. Each path ends in "/"
        /// because callers join a box and a file name by plain concatenation.
        /// </summary>
        static string Boxes()
        {
            string root = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));
            frmMain.outBox = Directory.CreateDirectory(Path.Combine(root, "Outbox")).FullName + "/";
            frmMain.invalidBox = Directory.CreateDirectory(Path.Combine(root, "Invalid")).FullName + "/";
            frmMain.archiveBox = Directory.CreateDirectory(Path.Combine(root, "Archive")).FullName + "/";
            frmMain.errorBox = Directory.CreateDirectory(Path.Combine(root, "Errors")).FullName + "/";
            frmMain.heldBox = Directory.CreateDirectory(Path.Combine(root, "Held")).FullName + "/";
            return root;
        }

        [Fact]
        public void ResultFileNamesDropUnderscoresAndReplaceInvalidCharacters()
        {
            string root = Boxes();
            // A name is the time as yyyyMMdd-HHmmss, then the patient, reagent and serial, joined
            // by "_". Because "_" separates the parts, it is dropped inside them and "/" becomes
            // "-": "Hb_A1c/x" gives "HbA1c-x" and "S/1" gives "S-1".
            SVCSection named = new SVCSection(Svc("ABC1235", "Hb_A1c/x", ""), "S/1");
            named.WriteFile();
            Assert.Equal(frmMain.outBox + "20261214-093300_ABC1235_HbA1c-x_S-1.obx", named.fullFilename);
            // An empty patient ID becomes [unknown], and the file goes to Invalid, not Outbox.
            SVCSection unnamed = new SVCSection(Svc("", "HbA1c", ""), "S1");
            unnamed.WriteFile();
            Assert.Equal(frmMain.invalidBox + "20261214-093300_[unknown]_HbA1c_S1.obx", unnamed.fullFilename);
            Directory.Delete(root, true);
        }

        [Fact]
        public void UploadOutcomesMapToTheirMessagesAndBoxes()
        {
            string root = Boxes();
            // The upload needs an application ID. Reset starts from no registrations, and then
            // only S1 is registered.
            frmMain.applicationGUID = "rules";
            Stand.Reset();
            Stand.Register("S1", "Dr One", "EDI-1");
            string obs = "<OBS><OBS.value V=\"48\" /></OBS>";
            // Each case uses a different reagent so every file name is distinct, and only the
            // archived case counts as success.
            var cases = new[]
            {
                new { Serial = "S1", Svc = Svc("ABC1235", "Stored", obs), Box = frmMain.archiveBox, Message = "Successfully uploaded." },
                new { Serial = "S2", Svc = Svc("ABC1235", "Unregistered", obs), Box = frmMain.heldBox, Message = "Device not yet registered to device/seat" },
                new { Serial = "S1", Svc = Svc("", "NoPatient", obs), Box = frmMain.errorBox, Message = "No valid Patient ID was supplied." },
                new { Serial = "S1", Svc = Svc("ABC1235", "Nested", obs + "<SVC />"), Box = frmMain.errorBox, Message = "More than one SVC section was found." },
                new { Serial = "S1", Svc = Svc("ABC1235", "NoObs", ""), Box = frmMain.errorBox, Message = "No valid OBS content was present." },
            };
            foreach (var c in cases)
            {
                SVCSection svc = new SVCSection(c.Svc, c.Serial);
                svc.WriteFile();
                UploadResponse response = svc.UploadResult();
                Assert.Contains(c.Message, response.logMessage);
                Assert.StartsWith(c.Box, svc.fullFilename);
                Assert.True(File.Exists(svc.fullFilename));
                Assert.Equal(c.Box == frmMain.archiveBox, !response.errorOccured);
            }
            // The archived file has gained the __1 counter.
            Assert.EndsWith("__1.obx", Directory.GetFiles(frmMain.archiveBox)[0]);
            Directory.Delete(root, true);
        }

        [Fact]
        public void ReplyTemplatesAreFilledByGenerateMessage()
        {
            // The templates are read from MsgTemplates next to the test binaries.
            // GenerateMessage(5, 3) puts 5 in HDR.control_id and 3 in ACK.ack_control_id.
            frmMain.MsgTemplates = AppDomain.CurrentDomain.BaseDirectory + "/MsgTemplates/";
            XmlDocument ack = new XmlDocument();
            ack.LoadXml(new AckResponseMessage().GenerateMessage(5, 3));
            Assert.Equal("5", ack.SelectSingleNode("//HDR.control_id/@V").Value);
            Assert.Equal("3", ack.SelectSingleNode("//ACK.ack_control_id/@V").Value);
            DateTime.Parse(ack.SelectSingleNode("//HDR.creation_dttm/@V").Value);
            XmlDocument req = new XmlDocument();
            req.LoadXml(new RequestResponseMessage().GenerateMessage(6, 4, "ROBS"));
            Assert.Equal("ROBS", req.SelectSingleNode("//REQ.request_cd/@V").Value);
            Assert.Equal("6", req.SelectSingleNode("//HDR.control_id/@V").Value);
            XmlDocument end = new XmlDocument();
            // The termination reply has END.R01 as its root element.
            end.LoadXml(new TrmResponseMessage().GenerateMessage(7, 5));
            Assert.Equal("END.R01", end.DocumentElement.Name);
            Assert.Equal("7", end.SelectSingleNode("//HDR.control_id/@V").Value);
        }
    }
}
