/*
 * Prints an HTML document on an STA thread and switches the system default printer around the
 * print. ProduceOutput starts PrintHtmlDocument without waiting for it. SetupPrinter records the
 * current default and switches to the target if it differs; ReleasePrinter switches back, so
 * SetupPrinter must have run first on the same instance.
 */
using Evdevio.Args;
using Evdevio.Message.Service;
using Evdevio.Printer;
using slf4net;
using System;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

namespace Evdevio.Producer.Service
{
    internal partial class PrintingOutputProducer : IOutputProducer
    {
        private string htmlDoc;
        private string targetPrinterName;
        /// <summary>
        /// Recorded by SetupPrinter and read by ReleasePrinter; while it is null, ReleasePrinter
        /// does nothing.
        /// </summary>
        private string defaultPrinterName;
        private int serverSupplyServices;

        /// <summary>
        /// Named, so every instance and every process opening this name share a single slot.
        /// </summary>
        private static Semaphore printerLock = new Semaphore(1, 1, "printerLock");
       

        internal PharmServiceResult PharmServiceResult { get; set; }

        internal Message.Service.ServiceSupplyResult ServiceSupplyResult { get; set; }

        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(PrintingOutputProducer));

        internal PrintingOutputProducer(string htmlDoc, int serverSupplyServices, string printerName, ref PharmServiceResult pharmServiceResult, ref Message.Service.ServiceSupplyResult serviceSupplyResult)
        {
            this.htmlDoc = htmlDoc;
            this.serverSupplyServices = serverSupplyServices;
            this.PharmServiceResult = pharmServiceResult;
            this.targetPrinterName = printerName;
            this.ServiceSupplyResult = serviceSupplyResult;
           
        }

        public void ProduceOutput()
        {
            System.Threading.Thread t = new System.Threading.Thread(PrintHtmlDocument);

            
            try
            {
                t.SetApartmentState(ApartmentState.STA);
                t.Start(htmlDoc);

                // These updates follow Start immediately, with no Join, so they report that
                // printing began, not that it finished.
                PharmServiceResult.serviceResultType += serverSupplyServices;
                ServiceSupplyResult.result = "S";
                ServiceSupplyResult.serviceCompleteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (ArgumentException argumentException)
            {
                _logger.Error(argumentException, "[Method]ProduceOutput - Thread Exception");
            }
            catch (ThreadStateException threadException)
            {
                _logger.Error(threadException, "[Method]ProduceOutput - Thread Exception ");
            }
        }

        private void DocumentCompletedHandler_PrinterSetup(object sender, WebBrowserDocumentCompletedEventArgs args)
        {
            string targetPrinterName = this.targetPrinterName;
            // A null or empty target skips SetupPrinter, leaving the default printer alone and
            // defaultPrinterName unset.
            if (targetPrinterName != null && !targetPrinterName.Equals(""))
            {
                SetupPrinter(targetPrinterName);
            }
                

       }

        private void PrintTemplateTeardownEventHandler_PrinterRelease(object pDisp)
        {
          ReleasePrinter();
        }

        private void SetupPrinter(String aPrintName)
        {
           
            PrinterSettings aSettings;

            aSettings = new PrinterSettings();
            defaultPrinterName = aSettings.PrinterName;

            _logger.Debug("Default Printer name: {0}", defaultPrinterName);


            // Switches only when the names differ: with default A and target B, the default
            // becomes B and ReleasePrinter later restores A.
            if (defaultPrinterName != null && !defaultPrinterName.Equals(aPrintName))
            {
                PrinterSetter.SetDefaultPrinter(aPrintName);
            }
        }

        private void ReleasePrinter()
        {

           

            // Mirrors the check in SetupPrinter: if the default already was the target, nothing
            // was changed and nothing is restored.
            if(defaultPrinterName != null && !defaultPrinterName.Equals(this.targetPrinterName))
            {
                PrinterSetter.SetDefaultPrinter(defaultPrinterName);
            }
           
        }
    }
}
