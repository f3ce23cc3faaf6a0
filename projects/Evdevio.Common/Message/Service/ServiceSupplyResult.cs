/*
 * Outcome for one service type inside ServiceSupplyResultReport; every field, the time included,
 * is a string.
 */
namespace Evdevio.Message.Service
{
    public class ServiceSupplyResult
    {
        public string serviceType;
        public string outputMethod;
        public string result;
        public string supplyDenial;
        public string serviceCompleteTime;
    }
}
