/*
 * Drug code and date pair listed in CustomerServiceData.DrugPrescriptDates and printed by its
 * ToString.
 */
using System.Web.Script.Serialization;

using Evdevio.Message.Internal;
using Evdevio.Data.Model;
using System.IO.Compression;

namespace Evdevio.Message.Internal
{
    public class DrugPrescriptDate
    {
        public string DrugCode { get; set; }
        public string PrescriptDate { get; set; }
    }
}
