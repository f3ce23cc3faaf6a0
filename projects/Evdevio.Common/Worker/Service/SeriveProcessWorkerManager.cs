/*
 * Defines the input bundle for one service run, a prescription and its drugs, and the abstract
 * base that service workers derive from. Each worker is given the same argument and result
 * objects, so workers share state by reading and writing through them.
 */
using System.Collections.Generic;

using Evdevio.Exception;
using Evdevio.Args;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;

namespace Evdevio.Worker.Service
{
    internal class ServiceRequestArgument
    {
        internal Prescription Prescription { get; set; }
        internal List<PrescriptionDrug> PrescriptionDrugs { get; set; }

        /// <summary>
        /// The ref parameters only copy the references in. Changes to the objects are seen by every
        /// holder, but reassigning these properties does not change the caller's variables.
        /// </summary>
        internal ServiceRequestArgument(ref Prescription prescription, ref List<PrescriptionDrug> prescriptionDrugs)
        {
            this.Prescription = prescription;
            this.PrescriptionDrugs = prescriptionDrugs;
        }
    }

    internal abstract class AbstractServiceWorker : BaseWorker
    {
        internal ServiceRequestArgument ServiceRequestArgument { get; set; }
        internal ServiceProcessResult ServiceProcessResult { get; set; }

        protected void ReportError(ServiceErrorReport serviceErrorReport)
        {
        }

        internal AbstractServiceWorker(ref ServiceRequestArgument serviceRequestArgument, ref ServiceProcessResult serviceProcessResult)
        {
            this.ServiceRequestArgument = serviceRequestArgument;
            this.ServiceProcessResult = serviceProcessResult;
        }
    }
}
