namespace Alvovio.VELMERIX.DeployResources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class MsiResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MsiResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alvovio.CSM.DeployResources.MsiResource", typeof(MsiResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string BackupFiles {
            get {
                return ResourceManager.GetString("BackupFiles", resourceCulture);
            }
        }

        public static string CCS_API_ReferenceGuideConsoleHelpUninstalled {
            get {
                return ResourceManager.GetString("CCS_API_ReferenceGuideConsoleHelpUninstalled", resourceCulture);
            }
        }

        public static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }
        public static string CompleteAction {
            get {
                return ResourceManager.GetString("CompleteAction", resourceCulture);
            }
        }
        
        public static string CopyingFile {
            get {
                return ResourceManager.GetString("CopyingFile", resourceCulture);
            }
        }
        
        public static string CopyingNewFiles {
            get {
                return ResourceManager.GetString("CopyingNewFiles", resourceCulture);
            }
        }
        
        public static string CopyingNewFiles1 {
            get {
                return ResourceManager.GetString("CopyingNewFiles1", resourceCulture);
            }
        }
        
        public static string CreatingPlatformSpecificFolders {
            get {
                return ResourceManager.GetString("CreatingPlatformSpecificFolders", resourceCulture);
            }
        }
        
        public static string ImportStandards {
            get {
                return ResourceManager.GetString("ImportStandards", resourceCulture);
            }
        }
        
        public static string Publishing {
            get {
                return ResourceManager.GetString("Publishing", resourceCulture);
            }
        }
        
        public static string PublishingFeature {
            get {
                return ResourceManager.GetString("PublishingFeature", resourceCulture);
            }
        }
        
        public static string PublishingProductFeatures {
            get {
                return ResourceManager.GetString("PublishingProductFeatures", resourceCulture);
            }
        }
        
        public static string PublishingProductFeatures1 {
            get {
                return ResourceManager.GetString("PublishingProductFeatures1", resourceCulture);
            }
        }
        
        public static string PublishingSymHelpURL {
            get {
                return ResourceManager.GetString("PublishingSymHelpURL", resourceCulture);
            }
        }
        
        public static string RegisteringConfigurationData {
            get {
                return ResourceManager.GetString("RegisteringConfigurationData", resourceCulture);
            }
        }
        
        public static string RemoveBladeRegistryKeyLeftover {
            get {
                return ResourceManager.GetString("RemoveBladeRegistryKeyLeftover", resourceCulture);
            }
        }
        
        public static string RemovingAgentContentUpdatePackages {
            get {
                return ResourceManager.GetString("RemovingAgentContentUpdatePackages", resourceCulture);
            }
        }
        
        public static string RemovingFile {
            get {
                return ResourceManager.GetString("RemovingFile", resourceCulture);
            }
        }
        
        public static string RemovingFiles {
            get {
                return ResourceManager.GetString("RemovingFiles", resourceCulture);
            }
        }
        
        public static string ReplaceThePatternsInTheXomlFile {
            get {
                return ResourceManager.GetString("ReplaceThePatternsInTheXomlFile", resourceCulture);
            }
        }
        
        public static string RestoreFiles {
            get {
                return ResourceManager.GetString("RestoreFiles", resourceCulture);
            }
        }
        
        public static string StartAction {
            get {
                return ResourceManager.GetString("StartAction", resourceCulture);
            }
        }

        public static string SymHelpURLPublishedSuccessfully {
            get {
                return ResourceManager.GetString("SymHelpURLPublishedSuccessfully", resourceCulture);
            }
        }

        public static string UninstallingCCS_API_ReferenceGuideConsoleHelp {
            get {
                return ResourceManager.GetString("UninstallingCCS_API_ReferenceGuideConsoleHelp", resourceCulture);
            }
        }

        public static string Unpublishing {
            get {
                return ResourceManager.GetString("Unpublishing", resourceCulture);
            }
        }
        
        public static string UnpublishingFeature {
            get {
                return ResourceManager.GetString("UnpublishingFeature", resourceCulture);
            }
        }
    }
}
