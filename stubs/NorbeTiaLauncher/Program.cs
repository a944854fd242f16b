// Stand-in for the installer that runs NorbeTia.exe as a custom action: it loads NorbeTia.exe (from
// beside this program) into an AppDomain of its own, sets each Name=Value argument of its command line
// as that AppDomain's data, runs NorbeTia's Main and exits with what it returns.
using System;
using System.IO;

namespace NorbeTiaLauncher
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorbeTia.exe");
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = exe + ".config";
            AppDomain domain = AppDomain.CreateDomain("NorbeTia", null, setup);
            foreach (string arg in args)
            {
                int equals = arg.IndexOf('=');
                domain.SetData(arg.Substring(0, equals), arg.Substring(equals + 1));
            }
            return domain.ExecuteAssembly(exe);
        }
    }
}
