/*
 * Prepares a service run. It fills the auth request's credential info from the subscription
 * config, then builds Customer, Doctor and PharmacistInfo from the prescription into the shared
 * result, where later workers read them. Missing or unusable config values raise PharmException
 * with the underlying cause as the inner exception.
 */
using System;
using Evdevio.Message.Service;
using Evdevio.Exception;
using Evdevio.Config;
using Evdevio.Util;
using Evdevio.Encrypt;
using Evdevio.Entity;

namespace Evdevio.Worker.Service
{
    internal class ServiceReadyWorker : AbstractServiceWorker
    {
        internal ServiceReadyWorker(ref ServiceRequestArgument serviceRequestArgument, ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {

        }

        protected override void DoWork()
        {
            // Credentials are resolved first, so if GetCredentialInfo throws, no Customer, Doctor
            // or Pharmacist is set.
            this.ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo = GetCredentialInfo();

            Customer customer = new Customer(this.ServiceRequestArgument.Prescription);
            Doctor doctor = new Doctor(this.ServiceRequestArgument.Prescription);
            PharmacistInfo pharm = new PharmacistInfo(this.ServiceRequestArgument.Prescription);

            this.ServiceProcessResult.Doctor = doctor;
            this.ServiceProcessResult.Customer = customer;
            this.ServiceProcessResult.Pharmacist = pharm;
        }

        /// <summary>
        /// The checks run in this order: login ID present, service ID present and all digits, then
        /// password present. Each check throws on the first failure.
        /// </summary>
        internal static ServiceAuthInfo GetCredentialInfo()
        {
            if (string.IsNullOrEmpty(HNConfigManager.Instance.GetSubscriptionInfo().LoginId))
            {
                throw new PharmException(typeof(ServiceReadyWorker).Name, "설정파일에서 로그인ID를 찾을 수 없습니다.", new ArgumentNullException("LoginId"));
            }

            if (string.IsNullOrEmpty(HNConfigManager.Instance.GetSubscriptionInfo().ServiceId))
            {
                throw new PharmException(typeof(ServiceReadyWorker).Name, "설정파일에서 서비스ID를 찾을 수 없습니다.", new ArgumentNullException("ServiceId"));
            }

            if (!ValidationUtil.IsAllDigits(HNConfigManager.Instance.GetSubscriptionInfo().ServiceId))
            {
                throw new PharmException(typeof(ServiceReadyWorker).Name, "서비스ID가 숫자가 아닙니다.", new ArgumentException("서비스ID가 숫자가 아닙니다.", "ServiceId"));
            }

            ServiceAuthInfo auth = new ServiceAuthInfo();
            // The digit check does not limit length, so a value beyond the int range makes
            // Convert.ToInt32 throw OverflowException, which is not wrapped. For example, "00123"
            // becomes 123.
            auth.serviceId = Convert.ToInt32(HNConfigManager.Instance.GetSubscriptionInfo().ServiceId);

            if (string.IsNullOrEmpty(HNConfigManager.Instance.GetSubscriptionInfo().LoginPassword))
            {
                throw new PharmException(typeof(ServiceReadyWorker).Name, "설정파일에서 로그인암호를 찾을 수 없습니다.", new ArgumentNullException("LoginPassword"));
            }

            try
            {
                // Decryption takes the login ID and service ID together with the stored password.
                // Any failure is rethrown as a PharmException wrapping the original.
                auth.servicePassword = PasswordEncryptor.DecryptPassword(HNConfigManager.Instance.GetSubscriptionInfo().LoginId,
                    HNConfigManager.Instance.GetSubscriptionInfo().ServiceId,
                    HNConfigManager.Instance.GetSubscriptionInfo().LoginPassword);
            }
            catch (System.Exception ex)
            {
                throw new PharmException(typeof(ServiceReadyWorker).Name, "설정파일에 있는 로그인암호를 복호화하는 중에 에러가 발생했습니다.", ex);
            }

            return auth;
        }
    }
}
