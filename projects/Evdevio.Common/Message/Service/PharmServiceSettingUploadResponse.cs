/*
 * Upload reply with only version, result, resultCode and resultDesc.
 */
namespace Evdevio.Message.Service
{
    public class PharmServiceSettingUploadResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
    }
}
