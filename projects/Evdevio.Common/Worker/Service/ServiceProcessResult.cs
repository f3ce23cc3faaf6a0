/*
 * Holds the mutable state shared by the service workers of one run. Each worker reads fields that
 * earlier workers filled and writes its own. The constructor creates an empty PharmServiceResult
 * and ServiceUsageAuthRequest and stamps ProcessStartTime. Other reference properties stay null
 * until a worker sets them.
 */
using System;
using System.Collections.Generic;
using Evdevio.Args;
using Evdevio.Entity;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;

namespace Evdevio.Worker.Service
{
    public class ServiceProcessResult
    {
        public DateTime ProcessStartTime { get; set; }
        public PharmServiceResult PharmServiceResult { get; set; }
        public Doctor Doctor { get; set; }
        public Customer Customer { get; set; }
        public PharmacistInfo Pharmacist { get; set; }
        public List<string> PreviousPrescribedDrugs { get; set; }
        public List<DrugPrescriptDate> PrescribedDrugDates { get; set; }
        public DateTime ServiceAuthRequestTime { get; set; }
        public DateTime ServiceSupplyRequestTime { get; set; }
        public ServiceUsageAuthRequest ServiceUsageAuthRequest { get; set; }
        public ServiceUsageAuthResponse ServiceUsageAuthResponse { get; set; }
        public List<ServiceSupplyResult> ServiceSupplyResultList { get; set; }
        public List<ContentSupplyHistorySummary> ContentSupplyHistorySummary { get; set; }
        public int ServiceDay { get; set; }
        public int ServiceSequence { get; set; }
        public bool DtsServicesPresent { get; set; }
        public bool HnsServicePresent { get; set; }
        public bool DtsEnvlDirectPrint { get; set; }

        public ServiceProcessResult()
        {
            this.PharmServiceResult = new PharmServiceResult();
            this.ServiceUsageAuthRequest = new ServiceUsageAuthRequest();
            // This time is the base for serviceProcessTime in the closing report, so the object
            // should be created when processing starts.
            this.ProcessStartTime = DateTime.Now;
        }
    }
}
