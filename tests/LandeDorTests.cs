using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    public class LandeDorTests
    {
        private static ProgramRun RunCleaner(params string[] args)
        {
            return ProgramRun.Run("LandeDor.exe", null, null, args);
        }

        private static string MakeTree(string root, params string[] paths)
        {
            foreach (string path in paths)
            {
                string full = Path.Combine(root, path);
                if (path.EndsWith("/"))
                {
                    Directory.CreateDirectory(full);
                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(full));
                    File.WriteAllText(full, "x");
                }
            }
            return root;
        }

        [Fact]
        public void RemoveFolderRemovesTheFolderAndAllUnderIt()
        {
            string dir = MakeTree(ProgramRun.NewFolder(), "a/b/c/file.txt", "a/d/", "a/top.txt");

            Assert.Equal(0, RunCleaner("removefolder=" + Path.Combine(dir, "a")).ExitCode);

            Assert.False(Directory.Exists(Path.Combine(dir, "a")));
        }

        [Fact]
        public void TryFolderDeleteIfEmptyRemovesEveryEmptyBranchAndKeepsFiles()
        {
            string dir = MakeTree(ProgramRun.NewFolder(), "t/a/", "t/b/c/kept.txt", "t/d/e/", "t/f/g/");

            RunCleaner("recursivetryfolderdeleteifempty=" + Path.Combine(dir, "t"));

            Assert.True(File.Exists(Path.Combine(dir, "t/b/c/kept.txt")));
            Assert.Equal(new[] { "b" }, Directory.GetDirectories(Path.Combine(dir, "t")).Select(Path.GetFileName));
        }

        [Fact]
        public void RemoveParentFolderIfEmptyClimbsWhileParentsAreEmpty()
        {
            string dir = MakeTree(ProgramRun.NewFolder(), "p/q/r/", "keep.txt");

            RunCleaner("recursiveremoveparentfolderifempty=" + Path.Combine(dir, "p/q/r"));

            Assert.False(Directory.Exists(Path.Combine(dir, "p")));
            Assert.True(File.Exists(Path.Combine(dir, "keep.txt")));
        }

        [Fact]
        public void ProcessIdWaitsForThatProcessToExitBeforeRemoving()
        {
            string dir = MakeTree(ProgramRun.NewFolder(), "w/file.txt");
            using (Process sleeper = Process.Start("sleep", "4"))
            {
                Stopwatch watch = Stopwatch.StartNew();
                RunCleaner("processid=" + sleeper.Id, "removefolder=" + Path.Combine(dir, "w"));

                Assert.True(sleeper.HasExited);
                Assert.True(watch.ElapsedMilliseconds >= 4000);
            }
            Assert.False(Directory.Exists(Path.Combine(dir, "w")));
        }

        [Fact]
        public void ProcessIdThatIsNotRunningGoesOn()
        {
            string dir = MakeTree(ProgramRun.NewFolder(), "w/");

            RunCleaner("processid=999999", "removefolder=" + Path.Combine(dir, "w"));

            Assert.False(Directory.Exists(Path.Combine(dir, "w")));
        }

        [Fact]
        public void DebugCleanerShowsTheMessageBoxAndOtherValuesThrow()
        {
            ProgramRun bad = RunCleaner("debugcleaner=maybe");
            Assert.NotEqual(0, bad.ExitCode);
            Assert.Contains("FormatException", bad.Output);

            // The message box waits for its OK, so the program is still running.
            using (Process cleaner = ProgramRun.Start("LandeDor.exe", null, null, "debugcleaner=true"))
            {
                Assert.False(cleaner.WaitForExit(5000));
                cleaner.Kill();
            }
        }
    }
}
