/*
 * Walks every SVC element in an observation XML document and writes each one out through
 * SVCSection. Depending on whether the element is a control message or has a valid NHI, it then
 * uploads it or records why it was skipped. The serial id is fixed per instance, either read from
 * frmMain.serialId or passed in, and handed to each SVCSection.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Data.OleDb;
using System.Collections.Generic;

using Cobasb101Stub.BusinessObjects;

namespace Cobasb101Stub
{
    class OBSMessage
    {
        private string _serialId;
        private XmlDocument _XML = new XmlDocument();

        public OBSMessage(XmlDocument XML)
        {
            OBSXml = XML;
            // Read once here, so later changes to frmMain.serialId do not affect this instance.
            _serialId = frmMain.serialId;
        }
        public OBSMessage(XmlDocument XML, string serialId)
        {
            OBSXml = XML;
            _serialId = serialId;
        }
        public List<UploadResponse> ProcessObservations()
        {
            List<UploadResponse> results = new List<UploadResponse>();
            UploadResponse result;
            // The XPath // matches SVC elements at any depth, in document order.
            foreach (XmlNode svcGroup in OBSXml.SelectNodes("//SVC"))
            {
                result = new UploadResponse();
                SVCSection svc = new SVCSection(svcGroup, this._serialId);
                // a huge nuber of things can go wrong here
                svc.WriteFile();
                result.isWritten = true;
                // Control messages are checked first, so they are not uploaded here even when
                // their NHI is valid.
                if (svc.isControlMessage)
                {
                    result.submissions_id = -1;
                    result.errorOccured = false;
                    result.logMessage = "Control message.  Moving to Control box and skipping upload.";
                }
                else if (svc.validNHI)
                {
                    // The record UploadResult returns replaces the one built above, so the
                    // isWritten flag set earlier does not carry into it.
                    result = svc.UploadResult();
                }
                else
                {
                    result.submissions_id = -1;
                    result.errorOccured = true;
                    result.logMessage = "Patient ID: " + svc.patientID + "   Type: " + svc.testType + " :  Invalid NHI. Moving to invalid box";
                
                }
                results.Add(result);

            }
            return results;
        }

        public bool ProcessObservation(int index)
        {
            // Reruns the same query as RecordCount; an index at or past Count yields a null node,
            // which is passed on to SVCSection.
            XmlNode svcGroup = OBSXml.SelectNodes("//SVC")[index];
            SVCSection svc = new SVCSection(svcGroup, this._serialId);
            // a huge nuber of things can go wrong here
            svc.WriteFile();
            if (svc.validNHI)
            {
                // Unlike ProcessObservations, this does not single out control messages and drops
                // the upload result; the method returns true whenever no exception escapes.
                svc.UploadResult();
            }
            return true;
        }


        // Getter/Setter
        public int RecordCount { get { return OBSXml.SelectNodes("//SVC").Count; } }

        public XmlDocument OBSXml { get { return _XML; } set { _XML = value; } }
    }

    /// <summary>
    /// The set of observation messages received.
    /// </summary>
    class OBSMessageSet : List<OBSMessage>
    {
    }


}
