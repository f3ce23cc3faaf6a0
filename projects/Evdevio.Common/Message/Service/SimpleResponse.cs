/*
 * Result-only reply with version, result, resultCode and resultDesc, the same shape as
 * BasicResponse.
 */
namespace Evdevio.Message.Service
{
    public class SimpleResponse
    {
        public string version; 
        public string result; 
        public string resultCode;
        public string resultDesc;
    }
}
