/*
 * Envelope list reply: result fields, a pharmacy program name and an array of EnvelopeInfo
 * entries.
 */
namespace Evdevio.Message.Service
{
    public class EnvelopeInfoListResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public string pharmProgramName;
        public EnvelopeInfo[] envelopeInfoList;
    }
}
