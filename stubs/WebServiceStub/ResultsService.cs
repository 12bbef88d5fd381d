// Stand-in for the results web service (the real server can't be had here). It serves the contract
// of src/Webservice/Reference.cs and does the work of each member the program calls. Its input and
// what it keeps live in one data folder, read again on every call:
//   devices.txt   lines of "serial|owner|EDI", the registered devices
//   update.txt    first line the latest version, the rest the update text
//   results/      each accepted result, as N.xml for record id N
//   esc/          each escape message logged, as N.xml
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using cobasb101Stub.Webservice;

namespace WebServiceStub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ResultsService : Cobasb101
    {
        private readonly string _data;

        public ResultsService(string dataFolder)
        {
            _data = dataFolder;
            Directory.CreateDirectory(Path.Combine(_data, "results"));
            Directory.CreateDirectory(Path.Combine(_data, "esc"));
        }

        private string[] Lines(string name)
        {
            string path = Path.Combine(_data, name);
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        /// <summary>Writes the text as the next numbered file of the folder and returns its number.</summary>
        private int Keep(string folder, string text)
        {
            int id = Directory.GetFiles(Path.Combine(_data, folder)).Length + 1;
            File.WriteAllText(Path.Combine(_data, folder, id + ".xml"), text);
            return id;
        }

        public string getActivationGUID()
        {
            return Guid.NewGuid().ToString();
        }

        public string checkDeviceRegistration(string deviceSerialNo, string activationGUID)
        {
            foreach (string line in Lines("devices.txt"))
            {
                string[] fields = line.Split('|').Select(f => f.Trim()).ToArray();
                if (fields.Length >= 3 && fields[0] == deviceSerialNo)
                    return fields[1] + "|" + fields[0] + "|" + fields[2];
            }
            return "";
        }

        public double uploadResult(string deviceSerialNo, string activationGUID, string RAW_POCT_OBS)
        {
            if (checkDeviceRegistration(deviceSerialNo, activationGUID) == "")
                return -98;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(RAW_POCT_OBS);
            }
            catch (XmlException)
            {
                return -99;
            }
            XmlNodeList svcs = doc.SelectNodes("//SVC");
            if (svcs.Count == 0)
                return -2;
            if (svcs.Count > 1)
                return -3;
            XmlNode patientId = svcs[0].SelectSingleNode("PT/PT.patient_id/@V");
            if (patientId == null || patientId.Value.Trim() == "")
                return -1;
            if (svcs[0].SelectSingleNode("OBS/*") == null)
                return -4;
            int id = Keep("results", RAW_POCT_OBS);
            Console.WriteLine("Result " + id + " kept from " + deviceSerialNo + ", patient " + patientId.Value);
            return id;
        }

        public double Ping()
        {
            return 1;
        }

        public bool logEscMessage(string deviceSerialNo, string activationGUID, string messageDetails)
        {
            Keep("esc", messageDetails);
            Console.WriteLine("Escape message from " + deviceSerialNo + ": " + messageDetails);
            return true;
        }

        public string CheckUpdateAvailable2(string clientVersion, string applicationGUID)
        {
            string[] update = Lines("update.txt");
            if (update.Length == 0 || new Version(clientVersion) >= new Version(update[0].Trim()))
                return "-1";
            return update[0].Trim();
        }

        public string GetUpdateText()
        {
            return string.Join(Environment.NewLine, Lines("update.txt").Skip(1));
        }

        // Not called by the program.
        public bool validateNHI(string NHI)
        {
            throw new NotSupportedException();
        }

        // Not called by the program.
        public string CheckUpdateAvailable(string clientVersion)
        {
            throw new NotSupportedException();
        }
    }
}
