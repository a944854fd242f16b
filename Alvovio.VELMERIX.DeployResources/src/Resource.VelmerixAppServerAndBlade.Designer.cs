namespace Alvovio.VELMERIX.DeployResources {
    public partial class Resource {
        
        public static string ZENLELIX_TelemetryUserExperience_Telemetry_Enabled {
            get {
                return ResourceManager.GetString("ZENLELIX.TelemetryUserExperience_Telemetry_Enabled", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SymhelpParametersPage_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.SymhelpParametersPage_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SymhelpParametersPage_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.SymhelpParametersPage_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SymhelpParametersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SymhelpParametersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_TargetPathPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.TargetPathPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_TargetPathPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.TargetPathPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Test_AppServerUserAccountParametersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Test_AppServerUserAccountParametersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Test_CertificateParametersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Test_CertificateParametersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Test_DatabaseParametersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Test_DatabaseParametersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Test_DirectorySupportUserAccountParametersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Test_DirectorySupportUserAccountParametersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_TestBladeParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.TestBladeParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_TestMessagePost_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.TestMessagePost_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UNIX_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.UNIX.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UNIX_RegisterEMContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.UNIX.RegisterEMContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UpdateZENLELIXManifestInMediaCacheActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.UpdateZENLELIXManifestInMediaCacheActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UpdateManifestPropertiesActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.UpdateManifestPropertiesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UpgradePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.UpgradePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UpgradePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.UpgradePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UserAccount_AppServer_UserAccount_User_name {
            get {
                return ResourceManager.GetString("ZENLELIX.UserAccount.AppServer.UserAccount_User_name", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UserAccount_DirectorySupport_MSPort_Encryption_Management_Service_port {
            get {
                return ResourceManager.GetString("ZENLELIX.UserAccount.DirectorySupport.MSPort_Encryption_Management_Service_port", resourceCulture);
            }
        }
        
        public static string ZENLELIX_UserAccount_DirectorySupport_UserAccount_User_name {
            get {
                return ResourceManager.GetString("ZENLELIX.UserAccount.DirectorySupport.UserAccount_User_name", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ValidateInstallSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ValidateInstallSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ValidateLicensesOnPatchWelComePage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ValidateLicensesOnPatchWelComePage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VMware_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VMware.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WarningsPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.WarningsPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WarningsPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.WarningsPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WebPortal_SiteName_IIS_site_for_Web_Console {
            get {
                return ResourceManager.GetString("ZENLELIX.WebPortal.SiteName_IIS_site_for_Web_Console", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WebPortal_URL_CCS_Web_Console_URL {
            get {
                return ResourceManager.GetString("ZENLELIX.WebPortal.URL_CCS_Web_Console_URL", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WelcomePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.WelcomePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WelcomePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.WelcomePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WIN_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.WIN.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_WIN_RegisterEMContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.WIN.RegisterEMContent_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ADAMLDFExecution_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ADAMLDFExecution_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ADAMPermissionUpdateActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ADAMPermissionUpdateActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ADAMPrerequisite_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ADAMPrerequisite_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AddRegistriesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AddRegistriesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AdminPortal_DeleteVirtualDirectoryActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AdminPortal.DeleteVirtualDirectoryActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AM_ValidateUserAccountCred_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AM.ValidateUserAccountCred_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_Activities_RemoveRegistries_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.Activities.RemoveRegistries_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_AddAllowNTLMProperty_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.AddAllowNTLMProperty_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_AddFeatureOnUpgradeValidationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.AddFeatureOnUpgradeValidationActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_AddInstallUserToUserStoreActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.AddInstallUserToUserStoreActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_AddTreeRootPersmissions_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.AddTreeRootPersmissions_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_AddUserToADAMAdministratorsActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.AddUserToADAMAdministratorsActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_AdjustGraphLinkCoreGroupSourceActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.AdjustGraphLinkCoreGroupSourceActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CheckCCSAdminOnBeginActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CheckCCSAdminOnBeginActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CleanupActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CleanupActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ConfigureAppServerAccountOnSQLServer_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ConfigureAppServerAccountOnSQLServer_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateConfigTempFolder_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateConfigTempFolder_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateDB_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateDB_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateDPSConfigHealthStatusJobActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateDPSConfigHealthStatusJobActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateDPSConfigJobActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateDPSConfigJobActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateGraphLinkCore2LoadBalancerGroupActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateGraphLinkCore2LoadBalancerGroupActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreatePermissionSyncJobActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreatePermissionSyncJobActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateRemediationVerifyJob_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateRemediationVerifyJob_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_CreateSiteRules_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.CreateSiteRules_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteConsoleShortcutActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteConsoleShortcutActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteDatabaseOptionPage_Description {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteDatabaseOptionPage_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteDatabaseOptionPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteDatabaseOptionPage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteDBs_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteDBs_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteEvidencePurgeUI_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteEvidencePurgeUI_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteIntegrationServiceHttpConfig_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteIntegrationServiceHttpConfig_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_DeleteRAMDBConfigUI_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.DeleteRAMDBConfigUI_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ExecuteSQLWithNoTransaction_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ExecuteSQLWithNoTransaction_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_FeatureSelectValidationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.FeatureSelectValidationActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_FilterAndBackingUpCustomMosXmlActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.FilterAndBackingUpCustomMosXmlActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_FIPSPrereqCheck_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.FIPSPrereqCheck_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_FIPSPrereqCheck_Update_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.FIPSPrereqCheck.Update_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_IntegrationService_PortNum_Integration_Service_port {
            get {
                return ResourceManager.GetString("VELMERIX_AppServer_IntegrationService_PortNum_Integration_Service_port", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ModifyIntegrationServiceConfig_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ModifyIntegrationServiceConfig_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PassPhrasePromptInMaintenance_Description {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.PassPhrasePromptInMaintenance_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PassPhrasePromptInMaintenance_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.PassPhrasePromptInMaintenance_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PassPhrasePromptPage_ActivityGroup {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.PassPhrasePromptPage_ActivityGroup", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PassPhrasePromptPage_Description {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.PassPhrasePromptPage_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PassPhrasePromptPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.PassPhrasePromptPage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PopulateSuggestedMappings_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.PopulateSuggestedMappings_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_PortNum_Application_Server_port {
            get {
                return ResourceManager.GetString("VELMERIX_AppServer_PortNum_Application_Server_port", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_RestoreCustomMosXML_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.RestoreCustomMosXML_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_SaveOriginalAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.SaveOriginalAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_SetEnableExchangePlatformNContentFlag_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.SetEnableExchangePlatformNContentFlag_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_SetEnableVMWarePlatformNContentFlag_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.SetEnableVMWarePlatformNContentFlag_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_SetMessageBasedContentPropertyInADAM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.SetMessageBasedContentPropertyInADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_SQlCEFilesMigrateActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.SQlCEFilesMigrateActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_StoreAppServerCredentials_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.StoreAppServerCredentials_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_StoreConnectionStr_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.StoreConnectionStr_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_StorePassPhraseActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.StorePassPhraseActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_StoreSecretPassphraseActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.StoreSecretPassphraseActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateAppServerComponentRegistrationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateAppServerComponentRegistrationActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateAppServerConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateAppServerConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateAppServerXmlFilesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateAppServerXmlFilesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateEncodingToDefault_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateEncodingToDefault_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateJobXoml_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateJobXoml_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateOnBeginActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateOnBeginActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateRichClientConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateRichClientConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateServerPortActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateServerPortActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateServiceAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateServiceAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpdateServiceDependenciesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpdateServiceDependenciesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_UpgradeDB_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.UpgradeDB_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ValidateDatabase_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ValidateDatabase_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ValidateProductionDBInput_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ValidateProductionDBInput_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ValidateReportingDBInput_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ValidateReportingDBInput_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ValidateUserAccountCred_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ValidateUserAccountCred_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ValidationOnRemoveAllActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ValidationOnRemoveAllActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppServer_ValidationOnRemoveFeatureActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppServer.ValidationOnRemoveFeatureActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppsFramework_PublishSymHelpURL_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppsFramework.PublishSymHelpURL_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_AppsInfra_Extract32bitSQLCE_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.AppsInfra.Extract32bitSQLCE_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_Activities_BladeConfigurationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.Activities.BladeConfigurationActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_Activities_BladeUninstallActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.Activities.BladeUninstallActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_CopyCRTLibs_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.CopyCRTLibs_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_CR2010_64_UnInstall_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.CR2010_64.UnInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_CR2010_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.CR2010.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_CR2010_UnInstall_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.CR2010.UnInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_CR2010FixFileCopy_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.CR2010FixFileCopy_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_DetectAndUninstallCR2010_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.DetectAndUninstallCR2010_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_DetectDataCollectionInstall_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.DetectDataCollectionInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_EnableCrystal2010UpgradeActivities_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.EnableCrystal2010UpgradeActivities_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_FilterAndBackingUpCustomMosXmlActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.FilterAndBackingUpCustomMosXmlActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_MSAccessDBEngine_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.MSAccessDBEngine.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_PrereqCR2010_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.PrereqCR2010_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_RestoreCustomMosXML_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.RestoreCustomMosXML_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_SaveOriginalServiceAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.SaveOriginalServiceAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_SaveOriginalWorkerProcessAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.SaveOriginalWorkerProcessAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_SQLDMO_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.SQLDMO.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_UpdateServiceAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.UpdateServiceAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_UpdateServiceDependenciesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.UpdateServiceDependenciesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Blade_UpdateWorkerProcessAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Blade.UpdateWorkerProcessAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_BladeInstall_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.BladeInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_BladeInstall_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.BladeInstall_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_CCSLanguage_AppServer_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CCSLanguage.AppServer.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CCSLanguage_CCSManager_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CCSLanguage.CCSManager.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CCSManager_SMContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CCSManager.SMContent_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CCSManager_ValidateParameter_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CCSManager.ValidateParameter_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CheckADAMDiskSpaceOnDSSParamsPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CheckADAMDiskSpaceOnDSSParamsPage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CheckIfOnlySymCertIsSelected_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CheckIfOnlySymCertIsSelected_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CheckSHA2ForSupportedPatch_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CheckSHA2ForSupportedPatch_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CheckSymhelpDiskSpaceOnAPSParamsPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CheckSymhelpDiskSpaceOnAPSParamsPage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CheckSymhelpDiskSpaceOnAPSUpgradePage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CheckSymhelpDiskSpaceOnAPSUpgradePage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CheckSymhelpDiskSpaceOnSymhelpParamsPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CheckSymhelpDiskSpaceOnSymhelpParamsPage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CN_InstallLanguagePacks_Description {
            get {
                return ResourceManager.GetString("VELMERIX.CN.InstallLanguagePacks_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_CN_InstallLanguagePacks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CN.InstallLanguagePacks_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CN_InstallLanguagePacks_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.CN.InstallLanguagePacks_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_Connectors_CreateIndex_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Connectors.CreateIndex_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Connectors_ExecuteSQLScriptActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Connectors.ExecuteSQLScriptActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Connectors_ImportMetadataDefinitionToUDM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Connectors.ImportMetadataDefinitionToUDM_DisplayName", resourceCulture);
            }
        }
    }
}
