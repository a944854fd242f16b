/*
 * Runs the product's programs under mono from the test output folder and captures their exit code
 * and combined output. Start builds the quoted command line and process settings, and Run waits
 * for the process and gathers both streams. NewFolder gives each test its own scratch folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// Starts one of the product's programs under Mono, as the README does, and collects its output.
    /// </summary>
    internal class ProgramRun
    {
        public int ExitCode;
        public string Output;

        public static string BinPath(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }

        public static Process Start(string exe, string workDir, IDictionary<string, string> env, params string[] args)
        {
            // Mono splits the command line by shell rules: each argument goes in double quotes.
            string arguments = Quote(BinPath(exe));
            foreach (string arg in args)
            {
                arguments += " " + Quote(arg);
            }
            ProcessStartInfo info = new ProcessStartInfo("mono", arguments);
            info.WorkingDirectory = workDir ?? AppDomain.CurrentDomain.BaseDirectory;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            if (env != null)
            {
                foreach (KeyValuePair<string, string> pair in env)
                {
                    info.EnvironmentVariables[pair.Key] = pair.Value;
                }
            }
            return Process.Start(info);
        }

        private static string Quote(string arg)
        {
            // Backslashes are doubled before quotes are escaped; in the other order, the backslash
            // added before each quote would be doubled too. For example, C:\a"b becomes
            // "C:\\a\"b".
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public static ProgramRun Run(string exe, string workDir, IDictionary<string, string> env, params string[] args)
        {
            using (Process process = Start(exe, workDir, env, args))
            {
                // Stderr is read asynchronously while stdout is read to its end, so a child that
                // fills one pipe cannot block on it while this code waits on the other. Output
                // holds all of stdout followed by all of stderr.
                var stderr = process.StandardError.ReadToEndAsync();
                string stdout = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return new ProgramRun { ExitCode = process.ExitCode, Output = stdout + stderr.Result };
            }
        }

        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits without hyphens.
            string path = Path.Combine(Path.GetTempPath(), "velmerix-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
