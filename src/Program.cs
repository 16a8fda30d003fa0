/*
 * Renames certain Deli printers found among the installed printers by calling the WMI
 * Win32_Printer RenamePrinter method on each match. Main walks the installed printer names and
 * chooses a new name for two fixed sets of eight models. One set keeps its name and gains a
 * suffix. The other is mapped case by case to a "Deli"-prefixed name with a different suffix.
 * RenamePrinter then looks the printer up by exact name and renames every match, reporting
 * failures through the exit code.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace ConsoleApp1
{
    class Program
    {
        /// <summary>
        /// 隐藏与显示cmd
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, EntryPoint = "ShowWindow")]
        static extern bool ShowWindow(IntPtr hWnd, UInt32 nCmdShow);
        /// <summary>
        /// 获得句柄
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        static void Main(string[] args)
        {
            

            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                // This first set keeps its current name and only has the label suffix appended, so
                // "Deli DL-886AL" becomes "Deli DL-886AL" plus that suffix.
                if (sPrinter=="Deli DL-886A(NEW)"|| sPrinter == "Deli DL-886AW(NEW)" || sPrinter == "Deli DL-886B(NEW)" || sPrinter == "Deli DL-886BW(NEW)"
                    || sPrinter == "Deli DL-886AL" || sPrinter == "Deli DL-886AWL" || sPrinter == "Deli DL-886BL" || sPrinter == "Deli DL-886BWL")
                {
                    RenamePrinter(sPrinter, sPrinter+"标签");
                }
                else if (sPrinter == "DL-886A NEW" || sPrinter == "DL-886AW NEW" || sPrinter == "DL-886B NEW" || sPrinter == "DL-886BW NEW"
                    || sPrinter == "DL-886AL Receipt" || sPrinter == "DL-886AWL Receipt" || sPrinter == "DL-886BL Receipt" || sPrinter == "DL-886BWL Receipt")
                {
                    // Each name in this second set gets its own target, because the suffix word is
                    // dropped and "Deli" is prefixed. For example, "DL-886AL Receipt" becomes
                    // "Deli DL-886AL票据".
                    switch (sPrinter)
                    {
                        case "DL-886A NEW":
                            RenamePrinter(sPrinter, "Deli DL-886A(NEW)票据");
                            break;
                        case "DL-886AW NEW":
                            RenamePrinter(sPrinter, "Deli DL-886AW(NEW)票据");
                            break;
                        case "DL-886B NEW":
                            RenamePrinter(sPrinter, "Deli DL-886B(NEW)票据");
                            break;
                        case "DL-886BW NEW":
                            RenamePrinter(sPrinter, "Deli DL-886BW(NEW)票据");
                            break;
                        case "DL-886AL Receipt":
                            RenamePrinter(sPrinter, "Deli DL-886AL票据");
                            break;
                        case "DL-886AWL Receipt":
                            RenamePrinter(sPrinter, "Deli DL-886AWL票据");
                            break;
                        case "DL-886BL Receipt":
                            RenamePrinter(sPrinter, "Deli DL-886BL票据");
                            break;
                        case "DL-886BWL Receipt":
                            RenamePrinter(sPrinter, "Deli DL-886BWL票据");
                            break;
                        default:
                            break;
                    }
                }
            }

        }
        /// <summary>
        /// Connects to the default WMI namespace, finds printers whose Name equals sPrinterName
        /// exactly, and renames each one to newName.
        /// </summary>
        public static void RenamePrinter(string sPrinterName, string newName)
        {

            ManagementScope objManagementScope = new ManagementScope(ManagementPath.DefaultPath);
            objManagementScope.Connect();
            SelectQuery objSelectQuery = new SelectQuery();
            // Backslashes and single quotes are escaped so that the name stays inside the quoted
            // WQL literal. For example, a\b'c becomes a\\b\'c.
            objSelectQuery.QueryString = "SELECT * FROM Win32_Printer WHERE Name = '" + sPrinterName.Replace(@"\", @"\\").Replace("'", @"\'") + "'";

            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher(objManagementScope, objSelectQuery))
            using (ManagementObjectCollection objMOC = objMOS.Get())
            {
                // A name with no match returns quietly, without an error message or a change to
                // the exit code.
                if (objMOC.Count == 0)
                    return;// printer not found!

                foreach (ManagementObject objMO in objMOC)
                {
                    // Win32_Printer.RenamePrinter returns a status code instead of throwing; a nonzero
                    // one is reported and makes the exit code 1, and the other printers go on.
                    uint status = (uint)objMO.InvokeMethod("RenamePrinter", new object[] { newName });
                    if (status != 0)
                    {
                        Console.Error.WriteLine("Renaming " + sPrinterName + " to " + newName + " failed: " + status);
                        // Setting the exit code does not stop the program, so later printers in
                        // Main are still processed.
                        Environment.ExitCode = 1;
                    }
                }
            }
        }

    }//class
}
