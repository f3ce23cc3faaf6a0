// Stand-in for the remote service server (HNProperties.GetServiceDomainUrl()), which can't be had.
// The state it keeps: loaded from the JSON data file at start and written back after every POST.
// Wire classes of Evdevio.Common's Message/Service are reused wherever they fit.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;
using Evdevio.Message.Service;

namespace Evdevio.Stubs.ServiceServer
{
    public class State
    {
        public string _about;                                                        // kept so the write-back keeps it
        public List<Pharmacy> pharmacies = new List<Pharmacy>();
        public List<ContentDef> contents = new List<ContentDef>();                   // HNS content catalogue
        public List<ClinicDef> clinics = new List<ClinicDef>();                      // clinics of the hospitals, asked for when more than one
        public List<DrugTakingGuide> drugs = new List<DrugTakingGuide>();            // drug catalogue, keyed by drugCode
        public List<EnvelopeInfo> envelopeForms = new List<EnvelopeInfo>();          // image URLs relative to /files/
        public List<ClientProgramUpdate> clientPrograms = new List<ClientProgramUpdate>(); // newest versions; file in files/
        public List<Session> sessions = new List<Session>();                         // usage auths given out
        public List<HistoryEntry> contentHistory = new List<HistoryEntry>();         // content supplied per customer
        public List<ServiceSupplyResultReport> supplyReports = new List<ServiceSupplyResultReport>();
        public List<Dictionary<string, object>> errorReports = new List<Dictionary<string, object>>();  // ServiceErrorReport has no default ctor
        public List<Dictionary<string, object>> statusReports = new List<Dictionary<string, object>>();

        static JavaScriptSerializer Json() { return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }; }

        public static State Load(string path) { return Json().Deserialize<State>(File.ReadAllText(path, Encoding.UTF8)); }

        public void Save(string path) { File.WriteAllText(path, Json().Serialize(this), new UTF8Encoding(false)); }
    }

    public class Pharmacy
    {
        public int serviceId;
        public string businessRegisterNo, serviceTempNo;          // partner (evreza) auth: business number + auth number
        public string loginId, loginPassword;                     // plain text, compared as the client sends it
        public string pharmName, pharmOwnerName, pharmTelNo, pharmZipCode, pharmAddr;
        public string pharmProgramName, businessCompanyName, serviceApplyDate;
        public string pricePlanCode, pricePlanName, pricePlanDesc, pricePlanApplyDate;
        public List<PricePlanProduct> products = new List<PricePlanProduct>();
        public string dtsEnvlServiceWay;                          // "PRN", "IMG" or null (DATA)
        public string requiredAgreementFlag, adAgreementFlag, envelopeId;
        public PharmServiceSetting setting;                       // last /setting/upload
        public bool showPharmacistNameFlag;
        public List<DataPcInfo> dataPcs = new List<DataPcInfo>();
        public List<ServiceControlItem> serviceControl = new List<ServiceControlItem>();
        public List<PharmGroupItem> pharmGroups = new List<PharmGroupItem>();     // the pharmacy's doctor groups, each of a clinic
    }

    public class ContentDef : ContentPrividingHistory
    {
        public string diseaseCodePrefix;                          // matched against PrescriptionInfo.diseaseCode
        public string contentIssueNo, diseaseName;                // shown when the content is to be chosen
    }

    public class ClinicDef : ClinicItem
    {
        public string hospitalOrgCode;                            // matched against PrescriptionInfo.hospitalOrgCode
    }

    public class HistoryEntry : ContentPrividingHistory
    {
        public int serviceId;
        public string customerKey;
    }

    public class Session
    {
        public int serviceId, serviceDay, serviceSequence;
        public string hashKey, uniqueKey, customerKey, authTime;
        public string confirmedClinicCode;                        // the clinic or doctor group chosen with the content request
        public int confirmedGroupSeq;
        public PrescriptionInfo prescription;                     // drugs come from here
        public List<ServiceSupplyInfo> supplies = new List<ServiceSupplyInfo>();
        public ContentPrividingHistory content;                   // HNS content handed out, null if none
        public bool reported;
    }
}
