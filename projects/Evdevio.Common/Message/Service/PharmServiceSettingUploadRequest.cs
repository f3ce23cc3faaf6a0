/*
 * Uploads a PharmServiceSetting with version "2.0". Unlike the download request, requestPcName is
 * not filled automatically and stays null unless set.
 */
namespace Evdevio.Message.Service
{
    public class PharmServiceSettingUploadRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public string requestPcName;

        public PharmServiceSetting serviceSetting;

        public PharmServiceSettingUploadRequest()
        {
            this.version = MessageVersion.MSG_VER_UPLOAD_SETTING_REQ;
        }
    }
}
