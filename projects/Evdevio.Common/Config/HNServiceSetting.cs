/*
 * Holds the client's service settings: which services are on, printer and paper choices, the main
 * and sub data PCs, record retention days, and printing and pharmacist-name options. The copy
 * constructor fills it from a PharmServiceSetting message; properties it does not copy keep their
 * defaults.
 */
using Evdevio.Entity;
using Evdevio.Message.Service;
using Evdevio.Types;

namespace Evdevio.Config
{
    public class HNServiceSetting
    {
        public string[] AvailableServices { get; set; }
        public string PrintPaperSize { get; set; }
        public string PrinterName { get; set; }
        public string EnvlPrinterName { get; set; }
        public string PrintOutputType { get; set; }
        public string SinglePagePrinting { get; set; }	// N/H/A
        public Computer MainDataPc { get; set; }
        public Computer SubDataPc { get; set; }
        public string LastUpdatePcName { get; set; }
        public string LastUpdateTime { get; set; }
        public int ServiceRecordStoreDays { get; set; }
        public int NoticeRecordStoreDays { get; set; }
        public string[] LatestHoldingServices { get; set; }
        public bool ServiceLimitUnnotice { get; set; }
        public bool DtsEnvlImagePrinting { get; set; }
        public bool DtsEnvlVerticalPrint { get; set; } //prop of 반품라벨 (deprecated)
        public bool ShowPharmacistNameFlag { get; set; }    // 투약지도서에서 약사 이름 노출 여부
        public NameSourceTypes PharmacistNameFrom { get; set; } // 약사 이름을 받아오는 방식(약국웹, 입력)
        public Data.Model.Pharmacist Pharmacist { get; set; }// 강제 입력된 약사(간편조제 한정)
        public bool EPharmProgUseFlag { get; set; }// 약료수가 프로그램 사용 유무
        public HNServiceSetting()
        {
        }

        /// <summary>
        /// Copies only part of the message: EnvlPrinterName, SubDataPc, LatestHoldingServices,
        /// PharmacistNameFrom, Pharmacist and EPharmProgUseFlag are not set here and stay null,
        /// false or the enum's zero value.
        /// </summary>
        public HNServiceSetting(PharmServiceSetting pharmSvcSetting)
        {
            // The array is assigned, not copied, so this setting and the message share the same
            // array.
            this.AvailableServices = pharmSvcSetting.availableServices;
            this.LastUpdatePcName = pharmSvcSetting.lastUpdatePcName;
            this.LastUpdateTime = pharmSvcSetting.lastUpdateTime;
            this.NoticeRecordStoreDays = pharmSvcSetting.noticeRecordStoreDays;
            this.ServiceRecordStoreDays = pharmSvcSetting.serviceRecordStoreDays;

            this.PrinterName = pharmSvcSetting.printerName;
            this.PrintOutputType = pharmSvcSetting.printOutputType;
            this.PrintPaperSize = pharmSvcSetting.printPaperSize;
            this.SinglePagePrinting = pharmSvcSetting.singlePagePrinting;

            // MainDataPc is built only when the message has one; otherwise it stays null.
            if (pharmSvcSetting.mainDataPc != null)
            {
                this.MainDataPc = new Computer(pharmSvcSetting.mainDataPc.pcMachineName,
                                                pharmSvcSetting.mainDataPc.pcIpAddress,
                                                pharmSvcSetting.mainDataPc.pcHashKey);
                // RegisterTime takes the message's updateTime for that PC.
                this.MainDataPc.RegisterTime = pharmSvcSetting.mainDataPc.updateTime;
            }

            this.ServiceRecordStoreDays = pharmSvcSetting.serviceRecordStoreDays;
            this.ServiceLimitUnnotice = pharmSvcSetting.serviceLimitUnnotice;
            this.DtsEnvlImagePrinting = pharmSvcSetting.dtsEnvlImagePrinting;
            this.DtsEnvlVerticalPrint = pharmSvcSetting.dtsEnvlVerticalPrint;
            this.ShowPharmacistNameFlag = pharmSvcSetting.showPharmacistNameFlag;
        }
    }
}
