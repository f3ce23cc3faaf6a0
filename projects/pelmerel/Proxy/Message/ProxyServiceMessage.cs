/*
 * Holds the two text fields decoded from one proxy request.
 */
namespace Evdevio.Proxy.Message
{
    class ProxyServiceMessage
    {
        public string Prescription { get; set;}
        public string PrescriptionDrugs { get; set; }
    }
}
