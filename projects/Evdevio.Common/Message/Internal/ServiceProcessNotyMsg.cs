/*
 * Carries the details of one processed service request as a notification payload: result and
 * timing, day and sequence, requested and supplied service types, the prescription issue number,
 * and the related customer, doctor, content, prescription and drug records. It only holds data.
 */
using System;
using System.Collections.Generic;
using Evdevio.Global;
using Evdevio.Entity;
using Evdevio.Message.Service;
using Evdevio.Args;

namespace Evdevio.Message.Internal
{
    public class ServiceProcessNotyMsg
    {
        /** 서비스 요청 시각 */
        public String ServiceRequestTime { get; set; }

        /** 서비스 수행 결과 **/
        public String ServiceResult { get; set; }

        /** 서비스 수행 결과 상세 */
        public String ServiceFailReason { get; set; }

        /** 조제일 */
        public int ServiceDay { get; set; }
        public int ServiceSequence { get; set; }
        /// <summary>
        /// Both lists are null until a caller assigns them, since no default instance is created.
        /// </summary>
        public List<String> RequestServiceTypeList { get; set; }
        public List<String> SupplyServiceTypeList { get; set; }
        public string PrescriptionIssueNo { get; set; }

        public Customer Customer { get; set; }
        public Doctor Doctor { get; set; }
        public ContentPrividingHistory SupplyContent { get; set; }
        public BriefPrescription BriefPrescription { get; set; }
        public Prescription Prescription { get; set; }
        public List<DrugUsageInfo> DrugList { get; set; }
    }
}
