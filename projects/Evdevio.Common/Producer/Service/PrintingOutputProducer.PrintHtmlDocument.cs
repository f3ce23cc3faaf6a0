using System;
using System.Windows.Forms;

namespace Evdevio.Producer.Service
{
    internal partial class PrintingOutputProducer
    {
        /// <summary>
        /// Runs on the STA thread that ProduceOutput starts: loads the HTML in an off-screen
        /// browser, switches to the target printer once it is loaded, prints, and restores the
        /// default printer. One document prints at a time.
        /// </summary>
        private void PrintHtmlDocument(Object htmlDoc)
        {
            printerLock.WaitOne();
            try
            {
                using (WebBrowser wbControl = new WebBrowser() { ScriptErrorsSuppressed = true })
                {
                    bool b_documentedCompleted = false;
                    wbControl.DocumentCompleted += DocumentCompletedHandler_PrinterSetup;
                    wbControl.DocumentCompleted += delegate(object b, WebBrowserDocumentCompletedEventArgs e)
                    {
                        b_documentedCompleted = true;
                    };

                    wbControl.DocumentText = (string)htmlDoc;
                    while (b_documentedCompleted == false)
                    {
                        Application.DoEvents();
                    }
                    wbControl.Print();
                    PrintTemplateTeardownEventHandler_PrinterRelease(wbControl.ActiveXInstance);
                }
            }
            catch (System.Exception ex)
            {
                ServiceSupplyResult.result = "F";
                _logger.Error(ex, "[Method]PrintHtmlDocument - Printing Exception");
            }
            finally
            {
                printerLock.Release();
            }
        }
    }
}
