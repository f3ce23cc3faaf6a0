/*
 * Download reply carrying the result fields and a PharmServiceSetting object.
 */
namespace Evdevio.Message.Service
{
    public class PharmServiceSettingDownloadResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;

        public PharmServiceSetting serviceSetting;
    }
}
