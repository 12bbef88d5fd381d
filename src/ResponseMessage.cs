/*
 * Holds a response template read from a file and fills its header and control-id placeholders.
 * Subclasses set _template_path, then call OpenTemplateFile, before any GenerateMessage call.
 */
using System;
using System.IO;

namespace Cobasb101Stub
{
    class ResponseMessage
    {
        private string _template_raw;
        private string _response;
        protected string _template_path;

        protected void OpenTemplateFile()
        {
            // Reads the whole template into memory and closes the file.
            _template_raw = File.ReadAllText(_template_path);
            _response = _template_raw;
         
        }

        // getters and setters
        public string RawTemplate { get { return _template_raw; } }
        public string Reponse { get { return _response; } set { _response = value; } }
        public string TemplatePath { get { return _template_path; } set { _template_path = value; } }

        public string GenerateMessage(int msgControlId, int controlId)
        {
            // Each replacement overwrites Reponse, so a second call finds no placeholders left and
            // returns the first call's values; use a fresh instance per message.
            Reponse =  Reponse.Replace("#HDR.control_id#",msgControlId.ToString());
            Reponse = Reponse.Replace("#ACK.ack_control_id#", controlId.ToString());
            // The round-trip format gives ISO 8601 local time with its offset.
            Reponse = Reponse.Replace("#HDR.creation_dttm#", DateTime.Now.ToString("o"));
            return Reponse;
        }


    }
}
