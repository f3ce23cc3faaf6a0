using Evdevio.Encrypt;
using Evdevio.Message.Service;
using System.Collections.Generic;

namespace Evdevio.Config
{
    /// <summary>
    /// Subscription and login data for the pharmacy, as kept by the client.
    /// </summary>
    public class HNSubscriptionInfo
    {
        public string PharmacyName { get; set; }
        public string LoginId { get; set; }
        /// <summary>
        /// When built by convertFromSubscriptionMessage this holds the encrypted password, not the
        /// plain text.
        /// </summary>
        public string LoginPassword { get; set; }
        public string ServiceId { get; set; }
        public string PricePlanCode { get; set; }
        public string PricePlanName { get; set; }
        public string PricePlanDesc { get; set; }
        public string PricePlanApplyDate { get; set; }
        public List<PricePlanProduct> PricePlanProductList { get; set; }
        public string DtsEnvlServiceWay { get; set; }   // NONE/RAPSTICK/VERTICAL
        public bool IsNorladorCustomer { get; set; }

        /// <summary>
        /// ServiceId is set before the password is encrypted because the encryption takes LoginId
        /// and ServiceId. Decryption must pass the same pair, as GenerateAuthToken does, so
        /// changing either later leaves the stored password unreadable. IsNorladorCustomer is not
        /// set here and stays false.
        /// </summary>
        public static HNSubscriptionInfo convertFromSubscriptionMessage(string loginId, string password, SubscriptionAuthResponse response)
        {
            HNSubscriptionInfo hnSubscriptionInfo = new HNSubscriptionInfo();
            hnSubscriptionInfo.ServiceId = response.serviceId.ToString();
            hnSubscriptionInfo.LoginId = loginId;
            hnSubscriptionInfo.LoginPassword = PasswordEncryptor.EncryptPassword(hnSubscriptionInfo.LoginId, hnSubscriptionInfo.ServiceId, password);
            hnSubscriptionInfo.PricePlanCode = response.pricePlanCode;
            hnSubscriptionInfo.PricePlanName = response.pricePlanName;
            hnSubscriptionInfo.PricePlanDesc = response.pricePlanDesc;
            hnSubscriptionInfo.PricePlanApplyDate = response.pricePlanApplyDate;
            hnSubscriptionInfo.PricePlanCode = response.pricePlanCode;
            hnSubscriptionInfo.PricePlanProductList = response.pricePlanProductList;
            hnSubscriptionInfo.PharmacyName = response.pharmacyName;
            hnSubscriptionInfo.DtsEnvlServiceWay = response.dtsEnvlServiceWay;

            return hnSubscriptionInfo;
        }

    }
}
