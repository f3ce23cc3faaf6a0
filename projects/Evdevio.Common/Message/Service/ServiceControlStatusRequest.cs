namespace Evdevio.Message.Service
{
    /// <summary>
    /// Asks for control status with only id and password, using version "2.0" from
    /// MSG_VER_SVC_CONTROL_STATUS_REQ.
    /// </summary>
    public class ServiceControlStatusRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;

        public ServiceControlStatusRequest() {
            this.version = MessageVersion.MSG_VER_SVC_CONTROL_STATUS_REQ;
        }
    }
}
