/*
 * Loads the REQ.R01.xml template and fills its request-code placeholder before the shared header
 * and control-id substitutions.
 */
using System;

namespace Cobasb101Stub
{
    class RequestResponseMessage : ResponseMessage
    {
        public RequestResponseMessage()
        {
           

            _template_path = frmMain.MsgTemplates + "REQ.R01.xml";
            OpenTemplateFile();
        }

        public string GenerateMessage(int msgControlId, int controlId, string requestCode)
        {
            // Done before the base call, which performs the remaining replacements and returns the
            // final text.
            Reponse = Reponse.Replace("#REQ.request_cd#", requestCode);
            return GenerateMessage(msgControlId, controlId);
        }
    }
}
