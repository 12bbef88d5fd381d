/*
 * Loads the ACK.R01.xml template into a response message when constructed.
 */
namespace Cobasb101Stub
{
    class AckResponseMessage : ResponseMessage
    {
        public AckResponseMessage()
        {
            

            _template_path = frmMain.MsgTemplates + "ACK.R01.xml";
            OpenTemplateFile();
        }
    }
}
