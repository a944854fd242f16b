namespace Alvovio.VELMERIX.DeployResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource {
        
        public static string DE_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("DE.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string DE_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("DE.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string DeleteBackupDir_FailureMessage {
            get {
                return ResourceManager.GetString("DeleteBackupDir_FailureMessage", resourceCulture);
            }
        }
        
        public static string DeleteLocalGroupActivity_FailureMessage {
            get {
                return ResourceManager.GetString("DeleteLocalGroupActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string DeleteLocalGroupActivity_FailureMessageCOM {
            get {
                return ResourceManager.GetString("DeleteLocalGroupActivity_FailureMessageCOM", resourceCulture);
            }
        }
        
        public static string DeletePreviousCahceActivity_FailureMessage {
            get {
                return ResourceManager.GetString("DeletePreviousCahceActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string Detectinginstallmode_ {
            get {
                return ResourceManager.GetString("Detectinginstallmode_", resourceCulture);
            }
        }
        
        public static string Detectinginstallmodeactivity {
            get {
                return ResourceManager.GetString("Detectinginstallmodeactivity", resourceCulture);
            }
        }
        
        public static string Detectinginstallpath_ {
            get {
                return ResourceManager.GetString("Detectinginstallpath_", resourceCulture);
            }
        }
        
        public static string Detectingpendingdeleteservices_ {
            get {
                return ResourceManager.GetString("Detectingpendingdeleteservices_", resourceCulture);
            }
        }
        
        public static string Detectingspecialfolders_ {
            get {
                return ResourceManager.GetString("Detectingspecialfolders_", resourceCulture);
            }
        }
        
        public static string DetectInstallDirPath_FailureMessage {
            get {
                return ResourceManager.GetString("DetectInstallDirPath_FailureMessage", resourceCulture);
            }
        }
        
        public static string DetectInstallMode_FailureMessage {
            get {
                return ResourceManager.GetString("DetectInstallMode_FailureMessage", resourceCulture);
            }
        }
        
        public static string DetectPendingDeleteServices_FailureMessage {
            get {
                return ResourceManager.GetString("DetectPendingDeleteServices_FailureMessage", resourceCulture);
            }
        }
        
        public static string DetectSpecialFolders_FailureMessage {
            get {
                return ResourceManager.GetString("DetectSpecialFolders_FailureMessage", resourceCulture);
            }
        }
        
        public static string DPS_ESM_ServiceStartActivity_DisplayName {
            get {
                return ResourceManager.GetString("DPS.ESM.ServiceStartActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string DPS_ServiceStartActivity_DisplayName {
            get {
                return ResourceManager.GetString("DPS.ServiceStartActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string DynamicDashboard_ZENLELIX_ChekovToEnzoUpdates_DisplayName {
            get {
                return ResourceManager.GetString("DynamicDashboard.ZENLELIX.ChekovToEnzoUpdates_DisplayName", resourceCulture);
            }
        }
        
        public static string DynamicDashboard_ZENLELIX_ChekovUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("DynamicDashboard.ZENLELIX.ChekovUpgrade_DisplayName", resourceCulture);
            }
        }
        
        public static string DynamicDashboard_ZENLELIX_CreateDynamicDashboardTables_DisplayName {
            get {
                return ResourceManager.GetString("DynamicDashboard.ZENLELIX.CreateDynamicDashboardTables_DisplayName", resourceCulture);
            }
        }
        
        public static string DynamicDashboard_ZENLELIX_EnzoUpdates_DisplayName {
            get {
                return ResourceManager.GetString("DynamicDashboard.ZENLELIX.EnzoUpdates_DisplayName", resourceCulture);
            }
        }
        
        public static string DynamicDashboard_ZENLELIX_ObanToEnzoUpdates_DisplayName {
            get {
                return ResourceManager.GetString("DynamicDashboard.ZENLELIX.ObanToEnzoUpdates_DisplayName", resourceCulture);
            }
        }
        
        public static string EnableSymHelpUninstall_DisplayName {
            get {
                return ResourceManager.GetString("EnableSymHelpUninstall_DisplayName", resourceCulture);
            }
        }
        
        public static string Entitlements_VELMERIX_ExecSQLScripts_DisplayName {
            get {
                return ResourceManager.GetString("Entitlements.VELMERIX.ExecSQLScripts_DisplayName", resourceCulture);
            }
        }
        
        public static string es_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("es.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string es_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("es.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string ESM_AppModuleBackup_DisplayName {
            get {
                return ResourceManager.GetString("ESM.AppModuleBackup_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_AppModuleBackupRestore_DisplayName {
            get {
                return ResourceManager.GetString("ESM.AppModuleBackupRestore_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_AppModuleRestore_DisplayName {
            get {
                return ResourceManager.GetString("ESM.AppModuleRestore_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_BackupESMData_DisplayName {
            get {
                return ResourceManager.GetString("ESM.BackupESMData_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_CreateSuperUserAccount_DisplayName {
            get {
                return ResourceManager.GetString("ESM.CreateSuperUserAccount_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_DeleteCoreBin_DisplayName {
            get {
                return ResourceManager.GetString("ESM.DeleteCoreBin_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_ExportAgentList_DisplayName {
            get {
                return ResourceManager.GetString("ESM.ExportAgentList_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_Install_FolderPermission_DisplayName {
            get {
                return ResourceManager.GetString("ESM.Install.FolderPermission_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_Install_SU_DC_DisplayName {
            get {
                return ResourceManager.GetString("ESM.Install.SU.DC_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_Install_SU_ESM_DisplayName {
            get {
                return ResourceManager.GetString("ESM.Install.SU.ESM_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_Install_SU_ESMMGR_DisplayName {
            get {
                return ResourceManager.GetString("ESM.Install.SU.ESMMGR_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_Install_UpdateMessageBasedContentStatus_DisplayName {
            get {
                return ResourceManager.GetString("ESM.Install.UpdateMessageBasedContentStatus_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_Install_UpdateMessageBasedDCPort_DisplayName {
            get {
                return ResourceManager.GetString("ESM.Install.UpdateMessageBasedDCPort_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_InstallMergeConfigFiles_DisplayName {
            get {
                return ResourceManager.GetString("ESM.InstallMergeConfigFiles_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_IPv6SettingActivity_DisplayName {
            get {
                return ResourceManager.GetString("ESM.IPv6SettingActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_RemoveCompRegistration_DisplayName {
            get {
                return ResourceManager.GetString("ESM.RemoveCompRegistration_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_RestoreESMDataActivity_DisplayName {
            get {
                return ResourceManager.GetString("ESM.RestoreESMDataActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_RUPackage_DisplayName {
            get {
                return ResourceManager.GetString("ESM.RUPackage_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_RUPackagePath_RU_Package_Path {
            get {
                return ResourceManager.GetString("ESM.RUPackagePath_RU_Package_Path", resourceCulture);
            }
        }
        
        public static string ESM_ServiceStartActivity_DisplayName {
            get {
                return ResourceManager.GetString("ESM.ServiceStartActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_ServiceStopActivity_DisplayName {
            get {
                return ResourceManager.GetString("ESM.ServiceStopActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_SplitStatusDButil_DisplayName {
            get {
                return ResourceManager.GetString("ESM.SplitStatusDButil_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_UninstallPreviousVersion_DisplayName {
            get {
                return ResourceManager.GetString("ESM.UninstallPreviousVersion_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_UpdateBinary90_DisplayName {
            get {
                return ResourceManager.GetString("ESM.UpdateBinary90_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_UpdateBinary901_DisplayName {
            get {
                return ResourceManager.GetString("ESM.UpdateBinary901_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_UpdateMSIdb_DisplayName {
            get {
                return ResourceManager.GetString("ESM.UpdateMSIdb_DisplayName", resourceCulture);
            }
        }
        
        public static string ESM_UpdateSUVersion_DisplayName {
            get {
                return ResourceManager.GetString("ESM.UpdateSUVersion_DisplayName", resourceCulture);
            }
        }
        
        public static string EvalNextStepsPageActivity_FailureMessage {
            get {
                return ResourceManager.GetString("EvalNextStepsPageActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string Exceptions_VELMERIX_ExecSQLScripts_DisplayName {
            get {
                return ResourceManager.GetString("Exceptions.VELMERIX.ExecSQLScripts_DisplayName", resourceCulture);
            }
        }
        
        public static string ExeActivity_FailureMessage {
            get {
                return ResourceManager.GetString("ExeActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string ExeActivity_FailureMessagewithAppName {
            get {
                return ResourceManager.GetString("ExeActivity_FailureMessagewithAppName", resourceCulture);
            }
        }
        
        public static string ExeActivityWithResult_FailureMessage {
            get {
                return ResourceManager.GetString("ExeActivityWithResult_FailureMessage", resourceCulture);
            }
        }
        
        public static string ExeActivityWithResult_FailureMessageAppName {
            get {
                return ResourceManager.GetString("ExeActivityWithResult_FailureMessageAppName", resourceCulture);
            }
        }
        
        public static string Extracting_cab {
            get {
                return ResourceManager.GetString("Extracting_cab", resourceCulture);
            }
        }
        
        public static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        public static string Failed_in_service_operation {
            get {
                return ResourceManager.GetString("Failed_in_service_operation", resourceCulture);
            }
        }
        
        public static string FailureMessageDefault {
            get {
                return ResourceManager.GetString("FailureMessageDefault", resourceCulture);
            }
        }
        
        public static string FileBackupActivity_FailureMessage {
            get {
                return ResourceManager.GetString("FileBackupActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string FileCopyActivity_FailureMessage {
            get {
                return ResourceManager.GetString("FileCopyActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string Fr_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("Fr.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string Fr_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("Fr.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string HomePage_ZENLELIX_CreateTables_DisplayName {
            get {
                return ResourceManager.GetString("HomePage.ZENLELIX.CreateTables_DisplayName", resourceCulture);
            }
        }
        
        public static string ImportSettingsActivity_ErrorInFileImport {
            get {
                return ResourceManager.GetString("ImportSettingsActivity_ErrorInFileImport", resourceCulture);
            }
        }
        
        public static string ImportSettingsActivity_ErrorResponceFileEmpty {
            get {
                return ResourceManager.GetString("ImportSettingsActivity_ErrorResponceFileEmpty", resourceCulture);
            }
        }
        
        public static string ImportSettingsActivity_FailureMessage {
            get {
                return ResourceManager.GetString("ImportSettingsActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string Initialization_failed {
            get {
                return ResourceManager.GetString("Initialization_failed", resourceCulture);
            }
        }
        
        public static string ISO_Install_DisplayName {
            get {
                return ResourceManager.GetString("ISO.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string it_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("it.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string it_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("it.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string JA_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("JA.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string JA_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("JA.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string KO_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("KO.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string KO_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("KO.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string MakeSymCertVisible_DisplayName {
            get {
                return ResourceManager.GetString("MakeSymCertVisible_DisplayName", resourceCulture);
            }
        }
        
        public static string Manifests_read_successfully {
            get {
                return ResourceManager.GetString("Manifests_read_successfully", resourceCulture);
            }
        }
        
        public static string Module_CheckRunningConsole_DisplayName {
            get {
                return ResourceManager.GetString("Module.CheckRunningConsole_DisplayName", resourceCulture);
            }
        }
        
        public static string Module_Legacy_Uninstall_DisplayName {
            get {
                return ResourceManager.GetString("Module.Legacy.Uninstall_DisplayName", resourceCulture);
            }
        }
        
        public static string MSIActivity_FailureMessage {
            get {
                return ResourceManager.GetString("MSIActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string MSIActivity_NoMSIDetail {
            get {
                return ResourceManager.GetString("MSIActivity_NoMSIDetail", resourceCulture);
            }
        }
        
        public static string MSIInstallActivity_FailureMessage {
            get {
                return ResourceManager.GetString("MSIInstallActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string MSIUniInstallActivity_FailureMessage {
            get {
                return ResourceManager.GetString("MSIUniInstallActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string MSIUninstallActivity_NoMSIDetail {
            get {
                return ResourceManager.GetString("MSIUninstallActivity_NoMSIDetail", resourceCulture);
            }
        }
        
        public static string Next_Steps_HREF_FileNotFound {
            get {
                return ResourceManager.GetString("Next_Steps_HREF_FileNotFound", resourceCulture);
            }
        }
        
        public static string NextSteps_Description {
            get {
                return ResourceManager.GetString("NextSteps_Description", resourceCulture);
            }
        }
        
        public static string NextSteps_Hash {
            get {
                return ResourceManager.GetString("NextSteps_Hash", resourceCulture);
            }
        }
        
        public static string NextSteps_NextSteps {
            get {
                return ResourceManager.GetString("NextSteps_NextSteps", resourceCulture);
            }
        }
        
        public static string NextSteps_Perform_theFollowing {
            get {
                return ResourceManager.GetString("NextSteps_Perform_theFollowing", resourceCulture);
            }
        }
        
        public static string NextSteps_Required_Steps {
            get {
                return ResourceManager.GetString("NextSteps_Required_Steps", resourceCulture);
            }
        }
        
        public static string NextSteps_Star {
            get {
                return ResourceManager.GetString("NextSteps_Star", resourceCulture);
            }
        }
        
        public static string NextSteps_Step {
            get {
                return ResourceManager.GetString("NextSteps_Step", resourceCulture);
            }
        }
        
        public static string No_steps_found {
            get {
                return ResourceManager.GetString("No_steps_found", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string Not_Specified {
            get {
                return ResourceManager.GetString("Not_Specified", resourceCulture);
            }
        }
        
        public static string Patch_Content_Welcome_page_validation_failed {
            get {
                return ResourceManager.GetString("Patch_Content_Welcome_page_validation_failed", resourceCulture);
            }
        }
        
        public static string Policies_ZENLELIX_CreatePoliciesTables_DisplayName {
            get {
                return ResourceManager.GetString("Policies.ZENLELIX.CreatePoliciesTables_DisplayName", resourceCulture);
            }
        }
        
        public static string Policies_ZENLELIX_UpdatePoliciesTables_ChekovToEnzo_DisplayName {
            get {
                return ResourceManager.GetString("Policies.ZENLELIX.UpdatePoliciesTables.ChekovToEnzo_DisplayName", resourceCulture);
            }
        }
        
        public static string Policies_ZENLELIX_UpdatePoliciesTables_ObanToEnzo_DisplayName {
            get {
                return ResourceManager.GetString("Policies.ZENLELIX.UpdatePoliciesTables.ObanToEnzo_DisplayName", resourceCulture);
            }
        }
        
        public static string Policies_ZENLELIX_UpdatePoliciesTables_ObanToEnzoMandateCleanup_DisplayName {
            get {
                return ResourceManager.GetString("Policies.ZENLELIX.UpdatePoliciesTables.ObanToEnzoMandateCleanup_DisplayName", resourceCulture);
            }
        }
        
        public static string Prepare_and_initialize_the_Installation_Wizard {
            get {
                return ResourceManager.GetString("Prepare_and_initialize_the_Installation_Wizard", resourceCulture);
            }
        }
        
        public static string Preparing_Installer {
            get {
                return ResourceManager.GetString("Preparing_Installer", resourceCulture);
            }
        }
        
        public static string Prerequisites {
            get {
                return ResourceManager.GetString("Prerequisites", resourceCulture);
            }
        }
        
        public static string Prerequisites_page_validation {
            get {
                return ResourceManager.GetString("Prerequisites_page_validation", resourceCulture);
            }
        }
        
        public static string Products_Feature_To_Remove {
            get {
                return ResourceManager.GetString("Products_Feature_To_Remove", resourceCulture);
            }
        }
        
        public static string Products_Features_To_Add {
            get {
                return ResourceManager.GetString("Products_Features_To_Add", resourceCulture);
            }
        }
        
        public static string Products_Features_To_Install {
            get {
                return ResourceManager.GetString("Products_Features_To_Install", resourceCulture);
            }
        }
        
        public static string Products_Features_To_Repair {
            get {
                return ResourceManager.GetString("Products_Features_To_Repair", resourceCulture);
            }
        }
        
        public static string Products_Features_To_Upgrade {
            get {
                return ResourceManager.GetString("Products_Features_To_Upgrade", resourceCulture);
            }
        }
        
        public static string QueriesContent_ZENLELIX_LocalizedQueryData_DisplayName {
            get {
                return ResourceManager.GetString("QueriesContent.ZENLELIX.LocalizedQueryData_DisplayName", resourceCulture);
            }
        }
        
        public static string QueriesContent_ZENLELIX_Queires_DisplayName {
            get {
                return ResourceManager.GetString("QueriesContent.ZENLELIX.Queires_DisplayName", resourceCulture);
            }
        }
        
        public static string Reading_manifests {
            get {
                return ResourceManager.GetString("Reading_manifests", resourceCulture);
            }
        }
        
        public static string RegisterACOMDllActivity_ComponentsRegFailed {
            get {
                return ResourceManager.GetString("RegisterACOMDllActivity_ComponentsRegFailed", resourceCulture);
            }
        }
        
        public static string RegisterACOMDllActivity_FailureMessage {
            get {
                return ResourceManager.GetString("RegisterACOMDllActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string RegisterCOMOperations_NameAndLocation {
            get {
                return ResourceManager.GetString("RegisterCOMOperations_NameAndLocation", resourceCulture);
            }
        }
        
        public static string RegistryOpActivity_FailureMessage {
            get {
                return ResourceManager.GetString("RegistryOpActivity_FailureMessage", resourceCulture);
            }
        }
        
        public static string RegistryOperation_ {
            get {
                return ResourceManager.GetString("RegistryOperation_", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_AICPA_TSPC_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.AICPA_TSPC_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_BCBS96_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.BCBS96_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_CMSR_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.CMSR_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_Cobit_4_1_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.Cobit_4_1_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_Cobit_4_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.Cobit_4_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_Cobit_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.Cobit_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_COSO_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.COSO_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_CPNI_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.CPNI_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_CSACCM11_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.CSACCM11_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_DISA_STIG_AC_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.DISA_STIG_AC_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_FDA_21_CFR_Part_11_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.FDA_21_CFR_Part_11_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_FDA_21_CFR_Part_820_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.FDA_21_CFR_Part_820_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_FIEL_JSOX_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.FIEL_JSOX_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_FISMA_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.FISMA_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_CFTC160_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_CFTC160_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_FDIC364_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_FDIC364_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_FRB208_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_FRB208_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_FRB225_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_FRB225_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_FTC314_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_FTC314_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_NCUA748_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_NCUA748_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_OCC30_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_OCC30_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_OTS570_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_OTS570_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_GLBA_SEC248_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.GLBA_SEC248_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_HIPPA_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.HIPPA_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_HITECH_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.HITECH_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_HITECH_Guid_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.HITECH_Guid_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ISM_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ISM_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ISO_IEC_20000_1_2005_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ISO_IEC_20000_1_2005_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ISO_IEC_20000_2_2005_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ISO_IEC_20000_2_2005_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ISO_IEC_27001_0_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ISO_IEC_27001_0_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ISO_IEC_27002_0_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ISO_IEC_27002_0_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ISO_IEC_27005_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ISO_IEC_27005_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_ITCO_SOX_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.ITCO_SOX_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_Mass_Data_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.Mass_Data_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_NERC_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.NERC_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_NIST_800_122_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.NIST_800_122_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_NIST_800_30_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.NIST_800_30_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_NIST_800_53_REV1_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.NIST_800_53_REV1_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_NIST_800_53_REV3_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.NIST_800_53_REV3_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_NIST_800_66_REV1_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.NIST_800_66_REV1_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_PCI_1_0_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.PCI_1_0_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_PCIv12_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.PCIv12_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_PCIv20_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.PCIv20_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_RedFlag_FDIC_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.RedFlag_FDIC_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_RedFlag_FRB_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.RedFlag_FRB_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_RedFlag_FTC_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.RedFlag_FTC_DisplayName", resourceCulture);
            }
        }
        
        public static string RegulatoryContent_ZENLELIX_RedFlag_NCUA_DisplayName {
            get {
                return ResourceManager.GetString("RegulatoryContent.ZENLELIX.RedFlag_NCUA_DisplayName", resourceCulture);
            }
        }
    }
}
