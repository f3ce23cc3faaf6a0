/*
 * Clinic entry in ServiceUsageAuthResponse.clinicInfoList, with a sequence number, a name and an
 * ordering value.
 */
namespace Evdevio.Message.Service
{
    public class ClinicItem
    {
        public int clinicSeq { get; set; }
        public string clinicName { get; set; }
        public int clinicOrder { get; set; }
    }
}
