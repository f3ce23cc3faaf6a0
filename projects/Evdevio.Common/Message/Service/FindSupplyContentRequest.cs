/*
 * Looks up supplied content by serviceDay and serviceSequence, fields that
 * ServiceUsageAuthResponse also carries. Version is "2.0" from MSG_VER_FIND_CONTENT_REQ.
 */
namespace Evdevio.Message.Service
{
    public class FindSupplyContentRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public int serviceDay;
        public int serviceSequence;

        public FindSupplyContentRequest()
        {
            this.version = MessageVersion.MSG_VER_FIND_CONTENT_REQ;
        }
    }
}
