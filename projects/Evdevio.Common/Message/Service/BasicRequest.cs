/*
 * Base request with version, service id and password. The two-argument constructor fills id and
 * password and leaves version to subclasses.
 */
namespace Evdevio.Message.Service
{
    public class BasicRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;

        public BasicRequest()
        {
        }

        public BasicRequest(int serviceId, string servicePassword) : this()
        {
            this.serviceId = serviceId;
            this.servicePassword = servicePassword;
        }
    }
}
