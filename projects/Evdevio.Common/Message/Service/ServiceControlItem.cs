/*
 * One service-control entry, used alike in control requests, control replies and status replies.
 */
namespace Evdevio.Message.Service
{
    public class ServiceControlItem
    {
        public string serviceType;
        public string operation;
        public string stopDate;
        public string releaseDate;
        public string handleResultCode;
        public string handleResultDesc;
    }
}
