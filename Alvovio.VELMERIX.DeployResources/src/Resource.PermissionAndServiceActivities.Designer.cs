namespace Alvovio.VELMERIX.DeployResources {
    public partial class Resource {

        public static string RegulatoryContent_ZENLELIX_RedFlag_OCC_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.RedFlag_OCC_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_RedFlag_OTS_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.RedFlag_OTS_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_Sarbanes_Oxley_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.Sarbanes_Oxley_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_SB1386_Practices_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.SB1386_Practices_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_SB1386_Practices08_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.SB1386_Practices08_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_Sedona_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.Sedona_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_State_Breach_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.State_Breach_DisplayName", resourceCulture);
            }
        }

        public static string RegulatoryContent_ZENLELIX_UK_DPA_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.UK_DPA_DisplayName", resourceCulture);
            }
        }

        public static string RemoveSharesActivity_FailureMessage {
            get {
                return ResourceManager.GetString("RemoveSharesActivity_FailureMessage", resourceCulture);
            }
        }

        public static string RemoveSharesActivity_ShareAndLocation {
            get {
                return ResourceManager.GetString("RemoveSharesActivity_ShareAndLocation", resourceCulture);
            }
        }

        public static string RemoveUsersFromGroupActivity_FailureMessage {
            get {
                return ResourceManager.GetString("RemoveUsersFromGroupActivity_FailureMessage", resourceCulture);
            }
        }

        public static string Reporting_ZENLELIX_CreateReportingTables_DisplayName {
            get {
                return ResourceManager.GetString("Reporting.ZENLELIX.CreateReportingTables_DisplayName", resourceCulture);
            }
        }

        public static string Reporting_ZENLELIX_UpdateSyncJob_DisplayName {
            get {
                return ResourceManager.GetString("Reporting.ZENLELIX.UpdateSyncJob_DisplayName", resourceCulture);
            }
        }

        public static string ResigterCOMServer_FailureMessage {
            get {
                return ResourceManager.GetString("ResigterCOMServer_FailureMessage", resourceCulture);
            }
        }

        public static string Running_0_ {
            get {
                return ResourceManager.GetString("Running_0_", resourceCulture);
            }
        }

        public static string ServiceOpActivity_ErrorCMDEXENotFound {
            get {
                return ResourceManager.GetString("ServiceOpActivity_ErrorCMDEXENotFound", resourceCulture);
            }
        }

        public static string ServiceOpActivity_ErrorCMDFilePathNotSpecify {
            get {
                return ResourceManager.GetString("ServiceOpActivity_ErrorCMDFilePathNotSpecify", resourceCulture);
            }
        }

        public static string ServiceOpActivity_FailureMessage {
            get {
                return ResourceManager.GetString("ServiceOpActivity_FailureMessage", resourceCulture);
            }
        }

        public static string SetFilePermissionActivity_FailureMessage {
            get {
                return ResourceManager.GetString("SetFilePermissionActivity_FailureMessage", resourceCulture);
            }
        }

        public static string SetFilePermissionActivity_FileAndAccount {
            get {
                return ResourceManager.GetString("SetFilePermissionActivity_FileAndAccount", resourceCulture);
            }
        }

        public static string SetFolderPermissionActivity_FailureMessage {
            get {
                return ResourceManager.GetString("SetFolderPermissionActivity_FailureMessage", resourceCulture);
            }
        }

        public static string SetFolderPermissionActivity_FailureMessageWithPath {
            get {
                return ResourceManager.GetString("SetFolderPermissionActivity_FailureMessageWithPath", resourceCulture);
            }
        }

        public static string SetRegistryPermissionActivity_FailureMessage {
            get {
                return ResourceManager.GetString("SetRegistryPermissionActivity_FailureMessage", resourceCulture);
            }
        }

        public static string SetRegistryPermissionActivity_RootAndSubKey {
            get {
                return ResourceManager.GetString("SetRegistryPermissionActivity_RootAndSubKey", resourceCulture);
            }
        }

        public static string SMContent_Common_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.Common.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_ESM_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.ESM.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_Exchange_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.Exchange.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_NDS_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.NDS.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_Netware_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.Netware.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_Oracle_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.Oracle.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_SQL_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.SQL.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_Unix_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.Unix.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string SMContent_Windows_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("SMContent.Windows.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }

        public static string AlvovioCCS_ServiceStartActivity_DisplayName {
            get {
                return ResourceManager.GetString("AlvovioCCS.ServiceStartActivity_DisplayName", resourceCulture);
            }
        }

        public static string AlvovioCCS_ServiceStopActivity_DisplayName {
            get {
                return ResourceManager.GetString("AlvovioCCS.ServiceStopActivity_DisplayName", resourceCulture);
            }
        }

        public static string System_CSM_ExecSQLScripts_DisplayName {
            get {
                return ResourceManager.GetString("System.CSM.ExecSQLScripts_DisplayName", resourceCulture);
            }
        }

        public static string Target_Folder {
            get {
                return ResourceManager.GetString("Target_Folder", resourceCulture);
            }
        }

        public static string The_minimum_version_for_upgrade_is {
            get {
                return ResourceManager.GetString("The_minimum_version_for_upgrade_is", resourceCulture);
            }
        }

        public static string The_specified_disk_space_format_string_is_not_valid {
            get {
                return ResourceManager.GetString("The_specified_disk_space_format_string_is_not_valid", resourceCulture);
            }
        }

        public static string ThirdPartyIntegration_ZENLELIX_CreateConnectorTables_DisplayName {
            get {
                return ResourceManager.GetString("ThirdPartyIntegration.ZENLELIX.CreateConnectorTables_DisplayName", resourceCulture);
            }
        }

        public static string ThirdPartyIntegration_ZENLELIX_UpdateConnectorTables_DisplayName {
            get {
                return ResourceManager.GetString("ThirdPartyIntegration.ZENLELIX.UpdateConnectorTables_DisplayName", resourceCulture);
            }
        }

        public static string Unabletodeserializeobject {
            get {
                return ResourceManager.GetString("Unabletodeserializeobject", resourceCulture);
            }
        }

        public static string Unble_to_process_the_link_Error {
            get {
                return ResourceManager.GetString("Unble_to_process_the_link_Error", resourceCulture);
            }
        }

        public static string UnregisterACOMDllActivity_ComponentsUnRegFailed {
            get {
                return ResourceManager.GetString("UnregisterACOMDllActivity_ComponentsUnRegFailed", resourceCulture);
            }
        }

        public static string UnregisterACOMDllActivity_FailureMessage {
            get {
                return ResourceManager.GetString("UnregisterACOMDllActivity_FailureMessage", resourceCulture);
            }
        }

        public static string UnresigterCOMServer_ErrorFileDoesNotExist {
            get {
                return ResourceManager.GetString("UnresigterCOMServer_ErrorFileDoesNotExist", resourceCulture);
            }
        }

        public static string UnresigterCOMServer_FailureMessage {
            get {
                return ResourceManager.GetString("UnresigterCOMServer_FailureMessage", resourceCulture);
            }
        }

        public static string UpdateManifestPropertiesActivity_FailureMessage {
            get {
                return ResourceManager.GetString("UpdateManifestPropertiesActivity_FailureMessage", resourceCulture);
            }
        }

        public static string UpdateMediaCacheActivity_FailureMessage {
            get {
                return ResourceManager.GetString("UpdateMediaCacheActivity_FailureMessage", resourceCulture);
            }
        }

        public static string ValidateCoreLicense_DisplayName {
            get {
                return ResourceManager.GetString("ValidateCoreLicense_DisplayName", resourceCulture);
            }
        }

        public static string Warning_ContentUpgrade {
            get {
                return ResourceManager.GetString("Warning_ContentUpgrade", resourceCulture);
            }
        }

        public static string Warning_Group_Does_Not_Exist {
            get {
                return ResourceManager.GetString("Warning_Group_Does_Not_Exist", resourceCulture);
            }
        }

        public static string We_do_not_support_upgrading {
            get {
                return ResourceManager.GetString("We_do_not_support_upgrading", resourceCulture);
            }
        }

        public static string WebConfig_DeleteFile_DisplayName {
            get {
                return ResourceManager.GetString("WebConfig.DeleteFile_DisplayName", resourceCulture);
            }
        }
    }
}
