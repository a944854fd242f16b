/*
 * Deletes folders named on the command line, optionally after another process has exited. Main
 * sorts key=value arguments into three lists of folders that exist and a dictionary of other
 * options. If any list has entries, it waits for the process given by processid, pauses, then
 * works the lists in order: prune empty subtrees, force-delete whole trees through the WMI
 * Win32_Directory Delete method, and delete a folder and then climb its parents while they are
 * empty. Each folder gets its own catch, so one failure does not stop the rest. An NUnit fixture
 * runs the pruning on a fixed path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Management;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using NUnit.Framework;

namespace LandeDor
{
    /// <summary>
    /// RecursiveTryDeleteFolderIfEmpty swallows every exception, so this test passes whether or not
    /// the folder exists.
    /// </summary>
    [TestFixture]
    public class LandeDor_UMT
    {
        [Test]
        public void TestRecursiveTryFolderDeleteIfEmpty()
        {
            string szFolder = @"c:\temp\root";
            Program.RecursiveTryDeleteFolderIfEmpty(szFolder);
            return;
        }
    }


    static class Program
    {
        /// <summary>
        /// MoveFileEx flag that makes Windows carry out the move at the next restart instead of
        /// now.
        /// </summary>
        const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the Win32 failure code after a false
        /// return.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "MoveFileExW", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool MoveFileEx(string src, string dst, int dwFlag);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string [] args)
        {
            // Holds every option except the three folder keys. Its comparer is case-sensitive, and
            // Add throws on a repeated key outside any try, so giving processid twice ends Main.
            Dictionary<string, string> commandLineArgsDict = new Dictionary<string, string>();
            List<string> removeFolderPaths = new List<string>();
            List<string> tryRecursiveDeleteFolderPaths = new List<string>();
            List<string> recursiveRemoveParentFolderIfEmptyPaths = new List<string>();
            foreach (string arg in args)
            {
                // Arguments have the form key=value; the value runs from the first '=' to the end.
                string[] splitArgs = arg.Split(new char[] { '=' }, 2);
                // Arguments without an '=' are dropped.
                if (splitArgs.Length == 2)
                {
                    // Key matching here ignores case, and a path that does not exist when parsed
                    // is never queued.
                    if (string.Compare(splitArgs[0], "removefolder", true) == 0)
                    {
                        if (Directory.Exists(splitArgs[1]))
                        {
                            removeFolderPaths.Add(splitArgs[1]);
                        }
                    }
                    else if (string.Compare(splitArgs[0], "recursivetryfolderdeleteifempty", true) == 0)
                    {
                        if (Directory.Exists(splitArgs[1]))
                        {
                            tryRecursiveDeleteFolderPaths.Add(splitArgs[1]);
                        }
                    }
                    else if (string.Compare(splitArgs[0], "recursiveremoveparentfolderifempty", true) == 0)
                    {
                        if (Directory.Exists(splitArgs[1]))
                        {
                            recursiveRemoveParentFolderIfEmptyPaths.Add(splitArgs[1]);
                        }
                    }
                    else
                    {
                        commandLineArgsDict.Add(splitArgs[0], splitArgs[1]);
                    }
                }
            }
            // bool.Parse accepts only true or false, ignoring case, and throws outside any try, so
            // debugcleaner=1 ends the program. The message box blocks until closed.
            if (commandLineArgsDict.ContainsKey("debugcleaner") && bool.Parse(commandLineArgsDict["debugcleaner"]))
            {
                string szMessage = String.Format("ZENLELIX Cleaner Debugging: process ID {0}.", Process.GetCurrentProcess().Id);
                MessageBox.Show(szMessage);
            }

            // With nothing queued, Main exits before any waiting.
            if (removeFolderPaths.Count == 0 && tryRecursiveDeleteFolderPaths.Count == 0 && recursiveRemoveParentFolderIfEmptyPaths.Count == 0)
            {
                return;
            }
        
            {
                // Without processid, only the two fixed three-second pauses happen before
                // deleting.
                if (commandLineArgsDict.ContainsKey("processid") )
                {
                    int processId = 0;
                    try
                    {
                        // A bad number or an unknown process id throws, and the catches below let
                        // deletion go ahead at once.
                        processId = int.Parse(commandLineArgsDict["processid"]);

                        Process process = Process.GetProcessById(processId);
                        bool isTerminated = false;
                        // 300 polls one second apart give about five minutes. If the process is
                        // still running after that, Main returns and deletes nothing.
                        for (int i = 0; i < 300; i++)
                        {
                            // Under Mono WaitForExit returns at once for a process this program did
                            // not start, so each try waits its second itself.
                            isTerminated = process.HasExited;
                            if (isTerminated)
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                        if (!isTerminated)
                        {
                            return;
                        }

                    }
                    catch (System.ArgumentException ae)
                    {
                        string szMessage = string.Format("Process with an Id of {0} is not running.", processId);
                        ae.Message.Contains("is not running");
                    }
                    catch (System.Exception)
                    {
                    }
                }

                //wait 3 seconds
                Thread.Sleep(3000);

                //now that its been deleted, try to remove the folder
                foreach (string szFolderPath in tryRecursiveDeleteFolderPaths)
                {
                    try
                    {
                        // Removes only branches that hold no files. A folder with a file anywhere
                        // beneath it stays.
                        RecursiveTryDeleteFolderIfEmpty(szFolderPath);
                    }
                    catch (System.Exception ex)
                    {
                        string szErrorMessage = ex.Message;
                    }
                }

                foreach (string szFolderPath in removeFolderPaths)
                {
                    try
                    {
                        // Asks WMI to delete each subfolder bottom-up, then the root itself.
                        RecursiveForceDeleteFolder(szFolderPath);
                        if (Directory.Exists(szFolderPath))
                        {
                            // Non-recursive delete of a root the WMI pass left behind. It throws
                            // if entries remain, which the catch absorbs.
                            Directory.Delete(szFolderPath);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        string szErrorMessage = ex.Message;
                    }
                }

                foreach (string szFolderPath in recursiveRemoveParentFolderIfEmptyPaths)
                {
                    try
                    {
                        // Directory.Delete without recursion throws on a non-empty folder, and the
                        // shared catch then also skips the parent climb for that entry.
                        if (Directory.Exists(szFolderPath))
                        {
                            Directory.Delete(szFolderPath);
                        }
                        RecursiveRemoveParentFolderIfEmpty(szFolderPath);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                //wait 3 seconds
                Thread.Sleep(3000);

                string szExe = Application.ExecutablePath;

            }
        }

        private static void ForceRemoveFolder(string szFolderName)
        {

            // The path sits inside a quoted WMI object path, so backslashes are doubled and quotes
            // escaped. For example, c:\temp\root becomes win32_Directory.Name='c:\\temp\\root'.
            string escapedFolderName = szFolderName.Replace("\\", "\\\\").Replace("'", "\\'");
            string strObjPath = string.Format("win32_Directory.Name='{0}'", escapedFolderName);
            using (ManagementObject folderRemover = new ManagementObject(strObjPath))
            {
                // Get loads the instance and throws if no directory has that name.
                folderRemover.Get();
                ManagementBaseObject outParams = folderRemover.InvokeMethod("Delete", null, null);
                int ret = Convert.ToInt32(outParams.Properties["ReturnValue"].Value);
            }
        }
        private static void RecursiveForceDeleteFolder(string szFolderName)
        {

            // A single catch wraps the whole recursion, so the first failure silently stops the
            // rest of the tree.
            try
            {
                DirectoryInfo dinfo = new DirectoryInfo(szFolderName);
                RecursiveForceDeleteFolderByDInfo(dinfo);
            }
            catch (System.Exception)
            {
            }
            
        }

        /// <summary>
        /// Post-order: every subfolder is handed to WMI before its parent.
        /// </summary>
        private static void RecursiveForceDeleteFolderByDInfo(DirectoryInfo dinfo)
        {
            DirectoryInfo[] subFolders = dinfo.GetDirectories();
            if (subFolders.Length > 0)
            {
                foreach (DirectoryInfo subFolder in subFolders)
                {
                    RecursiveForceDeleteFolderByDInfo(subFolder);
                }
            }

                                
            ForceRemoveFolder(dinfo.FullName);
        }

        public static void RecursiveTryDeleteFolderIfEmpty(string szFolderName)
        {

            try
            {
                DirectoryInfo dinfo = new DirectoryInfo(szFolderName);
                RecursiveTryDeleteFolderIfEmptyByDInfo(dinfo);
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Returns true when no file exists anywhere beneath the folder, after passing the folder
        /// to ForceRemoveFolder. For example, a root holding an empty folder a and a folder b
        /// containing x.txt: a returns true and is removed, b returns false, and the root reports
        /// false and stays.
        /// </summary>
        public static bool RecursiveTryDeleteFolderIfEmptyByDInfo(DirectoryInfo rootDirectory)
        {
            bool isEmpty = true;
            DirectoryInfo[] subFolders = rootDirectory.GetDirectories();
            FileInfo[] files = rootDirectory.GetFiles();


            if (files.Length == 0)
            {
                if (subFolders.Length == 0)
                {
                    isEmpty = true;
                }
                else
                {
                    foreach (DirectoryInfo subFolder in subFolders)
                    {
                        // Every subfolder is visited, so each empty branch goes even once one is not empty.
                        isEmpty = RecursiveTryDeleteFolderIfEmptyByDInfo(subFolder) && isEmpty;
                    }
                }

            }
            else
            {
                // A folder holding files is never removed, but its subfolders are still pruned and
                // their results ignored.
                isEmpty = false;
                foreach (DirectoryInfo subFolder in subFolders)
                {
                    RecursiveTryDeleteFolderIfEmptyByDInfo(subFolder);
                }
            }

            if (isEmpty)
            {
                // An exception here is not caught at this level, so it unwinds the recursion and
                // leaves unvisited siblings alone.
                ForceRemoveFolder(rootDirectory.FullName);
            }
            return (isEmpty);
        }

        public static void RecursiveRemoveParentFolderIfEmpty(string folder)
        {
            // Climbs by string work alone. For example, c:\temp\a\b\ trims to c:\temp\a\b, whose
            // parent is c:\temp\a. If that is empty it is deleted and the climb repeats from it.
            folder = folder.TrimEnd(new char[] { Path.DirectorySeparatorChar });
            // Stops once no separator is left to cut at.
            if (!folder.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                return;
            }
            string parentFolder = folder.Substring(0, folder.LastIndexOf(Path.DirectorySeparatorChar));
            // This call is outside the try, so an unreadable parent throws to the caller.
            string[] files = Directory.GetFileSystemEntries(parentFolder);

            if (files.Length == 0)
            {
                try
                {
                    // A failed delete ends the climb silently.
                    Directory.Delete(parentFolder);
                    RecursiveRemoveParentFolderIfEmpty(parentFolder);
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
