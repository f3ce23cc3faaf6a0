/*
 * Looks up a medical subject, a medical category and a hospital zip code for the doctor held in
 * the shared ServiceProcessResult. It writes all three into the prescription info of the pending
 * usage-auth request. The Doctor must already be set by an earlier worker. Any failure is logged
 * and swallowed, so the request keeps whatever fields were written before the error.
 */
using System;

using slf4net;

using Evdevio.Norlador;

namespace Evdevio.Worker.Service
{
    internal class NorladorPanelDataWorker : AbstractServiceWorker
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(NorladorPanelDataWorker));

        internal NorladorPanelDataWorker(ref ServiceRequestArgument serviceRequestArgument, ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {
        }

        protected override void DoWork()
        {
            try
            {
                // A null Doctor here throws, and the catch below only logs it.
                Entity.Doctor doctor = ServiceProcessResult.Doctor;

                int mediSubj = NorladorApiWrapper.FindMedicalSubject(doctor.HospitalOrgCode, doctor.HospitalName, doctor.DoctorName);
                ServiceProcessResult.ServiceUsageAuthRequest.prescriptionInfo.medicalSubject = mediSubj;

                string zipCode = string.Empty;

                // zipCode goes in by ref; whatever value it holds after the call is stored as the
                // hospital zip code.
                int mediCate = NorladorApiWrapper.FindMedicalCategory(doctor.HospitalOrgCode, ref zipCode);
                ServiceProcessResult.ServiceUsageAuthRequest.prescriptionInfo.medicalCategory = mediCate;
                ServiceProcessResult.ServiceUsageAuthRequest.prescriptionInfo.hospitalZipCode = zipCode;

                _logger.Trace("[DoWork] {0}:{1} - {2}, {3}, {4}", doctor.DoctorName, doctor.HospitalName, mediSubj, mediCate, zipCode);
            }
            catch (System.Exception e)
            {
                // Errors are not rethrown, so the run continues even if these fields were never
                // filled.
                _logger.Error(e, "NorlaDor 데이터 생성에러");
            }
        }
    }
}
