// Stand-in for WMI (System.Management), which Mono leaves unimplemented. Win32_Printer is the
// printer list in the file named by PRINTERS_FILE, one UTF-8 name a line.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace System.Management
{
    public class ManagementPath
    {
        public static ManagementPath DefaultPath { get; } = new ManagementPath();
    }

    public class ManagementScope
    {
        public ManagementScope(ManagementPath path) { }

        public void Connect() { }
    }

    public class SelectQuery
    {
        public string QueryString { get; set; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        const string Prefix = "SELECT * FROM Win32_Printer WHERE Name = '";
        readonly SelectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, SelectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            string q = query.QueryString;
            // Only a query that selects one printer by exact name is accepted, and any other query
            // throws NotSupportedException, unlike WMI, which runs any WQL query.
            if (!q.StartsWith(Prefix) || !q.EndsWith("'"))
                throw new NotSupportedException(q);
            StringBuilder name = new StringBuilder();
            for (int i = Prefix.Length; i < q.Length - 1; i++)
                name.Append(q[i] == '\\' ? q[++i] : q[i]);
            string wanted = name.ToString();
            ManagementObjectCollection found = new ManagementObjectCollection();
            foreach (string line in File.ReadAllLines(ManagementObject.PrintersFile))
                if (line == wanted)
                    found.Add(new ManagementObject(line));
            return found;
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose() { }
    }

    public class ManagementObject
    {
        internal static string PrintersFile => Environment.GetEnvironmentVariable("PRINTERS_FILE");
        readonly string name;

        internal ManagementObject(string name)
        {
            this.name = name;
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            // Only RenamePrinter is handled here, unlike WMI, which can invoke any method the
            // class defines.
            if (methodName != "RenamePrinter")
                throw new NotSupportedException(methodName);
            string[] lines = File.ReadAllLines(PrintersFile);
            int i = Array.IndexOf(lines, name);
            if (i < 0)
                return 1801u; // ERROR_INVALID_PRINTER_NAME
            lines[i] = (string)args[0];
            File.WriteAllLines(PrintersFile, lines);
            return 0u;
        }
    }
}
