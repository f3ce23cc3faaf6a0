/*
 * Output step that copies the server's drug-taking guide list into the pharmacy result and marks
 * the service supply as succeeded, or as failed when no list came back. The three objects come in
 * through the constructor and are changed in place by ProduceOutput.
 */
using System;
using System.Collections.Generic;
using Evdevio.Args;
using Evdevio.Global;
using Evdevio.Message.Service;

namespace Evdevio.Producer.Service
{
    /// <summary>
    /// The data output of the envelope guide: hands the server's guide list to the result, for the
    /// dispensing software to print itself.
    /// </summary>
    internal class DataOutputProducer : IOutputProducer
    {
        private List<DrugTakingGuide> drugTakingGuideList;

        internal PharmServiceResult PharmServiceResult { get; set; }

        internal Message.Service.ServiceSupplyResult ServiceSupplyResult { get; set; }

        /// <summary>
        /// The ref parameters are only read here; the producer keeps the same object references, so
        /// the caller sees the changes ProduceOutput makes.
        /// </summary>
        internal DataOutputProducer(ref List<DrugTakingGuide> drugTakingGuideList, ref PharmServiceResult pharmServiceResult, ref Message.Service.ServiceSupplyResult serviceSupplyResult)
        {
            this.drugTakingGuideList = drugTakingGuideList;
            this.PharmServiceResult = pharmServiceResult;
            this.ServiceSupplyResult = serviceSupplyResult;
        }

        public void ProduceOutput()
        {
            if (drugTakingGuideList == null)
            {
                ServiceSupplyResult.result = "F";
                return;
            }
            PharmServiceResult.drugTakingGuideList = drugTakingGuideList;
            // serviceResultType accumulates ServiceResultType values by addition, so this adds the
            // data-output value to whatever types earlier steps have set.
            PharmServiceResult.serviceResultType += (int)ServiceResultType.DTS_ENVL_DATA;
            ServiceSupplyResult.result = "S";
            ServiceSupplyResult.serviceCompleteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
