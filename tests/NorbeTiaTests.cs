/*
 * Defines two plug-in activities and runs NorbeTia.exe or NorbeTiaLauncher.exe end to end against
 * generated manifests. Each test writes a manifest into a new media folder and starts the program
 * under Mono. It then checks the printed status lines, the exit code, the done.txt file the
 * succeeding activity writes, and ZENLELIXCustomActions.Log in the media folder. Debug runs pass
 * properties on the command line; hosted runs pass them in a checksummed property file.
 */
using System.IO;
using Xunit;
using ZENLELIX.Core;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// Plug-in activity of the test manifests: writes the "*Secret" property to done.txt in the media
    /// folder; its Undo deletes the file.
    /// </summary>
    public class SucceedingActivity : IActivityInstance
    {
        public ActivityStatus Status { get; } = new ActivityStatus();

        public ExecutionResult ExecutionResult { get; set; }

        public bool Execute(ActivityExecutionContext context)
        {
            // If the property is null the file is still written, empty, so its existence alone
            // shows that Execute ran.
            File.WriteAllText(Path.Combine(context.Properties["ZENLELIX.MediaPath"], "done.txt"), context.Properties["*Secret"] ?? "");
            return true;
        }

        public bool Undo(ActivityExecutionContext context)
        {
            // File.Delete does not throw when the file is absent, so Undo succeeds even if Execute
            // never wrote it.
            File.Delete(Path.Combine(context.Properties["ZENLELIX.MediaPath"], "done.txt"));
            return true;
        }
    }

    /// <summary>
    /// Plug-in activity of the test manifests that always fails.
    /// </summary>
    public class FailingActivity : IActivityInstance
    {
        public ActivityStatus Status { get; } = new ActivityStatus();

        public ExecutionResult ExecutionResult { get; set; }

        public bool Execute(ActivityExecutionContext context)
        {
            // Returning false marks the activity Failed. Its FailureBehavior then decides whether
            // the sequence goes on.
            return false;
        }

        public bool Undo(ActivityExecutionContext context)
        {
            return true;
        }
    }

    public class NorbeTiaTests
    {
        // "p@ss w0rd", encrypted as ZENLELIXCryptography.Decrypt reads it, with NorbeTia's password.
        private const string EncryptedSecret = "U2ScyRJyY4+yxECJCDTKzj+C+yXfuZ/LfdfnCoBcpFp=";

        /// <summary>
        /// A media folder holding ZENLELIX.Manifest.xml with the activities given as Name:Class[:Next[:FailureBehavior]].
        /// </summary>
        private static string Media(params string[] activities)
        {
            string media = ProgramRun.NewFolder();
            string manifest = "<Manifest>";
            foreach (string activity in activities)
            {
                // Appending ":::" guarantees at least four parts. For example,
                // "Setup:SucceedingActivity" splits into Setup, SucceedingActivity and empty
                // strings, so Next and FailureBehavior are written as ''.
                string[] part = (activity + ":::").Split(':');
                // The Type is an assembly-qualified name in this test assembly, so the program
                // loads the activity classes above. Part values are inserted unescaped inside
                // single-quoted attributes.
                manifest += string.Format("<Activity Name='{0}' Type='Alvovio.VELMERIX.Tests.{1}, Alvovio.VELMERIX.Tests' Next='{2}' FailureBehavior='{3}' />",
                                          part[0], part[1], part[2], part[3]);
            }
            File.WriteAllText(Path.Combine(media, "ZENLELIX.Manifest.xml"), manifest + "</Manifest>");
            return media;
        }

        private static ProgramRun Debug(string media, params string[] args)
        {
            // The three fixed switches come first, and the caller's arguments are copied in from
            // index 3.
            string[] all = new string[args.Length + 3];
            all[0] = "/Debug";
            all[1] = "/ZENLELIX.MediaPath=" + media;
            all[2] = "/ZENLELIX.Manifest=" + Path.Combine(media, "ZENLELIX.Manifest.xml");
            args.CopyTo(all, 3);
            return ProgramRun.Run("NorbeTia.exe", null, null, all);
        }

        private static ProgramRun Hosted(string media, string checksum)
        {
            string properties = Path.Combine(media, "properties.xml");
            File.WriteAllText(properties, "<PropertyCollection><Property Name='*Secret' Value='" + EncryptedSecret + "' /></PropertyCollection>");
            // Unlike Debug runs, these arguments carry no leading slash. A null checksum is
            // replaced by the real checksum of the file, while any other string, such as "0", is
            // passed as is to force a mismatch.
            return ProgramRun.Run("NorbeTiaLauncher.exe", null, null, "ZENLELIX.AnchorActivity=Setup", "ZENLELIX.MediaPath=" + media,
                                  "ZENLELIX.PropertyManifest=" + properties,
                                  "ZENLELIX.PropertyManifestChecksum=" + (checksum ?? ZENLELIXCryptography.GenerateChecksum(properties)));
        }

        [Fact]
        public void HostedRunReadsCheckedPropertiesDecryptsThemAndRunsTheSequence()
        {
            string media = Media("Setup:SucceedingActivity");

            ProgramRun run = Hosted(media, null);

            Assert.Equal(0, run.ExitCode);
            // The manifest gave Setup an empty FailureBehavior, which the program reports as
            // Evaluate.
            Assert.Contains("[Activity=\"Setup\" FailureBahavior=\"Evaluate\" Status=\"Complete\" Result=\"Succeeded\"]", run.Output);
            // The file holds the decrypted text, which shows that the property file was read and
            // decrypted before Setup ran.
            Assert.Equal("p@ss w0rd", File.ReadAllText(Path.Combine(media, "done.txt")));
            Assert.Contains("Sequence Setup returned Succeeded", File.ReadAllText(Path.Combine(media, "ZENLELIXCustomActions.Log")));
        }

        [Fact]
        public void ChecksumMismatchEndsTheRunBeforeAnyActivity()
        {
            string media = Media("Setup:SucceedingActivity");

            ProgramRun run = Hosted(media, "0");

            Assert.NotEqual(0, run.ExitCode);
            Assert.Contains("ZENLELIXCryptException: Checksum verification failed", run.Output);
            // With no done.txt, no activity ran after the failed check.
            Assert.False(File.Exists(Path.Combine(media, "done.txt")));
        }

        [Fact]
        public void FailureStopsTheSequenceUnlessIgnored()
        {
            string media = Media("A:SucceedingActivity:B", "B:FailingActivity:C:Ignore", "C:FailingActivity:D:Evaluate", "D:SucceedingActivity");

            ProgramRun run = Debug(media, "/ZENLELIX.AnchorActivity=A");

            // B fails under Ignore, so control passes to C. C fails under Evaluate, which stops
            // the sequence: D never runs, the overall status is Failed, and the exit code is 1.
            Assert.Equal(1, run.ExitCode);
            Assert.Contains("[Activity=\"B\" FailureBahavior=\"Ignore\" Status=\"Complete\" Result=\"Failed\"]", run.Output);
            Assert.Contains("[Activity=\"C\" FailureBahavior=\"Evaluate\" Status=\"Complete\" Result=\"Failed\"]", run.Output);
            Assert.Contains("[Activity=\"D\" FailureBahavior=\"Evaluate\" Status=\"NotRun\" Result=\"None\"]", run.Output);
            Assert.Contains("[Status=\"Failed\"]", run.Output);
        }

        [Fact]
        public void RollbackUndoesTheActivitiesThatRan()
        {
            string media = Media("A:SucceedingActivity");

            ProgramRun run = Debug(media, "/ZENLELIX.AnchorActivity=A", "/ZENLELIX.PerformRollback=true");

            Assert.Equal(0, run.ExitCode);
            // A succeeded, then the rollback called its Undo, which deleted done.txt.
            Assert.Contains("[Status=\"Undone\"]", run.Output);
            Assert.False(File.Exists(Path.Combine(media, "done.txt")));
        }

        [Fact]
        public void UnknownAnchorEndsTheRunWithTheLoggedError()
        {
            string media = Media("A:SucceedingActivity");

            ProgramRun run = Debug(media, "/ZENLELIX.AnchorActivity=Nope");

            Assert.NotEqual(0, run.ExitCode);
            // The error goes to the log file in the media folder rather than to the checked
            // output.
            Assert.Contains("No activity sequence is anchored by \"Nope\"", File.ReadAllText(Path.Combine(media, "ZENLELIXCustomActions.Log")));
        }
    }
}
