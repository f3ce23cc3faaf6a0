/*
 * Looks up the customer's stored service history through DataClient, keyed by the Customer and
 * Doctor already on the shared ServiceProcessResult and the prescription drugs from the request
 * argument. It copies the returned fields back onto that same result object so that later workers
 * can read them. Customer and Doctor must therefore be set before DoWork runs. Any exception is
 * logged and swallowed, so a failed lookup does not stop the caller, and fields copied before the
 * failure stay in place.
 */
using System;
using Evdevio.Data;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;
using slf4net;

namespace Evdevio.Worker.Service
{
    /// <summary>
    /// Customer의 복약/연계서비스 이력을 조회하여 저장하는 Worker Class.
    /// </summary>
    internal class CustomerServiceDataCollector : AbstractServiceWorker
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(CustomerServiceDataCollector));

        internal CustomerServiceDataCollector(ref ServiceRequestArgument serviceRequestArgument,
            ref ServiceProcessResult serviceProcessResult) : base(ref serviceRequestArgument, ref serviceProcessResult)
        {

        }
        /// <summary>
        /// 추상클래스 AbstractServiceWorker의 추상메쏘드 DoWork를 오버라이드합니다.
        /// 이 DoWork 메쏘드는 DataClient를 통해 Customer 서비스 데이터를 가져옵니다.
        /// </summary>
        protected override void DoWork()
        {
            var dac = new DataClient();
            try
            {
                //CustomerServiceData 조회
                CustomerServiceData csd =
                    dac.GetCustomerServiceData(ServiceProcessResult.Customer, ServiceProcessResult.Doctor,
                        ServiceRequestArgument.PrescriptionDrugs);
                // A null lookup result copies nothing, so every field on the shared result keeps
                // the value it had before this worker ran.
                if (csd != null)
                {
                    _logger.Debug("[Method]DoWork Result:\r\n{0}", csd.ToString());
                    ServiceProcessResult.Customer.CustomerId = csd.CustomerId;
                    //고객에게 제한된 서비스 목록
                    ServiceProcessResult.Customer.RestrictServices = csd.LimitedServices;
                    ServiceProcessResult.Customer.Memo = csd.Memo;
                    ServiceProcessResult.Customer.LatestVisitDate = csd.LatestVisitDate;
                    // FirstVisitDate is compared as a string with today's local date in yyyyMMdd
                    // form, so both must use that exact eight-digit layout to match. NewCustomer
                    // is only ever set to "Y" here and never cleared, so a value set earlier
                    // survives a non-matching date.
                    if (csd.FirstVisitDate != null)
                    {
                        //첫방문일자가 현재 날짜와 동일하면 오늘이 첫방문일임.
                        if (csd.FirstVisitDate.Equals(DateTime.Now.ToString("yyyyMMdd")))
                        {
                            ServiceProcessResult.Customer.NewCustomer = "Y";
                        }
                    }
                    //의사에게 차단된 서비스 목록
                    ServiceProcessResult.Doctor.LimitedServices = csd.DoctorBlockedServices;
                    ServiceProcessResult.PreviousPrescribedDrugs = csd.PrevPrescriptDrugs;
                    ServiceProcessResult.PrescribedDrugDates = csd.DrugPrescriptDates;

                    // The summary list is replaced only when content entries came back; a null or
                    // empty list leaves any existing ContentSupplyHistorySummary untouched rather
                    // than clearing it.
                    if (csd.CustomerContentsList != null
                            && csd.CustomerContentsList.Count > 0)
                    {
                        ServiceProcessResult.ContentSupplyHistorySummary =
                            new System.Collections.Generic.List<ContentSupplyHistorySummary>();
                        // Each content entry is wrapped in its own ContentSupplyHistorySummary and
                        // appended in the source list's order.
                        csd.CustomerContentsList.ForEach(content => ServiceProcessResult.ContentSupplyHistorySummary.Add(new ContentSupplyHistorySummary(content)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message is logged, not the stack trace, and the exception
                // does not propagate out of DoWork.
                _logger.Error("[Method]DoWork - {0}", ex.Message);
            }
        }
    }
}
