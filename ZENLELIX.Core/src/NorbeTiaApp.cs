using System;
using System.IO;
using System.Xml.Serialization;
using System.Configuration;
using System.Threading;

namespace ZENLELIX.Core
{
    internal class NorbeTiaApp
    {
        /// <summary>
        /// Log all output here and no where else
        /// </summary>
        private const string Debug = "NorbeTiaDebug";

        /// <summary>
        /// Log more info here beyond normal summary messages
        /// </summary>
        private const string Details = "NorbeTiaDetails";

        /// <summary>
        /// This is a general summary log
        /// </summary>
        private const string Summary = "NorbeTia";

        /// <summary>
        /// Read in XML Packages
        /// </summary>
        private static void ReadZENLELIXManifests(bool bUseExistingExtractedBinaries)
        {
            using (new ScopeLogger("Reading application activity manifest"))
            {
                // force no extracting the upgrade packages zips because they should already be in the extracted folder since they were extracted by the ZENLELIX.Manifest.msi installer's binary's custom action
                PropertyBag.Instance.Properties["ZENLELIX.UseExistingExtractedFiles"] = bUseExistingExtractedBinaries.ToString();
                XMLPackageResolver.RegisterXmlManifestFile(PropertyBag.Instance.Properties["ZENLELIX.Manifest"],
                                                ActivityRegistry.Instance.Activities,
                                                PropertyBag.Instance.Properties);
                // This holds whatever the caller passed in, so later reads always see true.
                PropertyBag.Instance.Properties["ZENLELIX.UseExistingExtractedFiles"] = true.ToString();
            }
        }

