/*
 * Creates a socat pseudo-terminal pair in a fresh temp folder, so the program's serial port can
 * open one end while the test reads and writes the other as the analyser. A background thread
 * appends everything arriving at the analyser end to a locked buffer. Received returns a snapshot
 * of that buffer, and Messages splits it into XML documents. Message and Result build
 * analyser-side POCT1-A text for Send. Dispose kills socat, closes the analyser stream and removes
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;

namespace Cobasb101Stub.Tests
{
    /// <summary>
    /// A socat pseudo-terminal pair: the program's COM port opens one end, the test plays the
    /// analyser on the other.
    /// </summary>
    sealed class Cable : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name keeps the link paths of different cables apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "cable-" + Guid.NewGuid().ToString("N"));
        readonly Process socat;
        readonly FileStream analyser;
        readonly StringBuilder received = new StringBuilder();
        public readonly string ProgramEnd;

        public Cable()
        {
            Directory.CreateDirectory(dir);
            ProgramEnd = Path.Combine(dir, "com");
            string analyserEnd = Path.Combine(dir, "analyser");
            // raw,echo=0 on both ends passes bytes unchanged and keeps each pty from echoing input
            // back; link= gives each end a fixed path.
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + ProgramEnd + " pty,raw,echo=0,link=" + analyserEnd);
            // socat creates the links asynchronously, so this polls up to 100 times at 50 ms,
            // about 5 seconds. It then opens the analyser end whether or not the links appeared.
            for (int i = 0; i < 100 && !(File.Exists(ProgramEnd) && File.Exists(analyserEnd)); i++)
                Thread.Sleep(50);
            // A buffer size of 1 turns off FileStream's own buffering, so each write reaches the
            // pty at once.
            analyser = new FileStream(analyserEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Thread reader = new Thread(() =>
            {
                byte[] buffer = new byte[4096];
                try
                {
                    // Read blocks until bytes arrive. The loop ends on a zero read or on an
                    // exception, such as the one raised once Dispose closes the stream, and the
                    // thread then exits quietly.
                    for (int n; (n = analyser.Read(buffer, 0, buffer.Length)) > 0;)
                        lock (received) received.Append(Encoding.UTF8.GetString(buffer, 0, n));
                }
                catch (Exception) { }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>
        /// This takes the same lock as the reader thread, so a snapshot never catches a chunk
        /// halfway through being appended.
        /// </summary>
        public string Received { get { lock (received) return received.ToString(); } }

        /// <summary>The whole XML messages received so far; each reply starts with its declaration.</summary>
        public List<XmlDocument> Messages()
        {
            List<XmlDocument> messages = new List<XmlDocument>();
            // Splitting on "<?xml" removes that text, so it is put back before parsing. A piece
            // that is still incomplete, such as a half-received reply, fails to parse and is left
            // out until a later call.
            foreach (string text in Received.Split(new[] { "<?xml" }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlDocument doc = new XmlDocument();
                try { doc.LoadXml("<?xml" + text); messages.Add(doc); } catch (XmlException) { }
            }
            return messages;
        }

        public void Send(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            analyser.Write(bytes, 0, bytes.Length);
            analyser.Flush();
        }

        /// <summary>A POCT1-A message as the analyser sends it.</summary>
        public static string Message(string type, int controlId, string body)
        {
            // The creation time is fixed, so messages built here differ only in type, control id
            // and body.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + type + "><HDR><HDR.control_id V=\"" + controlId + "\" />"
                + "<HDR.version_id V=\"POCT1\" /><HDR.creation_dttm V=\"2026-12-14T09:00:00\" /></HDR>" + body + "</" + type + ">";
        }

        /// <summary>One SVC block; a null patient leaves out the PT block, a null value the OBS block.</summary>
        public static string Result(string role, string time, string patient, string reagent, string value)
        {
            // Every result gets status and reason NRM and birth date 1970-01-01. The OBS id
            // repeats the reagent name, and the unit is always mmol/L.
            return "<SVC><SVC.role_cd V=\"" + role + "\" /><SVC.observation_dttm V=\"" + time + "\" /><SVC.status_cd V=\"NRM\" /><SVC.reason_cd V=\"NRM\" />"
                + (patient == null ? "" : "<PT><PT.patient_id V=\"" + patient + "\" /><PT.birth_date V=\"1970-01-01\" /></PT>")
                + "<RGT><RGT.name V=\"" + reagent + "\" /></RGT>"
                + (value == null ? "" : "<OBS><OBS.observation_id V=\"" + reagent + "\" /><OBS.value V=\"" + value + "\" U=\"mmol/L\" /></OBS>")
                + "</SVC>";
        }

        public void Dispose()
        {
            // Errors from killing socat or deleting the folder are ignored, so Dispose always
            // reaches its end.
            try { socat.Kill(); } catch (Exception) { }
            analyser.Dispose();
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }
    }
}
