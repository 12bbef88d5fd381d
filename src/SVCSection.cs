using System;
using System.Xml;
using System.IO;
using System.Data;
using cobasb101Stub.Webservice;
using Cobasb101Stub.BusinessObjects;
using cobasb101Stub;

namespace Cobasb101Stub
{
    /// <summary>
    ///  Implementation of SVC XML data object
    /// </summary>
    internal class SVCSection
    {
        private XmlNode _XML;                    // XML node object containing the SVC data block
        private DataSet _ds = new DataSet();   // A data set representation of the SVC data block
        private string _serialId;                // Serial no of the COMP device under which this identified
        private bool _isControlMessage = false;// This SVC    was for a Quality Control test record (EQC, LQC tags)

        public string patientID = "";
        public string testType = "";

        public DateTime patientDOB;
        public bool validNHI;

        public DateTime observationDate;
        public string status;
        public string reason;
        public string roleId = "";
        public int DBrecordId;

        public bool isValid = false;
        public string fullFilename;
        public bool isWritten = false;

        public bool isUploaded = false;
        public bool isRegistered = true;

        public SVCSection(XmlNode XML, string serialId)
        {
            // Retain a copy for the XML section
            SVCXml = XML.Clone();
            // Store serial id
            _serialId = serialId;

            // Grab the role id which denotes the type of subject involved
            roleId = XML.SelectSingleNode("SVC.role_cd/@V").Value;

            // Grab other useful pieces
            observationDate = DateTime.Parse(XML.SelectSingleNode("SVC.observation_dttm/@V").Value);
            // Unlike the optional fields below, a missing status or reason node is not caught, so
            // the constructor throws and no object is created.
            status = XML.SelectSingleNode("SVC.status_cd/@V").Value;
            reason = XML.SelectSingleNode("SVC.reason_cd/@V").Value;

            // LQC and EQC records carry no patient block, so they skip patient ID, DOB and NHI
            // parsing, and WriteFile sends them to the control folder whatever validNHI holds.
            if (roleId == "LQC" || roleId == "EQC")
            {
                // If this message is for a quality control result then need to handle
                // this as special case as it carries no PID/Patient Data
                isControlMessage = true;
            }
            else
            {
                isControlMessage = false;
                try
                {
                    // SelectSingleNode returns null when the PT block or attribute is absent, and
                    // reading Value then throws; the catch turns that into an empty ID.
                    patientID = XML.SelectSingleNode("PT/PT.patient_id/@V").Value;
                }
                catch
                {
                    patientID = "";
                }
                try
                {
                    // A missing or unparseable birth date leaves patientDOB at DateTime.MinValue.
                    patientDOB = DateTime.Parse(XML.SelectSingleNode("PT/PT.birth_date/@V").Value);
                }
                catch
                {}
                // Check if we have a valid NHI
                validNHI = Utils.ValidateNHI(patientID);
            }
            // Grab test name
            try
            {
                // A missing reagent name falls back to a placeholder so filenames and log lines
                // still have a test part.
                testType = XML.SelectSingleNode("RGT/RGT.name/@V").Value;
            }
            catch (Exception)
            {
                testType = "[Unknown]";
            }
        }

        /// <summary>
        ///     Process the object by writing the raw POC OBS string to file
        /// </summary>
        /// <returns></returns>
        public bool WriteFile()
        {
            // Generate a filename
            string outname = GenerateFilename(patientID, testType, observationDate);
            // Folder choice: control records go to controlBox, valid NHIs to outBox, and
            // everything else to invalidBox.
            if (isControlMessage)
            {
                // Always write to the control sub folder
                fullFilename = frmMain.controlBox + outname;
            }
            else
            {
                // If it is an invalid NHI then write to the invalid NHI subfolder
                if (validNHI)
                {
                    fullFilename = frmMain.outBox + outname;
                }
                else
                {
                    fullFilename = frmMain.invalidBox + outname;
                }
            }
            // Write XML out to OutBox
            File.WriteAllText(fullFilename, SVCXml.OuterXml);
            isWritten = true;
            return true;
        }

        /// <summary>
        ///     Build a unique initial filename based on the outer content of this data block
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="testType"></param>
        /// <param name="observationDate"></param>
        /// <returns></returns>
        private string GenerateFilename(string patientID, string testType, DateTime observationDate)
        {
            // An empty ID would leave an empty field between underscores, so a placeholder is
            // used.
            if (patientID.Length == 0)
                patientID = "[unknown]";
            // The pattern is observation time as yyyyMMdd-HHmmss, then patient, test and serial
            // joined by "_", then ".obx". Underscores are removed from the test name so "_" only
            // ever separates fields.
            return observationDate.ToString("yyyyMMdd-HHmmss") + "_" + ToFileNamePart(patientID) + "_" + ToFileNamePart(testType.Replace("_", "")) + "_" + ToFileNamePart(_serialId) + ".obx";
        }

