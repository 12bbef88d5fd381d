// Stand-in for the point-of-care analyser (a device that can't be had here). On the far end of the
// virtual cable (stubs/cable.sh) it plays the analyser's side of a POCT1-A session, one message at a
// time, waiting for each reply: HEL.R01, DST.R01, then after the REQ its results as one OBS.R01,
// then EOT.R01 and END.R01. It prints every message it receives.
//
//   AnalyserStub.exe <cable end> <serial id> <results file>
//
// The results file has one result a line (blank lines and lines starting with # are skipped):
//   role|observation time|status|reason|patient id|birth date|reagent|OBS id=value unit;...
// e.g. PAT|2026-12-14T09:30:00|NRM|NRM|ABC1235|1970-01-01|HbA1c|HbA1c=48 mmol/mol
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace AnalyserStub
{
    static class Program
    {
        static FileStream port;
        static int controlId = 0;
        static string pending = "";

        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: AnalyserStub.exe <cable end> <serial id> <results file>");
                return 2;
            }
            List<string[]> results = File.ReadAllLines(args[2])
                .Where(l => l.Trim() != "" && !l.StartsWith("#"))
                .Select(l => l.Split('|')).ToList();
            port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);

            Send("HEL.R01", "<DEV><DEV.serial_id V=\"" + SecurityElement.Escape(args[1]) + "\" /></DEV>");
            Receive();
            Send("DST.R01", "<DST><DST.new_observations_qty V=\"" + results.Count + "\" /></DST>");
            Receive();
            Receive();
            Send("OBS.R01", string.Concat(results.Select(Service)));
            Receive();
            Send("EOT.R01", "<EOT><EOT.topic_cd V=\"OBS\" /></EOT>");
            Receive();
            Send("END.R01", "<TRM><TRM.reason_cd V=\"NRM\" /></TRM>");
            Receive();
            return 0;
        }

        static string Value(string name, string value)
        {
            return "<" + name + " V=\"" + SecurityElement.Escape(value.Trim()) + "\" />";
        }

        /// <summary>One SVC block from a results line.</summary>
        static string Service(string[] r)
        {
            StringBuilder svc = new StringBuilder("<SVC>");
            svc.Append(Value("SVC.role_cd", r[0])).Append(Value("SVC.observation_dttm", r[1]))
               .Append(Value("SVC.status_cd", r[2])).Append(Value("SVC.reason_cd", r[3]));
            if (r[4].Trim() != "" || r[5].Trim() != "")
                svc.Append("<PT>").Append(Value("PT.patient_id", r[4])).Append(Value("PT.birth_date", r[5])).Append("</PT>");
            svc.Append("<RGT>").Append(Value("RGT.name", r[6])).Append("</RGT>");
            foreach (string obs in r.Length > 7 ? r[7].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
            {
                string[] idValue = obs.Split('=');
                string[] valueUnit = idValue[1].Trim().Split(new[] { ' ' }, 2);
                svc.Append("<OBS>").Append(Value("OBS.observation_id", idValue[0]))
                   .Append("<OBS.value V=\"" + SecurityElement.Escape(valueUnit[0]) + "\" U=\"" + SecurityElement.Escape(valueUnit.Length > 1 ? valueUnit[1] : "") + "\" />")
                   .Append("</OBS>");
            }
            return svc.Append("</SVC>").ToString();
        }

        static void Send(string type, string body)
        {
            controlId++;
            string message = "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + type + "><HDR>" + Value("HDR.control_id", controlId.ToString())
                + Value("HDR.version_id", "POCT1") + Value("HDR.creation_dttm", DateTime.Now.ToString("o")) + "</HDR>" + body + "</" + type + ">";
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            port.Write(bytes, 0, bytes.Length);
            port.Flush();
            Console.WriteLine(">> " + message);
        }

        /// <summary>Reads until one whole XML message has come, and prints it.</summary>
        static void Receive()
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                for (int end = pending.IndexOf('>'); end >= 0; end = pending.IndexOf('>', end + 1))
                {
                    if (Parses(pending.Substring(0, end + 1)))
                    {
                        Console.WriteLine("<< " + pending.Substring(0, end + 1));
                        pending = pending.Substring(end + 1).TrimStart();
                        return;
                    }
                }
                int read = port.Read(buffer, 0, buffer.Length);
                if (read == 0)
                    Thread.Sleep(50);
                pending += Encoding.UTF8.GetString(buffer, 0, read);
            }
        }

        static bool Parses(string text)
        {
            try
            {
                new XmlDocument().LoadXml(text);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
