namespace Alvovio.VELMERIX.DeployResources {
    
    
    public partial class Resource {

        public static string ZENLELIX_Anchor_InstallValidate_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Anchor.InstallValidate_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Anchor_MsiExecuteSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Anchor.MsiExecuteSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Anchor_OnBegin_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Anchor.OnBegin_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Anchor_OnEnd_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Anchor.OnEnd_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_AuthenticationType_Authentication_Type {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.AuthenticationType_Authentication_Type", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_Instance_Instance_Name {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.Instance_Instance_Name", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_Port_Port_Number {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.Port_Port_Number", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_Server_SQL_Server {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.Server_SQL_Server", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_UseExistingDatabase_Use_existing_database {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.UseExistingDatabase_Use_existing_database", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_UserAccount_SQL_User_Account {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.UserAccount_SQL_User_Account", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_UserAccount_User_Account {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.UserAccount_User_Account", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServer_DBParams_UseSSL_Use_SSL {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServer.DBParams.UseSSL_Use_SSL", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerDatabaseParameters_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerDatabaseParameters_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerDatabaseParameters_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerDatabaseParameters_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerDatabaseParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerDatabaseParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerUpgradePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerUpgradePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerUpgradePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerUpgradePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerUserAccountParametersPageActivity_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerUserAccountParametersPageActivity_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerUserAccountParametersPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerUserAccountParametersPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_AppServerUserAccountParametersPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.AppServerUserAccountParametersPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_BladeParameters_Port_Server_port_number {
            get {
                return ResourceManager.GetString("ZENLELIX.BladeParameters.Port_Server_port_number", resourceCulture);
            }
        }
        
        public static string ZENLELIX_BladeParametersPage_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.BladeParametersPage_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_BladeParametersPage_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.BladeParametersPage_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_BladeParametersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.BladeParametersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_BlockIfMSIsDisabled_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.BlockIfMSIsDisabled_DisplayName", resourceCulture);
            }
        }

        public static string ZENLELIX_CabExtraction_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CabExtraction_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CachePath_Cache_path {
            get {
                return ResourceManager.GetString("ZENLELIX.CachePath_Cache_path", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParameters_ExpireIn_Expire_in_years_ {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParameters.ExpireIn_Expire_in_years_", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParameters_KeySize_KeySize {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParameters.KeySize_KeySize", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParameters_Organization_Organization {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParameters.Organization_Organization", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParameters_SignatureAlgorithm_SignatureAlgorithm {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParameters.SignatureAlgorithm_SignatureAlgorithm", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParameters_YearsToRenew_Expire_in_years_ {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParameters.YearsToRenew_Expire_in_years_", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParametersPageActivity_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParametersPageActivity_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParametersPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParametersPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CertificateParametersPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CertificateParametersPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CheckIfSystemIsPartOfDomainForFreshInstall_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CheckIfSystemIsPartOfDomainForFreshInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CheckIfSystemIsPartOfDomainForMaintenance_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CheckIfSystemIsPartOfDomainForMaintenance_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CheckMinVerForSnapins_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CheckMinVerForSnapins_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CheckScreenResolution_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CheckScreenResolution_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_CheckSecureChannelStatus_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.CheckSecureChannelStatus_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Content_CheckCCSAdminOnBeginForContetnInstaller_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Content.CheckCCSAdminOnBeginForContetnInstaller_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ContentWelcomePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.ContentWelcomePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ContentWelcomePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ContentWelcomePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_AddShares_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.AddShares_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_AddUsersToGroup_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.AddUsersToGroup_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_CreateLocalGroup_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.CreateLocalGroup_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_DeleteLocalGroup_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.DeleteLocalGroup_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_FileBackupActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.FileBackupActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_RegisterComdll_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.RegisterComdll_DisplayName", resourceCulture);
            }
        }

        public static string ZENLELIX_Core_RemoveShares_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.RemoveShares_DisplayName", resourceCulture);
            }
        }

        public static string ZENLELIX_Core_RemoveUsersFromGroup_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.RemoveUsersFromGroup_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_SerivceCreateActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.SerivceCreateActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_ServiceDeleteActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.ServiceDeleteActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_ServiceStartActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.ServiceStartActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_ServiceStopActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.ServiceStopActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Core_UnregisterCOMdll_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Core.UnregisterCOMdll_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ADAMLDFExecution_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ADAMLDFExecution_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_AddVersiontoDbActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.AddVersiontoDbActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_BackupFilesActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.BackupFilesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_BindCertificateToComponentInstance_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.BindCertificateToComponentInstance_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckforRunningServices_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckforRunningServices_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckIfPMMetricJobShouldRun_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckIfPMMetricJobShouldRun_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckInternetConnectionOnAddFeature_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckInternetConnectionOnAddFeature_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckInternetConnectionOnBegin_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckInternetConnectionOnBegin_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckMigrationUtilityRun_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckMigrationUtilityRun_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckRoleForContentInstaller_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckRoleForContentInstaller_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckRunningConsole_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckRunningConsole_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckSPNsForAPS_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckSPNsForAPS_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckSPNsForDSS_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckSPNsForDSS_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CheckSPNsOnBegin_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CheckSPNsOnBegin_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CollectBasicTelemetryInfo_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CollectBasicTelemetryInfo_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_Console_Install_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.Console.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_Content_Upgrade_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.Content.Upgrade.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ContentUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ContentUpgrade_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CopyDataPayloadActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CopyDataPayloadActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CopyDocumentation_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CopyDocumentation_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_CreateAndInstallCertificate_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.CreateAndInstallCertificate_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteDLL_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteDLL_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteDLLForSymCert_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteDLLForSymCert_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteESMPlatform_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteESMPlatform_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteFile_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteFile_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteOldCrystalReportMSIActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteOldCrystalReportMSIActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeletePlatform_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeletePlatform_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeletePreObanFilesActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeletePreObanFilesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteStandard_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteStandard_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DeleteUninstallRegistryActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DeleteUninstallRegistryActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DetectInstallationSourceLocation_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DetectInstallationSourceLocation_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DetectInstallModeForContentInstaller_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DetectInstallModeForContentInstaller_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DisableDSSForAPSOnlyUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DisableDSSForAPSOnlyUpgrade_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DisableFeaturePageForCCSM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DisableFeaturePageForCCSM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DisplayUpgradeRequirements_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DisplayUpgradeRequirements_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_DisplayUpgradeRequirementsExpressPatch_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.DisplayUpgradeRequirementsExpressPatch_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_EnableVMWareAndExchangeContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.EnableVMWareAndExchangeContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ExecuteScriptedXmlActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ExecuteScriptedXmlActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ExecuteSqlScript_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ExecuteSqlScript_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GetCachedZENLELIXProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GetCachedZENLELIXProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GetDeprecateUnSupportedFeatures_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GetDeprecateUnSupportedFeatures_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GetDSSandEncryptionManagementServicePortNumbers_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GetDSSandEncryptionManagementServicePortNumbers_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GetInstallationID_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GetInstallationID_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GetTelemetryFlagFromADAM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GetTelemetryFlagFromADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GetTelemetryFlagFromRegistry_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GetTelemetryFlagFromRegistry_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GrantPermissionsOnCertificate_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GrantPermissionsOnCertificate_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_GroupPermissionsActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.GroupPermissionsActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_HttpListnerReservationsActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.HttpListnerReservationsActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ImportSourceType_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ImportSourceType_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ImportSourceTypeForCBD_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ImportSourceTypeForCBD_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ImportStandard_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ImportStandard_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ImportStandardForCBD_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ImportStandardForCBD_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_InitDSSComponent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.InitDSSComponent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_InitDSSComponentForInfraInstaller_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.InitDSSComponentForInfraInstaller_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_InstallCertificate_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.InstallCertificate_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_InstallSLFLicenseToADAM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.InstallSLFLicenseToADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_LicenseAndCertificatePage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.LicenseAndCertificatePage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_LUClient_Install_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.LUClient.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_LUClient_UnInstall_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.LUClient.UnInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageContentSelection_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageContentSelection_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageContentSelectionSilent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageContentSelectionSilent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageDeletedStandards_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageDeletedStandards_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageInstallRolesAndComponentSelectionOnAddFeature_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageInstallRolesAndComponentSelectionOnAddFeature_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageInstallRolesAndComponentSelectionOnAddFeatureSilent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageInstallRolesAndComponentSelectionOnAddFeatureSilent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageInstallRolesAndComponentSelectionOnUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageInstallRolesAndComponentSelectionOnUpgrade_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageInstallRolesAndComponentSelectionOnUpgradeSilent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageInstallRolesAndComponentSelectionOnUpgradeSilent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageMessageBasedContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageMessageBasedContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ManageNonDefaultContentForAddfeature_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ManageNonDefaultContentForAddfeature_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_MappingMSIToCAB_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.MappingMSIToCAB_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_PrereqLUClient_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.PrereqLUClient_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_PrereqSymHelp_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.PrereqSymHelp_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_PublishSymHelpContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.PublishSymHelpContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_PurgeDeletedStandards_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.PurgeDeletedStandards_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ReadInstallRoleActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ReadInstallRoleActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ReadSymHelpProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ReadSymHelpProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RegisterCCSWithSymHelpActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RegisterCCSWithSymHelpActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RegisterComponent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RegisterComponent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RegisterComponentForCBD_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RegisterComponentForCBD_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RegisterDPSInAIOSetupActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RegisterDPSInAIOSetupActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RegisterProductWithLUActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RegisterProductWithLUActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RemoveAccountPrivilegesActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RemoveAccountPrivilegesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RemoveSymHelpOnAMFailure_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RemoveSymHelpOnAMFailure_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RemoveSymHelpOnAPSFailure_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RemoveSymHelpOnAPSFailure_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ResetInstallStatus_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ResetInstallStatus_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RestoreADAMProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RestoreADAMProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_RestoreFilesActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.RestoreFilesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SendTelemetryData_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SendTelemetryData_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetAppServerDatabaseParametersProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetAppServerDatabaseParametersProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetAppServerDatabaseProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetAppServerDatabaseProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetAppServerUserAccountProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetAppServerUserAccountProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetBladeParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetBladeParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetCertificateParametersProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetCertificateParametersProperties_DisplayName", resourceCulture);
            }
        }
    }
}
