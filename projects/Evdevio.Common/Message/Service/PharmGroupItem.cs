/*
 * Pharmacy group entry in ServiceUsageAuthResponse, linking a group sequence and name to a clinic.
 */
namespace Evdevio.Message.Service
{
    public class PharmGroupItem
    {
        public int pharmGroupSeq { get; set; }
        public string pharmGroupName { get; set; }
        public int clinicSeq { get; set; }
        public string clinicName { get; set; }
    }
}