        /// <summary>
        /// Read parameters from the AppDomain.
        /// </summary>
        /// <param name="property">The property name</param>
        /// <returns>Returns the property value or "" if the property is not found in the AppDomain.</returns>
        private static string GetConfigValue(string property)
        {
            try
            {
                // A missing key returns null from GetData, and the resulting exception is caught,
                // so a missing setting becomes "".
                return AppDomain.CurrentDomain.GetData(property).ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// NorbeTia entry point
        /// </summary>
        /// <param name="args"></param>
        /// <returns>0 upon success, 1 failure</returns>
        private static int Main(string[] args)
        {
            int retValue = 0;
            FileLogger fileLogger = null;

            try
            {
                try
                {
                    // Test CommandLine parse here
                    PropertyCollection commandLineArgs = new PropertyCollection();
                    CommandLine.Parse(args, commandLineArgs);
                    // if the command line contains /Debug then just use those
                    if (commandLineArgs.ContainsKey("Debug"))
                    {
                        PropertyBag.Instance.Properties.AddRange(commandLineArgs);

                    }
                    else // else read from the config file
                    {
                        // read our logging settings from the AppDomain data
                        LogSingleton.Instance.CategoryFilterString = GetConfigValue("ZENLELIX.Log.CategoryFilter");
                        LogSingleton.Instance.Enabled = !BooleanString.StringToBool(GetConfigValue("ZENLELIX.Log.Disable"));

                        // Clearing here keeps values from an earlier use of the singleton out of
                        // this run.
                        PropertyBag.Instance.Properties.Clear();

                        PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"] = GetConfigValue("ZENLELIX.AnchorActivity");
                        PropertyBag.Instance.Properties["ZENLELIX.MediaPath"] = GetConfigValue("ZENLELIX.MediaPath");
                        PropertyBag.Instance.Properties["ZENLELIX.PropertyManifest"] = GetConfigValue("ZENLELIX.PropertyManifest");
                        PropertyBag.Instance.Properties["ZENLELIX.PerformRollback"] = GetConfigValue("ZENLELIX.PerformRollback");
                        PropertyBag.Instance.Properties["ZENLELIX.Log.CategoryFilter"] = GetConfigValue("ZENLELIX.Log.CategoryFilter");
                        PropertyBag.Instance.Properties["ZENLELIX.Log.Disable"] = GetConfigValue("ZENLELIX.Log.Disable");
                        PropertyBag.Instance.Properties["LogFilename"] = GetConfigValue("LogFilename");
                    }

                    // Without a configured log name, the log goes into the media path. If
                    // MediaPath is empty too, Path.Combine yields just the bare file name.
                    if (string.IsNullOrEmpty(PropertyBag.Instance.Properties["LogFilename"]))
                    {
                        PropertyBag.Instance.Properties["LogFilename"] = Path.Combine(PropertyBag.Instance.Properties["ZENLELIX.MediaPath"], "ZENLELIXCustomActions.Log");
                    }

                    fileLogger = new FileLogger(PropertyBag.Instance.Properties["LogFilename"]);

                    // log these for details
                    if (Log.Category[Details].Enabled)
                    {
                        using (new ScopeLoggerWithCategory(Details, "Initial CommandLine/AppDomain parameters"))
                        {
                            foreach (string strKey in PropertyBag.Instance.Properties.Keys)
                            {
                                Log.Category[Details].Verbose("{0} = {1}", strKey, PropertyBag.Instance.Properties[strKey]);
                            }
                        }
                    }

                    Thread.CurrentThread.Name = string.Format("ZENLELIX Custom Action Thread - Anchor: {0}", PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"]);

                    // if there is a persisted file, let's deserialize it
                    if (PropertyBag.Instance.Properties.ContainsKey("ZENLELIX.PropertyManifest"))
                    {
                        string strOriginalChecksum = GetConfigValue("ZENLELIX.PropertyManifestChecksum");
                        string strGeneratedCheckSum = ZENLELIXCryptography.GenerateChecksum(PropertyBag.Instance.Properties["ZENLELIX.PropertyManifest"]);

                        Log.Verbose("Original Checksum:" + strOriginalChecksum);
                        Log.Verbose("Generated Checksum:" + strGeneratedCheckSum);

                        // A mismatch aborts the run before the property file is deserialized, so
                        // unverified values never reach the property bag. A missing checksum
                        // setting gives "" and fails this comparison.
                        if (!strGeneratedCheckSum.Equals(strOriginalChecksum))
                        {
                            Log.Verbose("Checksums do not match");
                            throw new ZENLELIXCryptException("Checksum verification failed. Invalid checksum of property manifest file");
                        }

                        XmlSerializer serializer = new XmlSerializer(typeof(PropertyCollection));
                        using (StreamReader reader = new StreamReader(Environment.ExpandEnvironmentVariables(PropertyBag.Instance.Properties["ZENLELIX.PropertyManifest"])))
                        {
                            PropertyBag.Instance.Properties.AddRange((PropertyCollection)serializer.Deserialize(reader));
                        }
                    }
                    // Decrypt the property bag items created from the commandline
                    foreach (System.Collections.Generic.KeyValuePair<string, IPropertyValue> kvp in PropertyBag.Instance.Properties)
                    {
                        if (kvp.Key.StartsWith("*"))
                        {
                            kvp.Value.Value = ZENLELIXCryptography.Decrypt(kvp.Value.Value, "<property-manifest-password>");
                        }
                    }

                    using (new ScopeLogger("Sequence: {0}", PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"]))
                    {

                        // The app settings value is used only when no earlier source supplied a
                        // manifest path.
                        if (!PropertyBag.Instance.Properties.ContainsKey("ZENLELIX.Manifest"))
                        {
                            PropertyBag.Instance.Properties["ZENLELIX.Manifest"] = ConfigurationSettings.AppSettings["ZENLELIX.Manifest"];
                        }

                        // Add our temp folder to the ${PATH}
                        PropertyBag.Instance.Properties.AppendValue("ZENLELIX.Path", "${ZENLELIX.MediaPath}");

                        ReadZENLELIXManifests(true);

                        Log.Message("NorbeTiaApp after reading XML manifest.");
                        Log.Message("NorbeTiaApp anchorActivityName: {0}", PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"]);
                        Log.Message("NorbeTiaApp support path: {0}", PropertyBag.Instance.Properties["ZENLELIX.MediaPath"]);
                        Log.Verbose("Read {0} Activit{1}", ActivityRegistry.Instance.Activities.Count, ActivityRegistry.Instance.Activities.Count == 1 ? "y" : "ies");
                        Log.Verbose("Read {0} Propert{1}", PropertyBag.Instance.Properties.Count, PropertyBag.Instance.Properties.Count == 1 ? "y" : "ies");
                        // The anchor name must match a registered sequence; an unknown or empty
                        // name fails here with an exception.
                        ActivitySequence sequence = ActivityRegistry.Instance.Sequences[PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"]];

                        // Lets update the PropertyBag's ZENLELIX.TestExecutionMode property
                        if (BooleanString.StringToBool(PropertyBag.Instance.Properties["ZENLELIX.PerformRollback"]))
                        {
                            PropertyBag.Instance.Properties["ZENLELIX.TestExecutionMode"] = true.ToString();
                        }

                        IActivityResult ret = sequence.Run(new ActivityExecutionContext(PropertyBag.Instance.Properties));
                        Log.Verbose("Sequence {0} returned {1}", PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"], ret.ToString());

                        // rollback logic is basically the same except we need to pass in undo 'execution mode' to the properties collection so the actions know to execute their Undo's
                        if (BooleanString.StringToBool(PropertyBag.Instance.Properties["ZENLELIX.PerformRollback"]))
                        {
                            PropertyBag.Instance.Properties["ZENLELIX.TestExecutionMode"] = false.ToString();

                            // The undo result replaces the run result, so the exit code reflects
                            // the rollback when one is performed.
                            ret = sequence.Undo(new ActivityExecutionContext(PropertyBag.Instance.Properties));
                            Log.Verbose("Sequence {0} rollback returned {1}", PropertyBag.Instance.Properties["ZENLELIX.AnchorActivity"], ret.ToString());
                        }

                        // END OF OUR RUN

                        // Finally - dump the activity log here

                        // e.g., [Sequence="UNINSTALL.EXE1"] 
                        //  [Activity="UNINSTALL.EXE1" FailureBahavior="Evaluate" Status="Complete" Result="Succeeded"]
                        // [Status="Complete"]
                        string strResult = string.Format("\t[Sequence=\"{0}\"]", sequence.Anchor);

                        // The summary lists every activity in the sequence, not only those that
                        // ran, and shows each one's status and result. The "FailureBahavior"
                        // spelling is part of the output format.
                        foreach (ActivityManifest actman in sequence)
                        {
                            strResult += String.Format("{0}\t\t[Activity=\"{1}\" FailureBahavior=\"{2}\" Status=\"{3}\" Result=\"{4}\"]",
                                                       Environment.NewLine, 
                                                       actman.Name, 
                                                       actman.FailureBehavior.ToString(),
                                                       actman.Instance.Status.Status.ToString(),
                                                       actman.Instance.ExecutionResult.ToString());
                        }
                        strResult += String.Format("{0}\t[Status=\"{1}\"]", Environment.NewLine, sequence.Status.Status.ToString());

                        // Log the results
                        ZENLELIXUtil.WriteResult(strResult);

                        // Only the last sequence result decides the exit code: 0 when it
                        // succeeded, 1 otherwise. An exception instead propagates out of Main
                        // after being logged.
                        retValue = ret.Succeeded ? 0 : 1;
                        

                        Log.Verbose("NorbeTia returning {0}", retValue);
                    }
                }
                catch (Exception ex)
                {
                    Log.Verbose("Exception during managed custom action." + ex.Message);
                    Log.Error(ex);
                    throw;
                }
            }
            finally
            {
                // The logger may still be null if setup failed before it was created. It is
                // disposed on success and on exception alike.
                if (fileLogger != null)
                {
                    fileLogger.Dispose();
                }
            }

            // basically an exit code
            return retValue;
        }

        /// <summary>
        /// Helper function to retrieve the Temp folder for the current user. Checks to see
        /// first if the TEMP environment variable is set, then if TMP has been set and if
        /// for some reason both are missing, it forces it to C:\\Windows\\Temp.
        /// </summary>
        /// <returns>Returns a string of the local user's TEMP folder.</returns>
        private static string GetTempFolder()
        {
            string folder = System.Environment.GetEnvironmentVariable("TEMP");

            if (string.IsNullOrEmpty(folder))
            {
                folder = System.Environment.GetEnvironmentVariable("TMP");
            }

            if (string.IsNullOrEmpty(folder))
            {
                folder = System.IO.Path.GetTempPath();
            }

            if (string.IsNullOrEmpty(folder))
            {
                folder = "C:\\Windows\\Temp";
            }
            return folder;
        }

        /// <summary>
        /// Find an Activity in acc with a Descriptor since the key is the activity manifest name
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="sDescriptor"></param>
        /// <returns></returns>
        private static IActivityManifest GetActivityManifestForXMLDescriptor(ActivityCollection acc, string sDescriptor)
        {
            // Returns null, not an exception, when the descriptor is not a key in the collection.
            IActivityManifest output = null;

            bool bFound = acc.TryGetValue(sDescriptor, out output);

            if (bFound)
            {
                return output;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        /// <param name="actman">The Activity Manifest to search for.</param>
        /// <param name="strAssemblyFolder">The folder holding the activity assemblies.</param>
        /// <returns></returns>
        private IActivityInstance GetActivityObjectFromManifest(IActivityManifest actman, string strAssemblyFolder)
        {
            return null;
        }
    }
}
