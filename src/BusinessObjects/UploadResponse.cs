/*
 * Carries one observation's upload outcome, error state, write flag and log text.
 */
namespace Cobasb101Stub.BusinessObjects
{
    class UploadResponse
    {
        public int submissions_id = 0;
        public bool errorOccured = false;
        public bool isWritten = false;
        public string errorDetails = "";
        public string logMessage = "";
    }
}