        private static string ToFileNamePart(string value)
        {
            // A null part is returned unchanged and becomes empty when concatenated.
            if (value == null)
                return value;
            // Characters Windows rejects in file names become '-', so device or patient text
            // cannot make WriteAllText fail.
            foreach (char c in Path.GetInvalidFileNameChars())
                value = value.Replace(c, '-');
            return value;
        }


        public UploadResponse UploadResult()
        {
            UploadResponse uploadResponse = new UploadResponse();
            // A new client is created for every upload.
            Cobasb101Client Service = new Cobasb101Client();
            int intDBrecordId;
            try
            {
                // Start pessimistic so an exception from the call leaves the response marked as
                // failed.
                uploadResponse.errorOccured = true;
                DBrecordId = 0;
                // Call the webservice
                intDBrecordId = (int)Service.uploadResult(_serialId, frmMain.applicationGUID, SVCXml.OuterXml);
                // The service's double is truncated to int. Listed negative codes are rejections,
                // and any other value is taken as the stored record id.
                switch (intDBrecordId)
                {
                    case -99:
                        uploadResponse.errorDetails = "Message body invalid, failed to successfully parse XML as expected.";
                        break;
                    case -98:
                        uploadResponse.errorDetails = "Device not yet registered to device/seat, unable to accept result.  Device serial was " + _serialId + ". Click the register link in the Associated Devices section.";
                        // Clearing this flag sends the file to the held box rather than the error
                        // box.
                        isRegistered = false;
                        break;
                    case -1:
                        uploadResponse.errorDetails = "No valid Patient ID was supplied.";
                        break;
                    case -2:
                        uploadResponse.errorDetails = "No valid SVC section was found.";
                        break;
                    case -3:
                        uploadResponse.errorDetails = "More than one SVC section was found.";
                        break;
                    case -4:
                        uploadResponse.errorDetails = "No valid OBS content was present.";
                        break;
                    default:
                        uploadResponse.errorOccured = false;
                        DBrecordId = intDBrecordId;
                        uploadResponse.logMessage = "Patient ID: " + patientID + "   Type: " + testType +  " :  Successfully uploaded. ";
                        uploadResponse.submissions_id = DBrecordId;
                        break;
                }
            }
            catch (Exception ex)
            {
                uploadResponse.errorDetails = ex.Message;
            }
            // All failure paths end here with the id zeroed and a log line built from
            // errorDetails.
            if (uploadResponse.errorOccured)
            {
                DBrecordId = 0;
                uploadResponse.errorOccured = true;
                uploadResponse.submissions_id = 0;
                uploadResponse.logMessage = "Patient ID: " + patientID + "   Type: " + testType + " :  Error processing results for upload. " + uploadResponse.errorDetails;
            }
            // Write record flag
            isUploaded = !uploadResponse.errorOccured;

            // Rename record based on outcome
            try
            { 
                // A failed move marks the response as an error even after a successful upload;
                // isUploaded stays true.
                UpdateFilename();
            }
            catch (Exception ex)
            {
                uploadResponse.errorDetails = ex.Message;
                uploadResponse.errorOccured = true;
                uploadResponse.logMessage += "Error moving to final storage box. " + ex.Message + ". ";
            }
            //Send back the writen flag
            uploadResponse.isWritten = isWritten;
            // Return 
            return uploadResponse;
        }
        /// <summary>
        ///     Update the filename of the file if it failed to upload
        /// </summary>
        private void UpdateFilename()
        {
            // Files that were never written have nothing to move.
            if (isWritten)
            {
                string newFullFilename;
                if (isUploaded)
                {
                    // Move to archive and append unique id
                    string filename = Utils.GetFilenamFromPath(fullFilename);
                    // The record id is inserted before the extension, e.g. id 57 turns "x.obx"
                    // into "x__57.obx". Replace acts on every ".obx" in the name.
                    newFullFilename = frmMain.archiveBox + filename.Replace(".obx", "__" + DBrecordId + ".obx");
                }
                else
                {
                    if (!isRegistered)
                    {
                        // device is not registered. Move to held box accumulating until they get registered.
                        string filename = Utils.GetFilenamFromPath(fullFilename);
                        newFullFilename = frmMain.heldBox + filename;
                    }
                    else
                    {
                        // Move to error file
                        string filename = Utils.GetFilenamFromPath(fullFilename);
                        newFullFilename = frmMain.errorBox + filename;
                    }
                }
                // File.Move throws if the destination exists, so a file of the same name left by
                // an earlier run is removed first.
                if (File.Exists(newFullFilename))
                {
                    // Delete if already there
                    File.Delete(newFullFilename);
                }
                // Move it
                File.Move(fullFilename, newFullFilename);
                // save back the new filename
                fullFilename = newFullFilename;
            }
        }

        #region Accessors
        public XmlNode SVCXml
        {
            get
            {
                return _XML;
            }
            set
            {
                _XML = value;
            }
        }

        public DataSet SVCData
        {
            get
            {
                return _ds;
            }
            set
            {
                _ds = value;
            }
        }

        public bool isControlMessage
        {
            get { return _isControlMessage; }
            set { _isControlMessage = value; }
        }
        #endregion
    }

}
