/*
 * Loads the END.R01.xml template into a response message when constructed.
 */
namespace Cobasb101Stub
{
    class TrmResponseMessage : ResponseMessage
    {
        public TrmResponseMessage()
        {
            _template_path = frmMain.MsgTemplates + "END.R01.xml";
            OpenTemplateFile();
        }
    }
}
