/*
 * Temporarily switches the Windows default printer through WMI. SetupPrinter makes the named
 * printer the default and returns the previous default's name; ReleasePrinter, given that name and
 * the same target, switches back. Both enumerate Win32_Printer and call its SetDefaultPrinter
 * method, and a ManagementException is swallowed.
 */
using System;
using System.Management;

namespace Evdevio.Printer
{
    public class PrinterManager
    {
        public static String SetupPrinter(String targetPrinterName)
        {
            String defaultPrinterName = null;

            // 프린터 셋업
            ManagementObject currentPrinter = null;
            ManagementObject targetPrinter = null;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            {
                try
                {
                    using (ManagementObjectCollection o = searcher.Get())
                    {
                        foreach (ManagementObject item in o)
                        {
                            // "as bool?" turns a missing or non-boolean Default value into null,
                            // which does not equal true.
                            if (item["Default"] as bool? == true)
                            {
                                currentPrinter = item;
                            }

                            // Names match case-insensitively; if several printers match, the last
                            // one enumerated is used.
                            if (String.Compare(item["Name"].ToString(), targetPrinterName, true) == 0)
                            {
                                targetPrinter = item;
                            }
                        }

                        // Nothing changes and null is returned when the target is absent or is
                        // already the default (the same enumerated item). Example: with default
                        // PrinterA and target PrinterB, "PrinterA" is returned and PrinterB
                        // becomes the default.
                        if (targetPrinter != null && currentPrinter != targetPrinter)
                        {
                            defaultPrinterName = currentPrinter != null ? currentPrinter["Name"].ToString() : null;
                            targetPrinter.InvokeMethod("SetDefaultPrinter", null, null);
                        }
                    }
                }
                catch (ManagementException)
                {
                }
            }

            return defaultPrinterName;
        }

        /// <summary>
        /// Skips restoring when there was no previous default or it equals the target; that Equals
        /// is case-sensitive, unlike the name match inside the loop.
        /// </summary>
        public static void ReleasePrinter(String defaultPrinterName, String targetPrinterName)
        {
            // 기본프린터 셋업
            if (defaultPrinterName != null && !defaultPrinterName.Equals(targetPrinterName))
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
                {
                    try
                    {
                        using (ManagementObjectCollection o = searcher.Get())
                        {
                            foreach (ManagementObject item in o)
                            {
                                if (String.Compare(item["Name"].ToString(), defaultPrinterName, true) == 0)
                                {
                                    item.InvokeMethod("SetDefaultPrinter", null, null);
                                }
                            }
                        }
                    }
                    catch (ManagementException)
                    {
                    }
                }
            }
        }
    }
}
