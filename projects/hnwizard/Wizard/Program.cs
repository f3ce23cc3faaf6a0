/*
 * Starts the setup wizard by enabling visual styles and initializing logging, then running
 * FrmWizard, whose default constructor picks the flow from the command line.
 */
using System;
using System.Windows.Forms;

namespace Evdevio.Wizard
{
    /// <summary>
    /// hnwizard.exe entry point.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Evdevio.Logger.Log4NetInitializer.init();
            Application.Run(new FrmWizard());
        }
    }
}
