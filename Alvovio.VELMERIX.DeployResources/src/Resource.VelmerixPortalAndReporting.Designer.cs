namespace Alvovio.VELMERIX.DeployResources {
    public partial class Resource {
        public static string VELMERIX_ManagementServices_LocalCertificateToInstall_ApplicationServer_Location_Application_Server {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.LocalCertificateToInstall.ApplicationServer.Location_Application_Server", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_LocalCertificateToInstall_ApplicationServerSSL_Location_Application_Server_SSL {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.LocalCertificateToInstall.ApplicationServerSSL.Location_Application_Server_SSL", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_LocalCertificateToInstall_Blade_Location_Certificate_file_path {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.LocalCertificateToInstall.Blade.Location_Certificate_file_path", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_LocalCertificateToInstall_Blade_Location_Data_Processing_Service {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.LocalCertificateToInstall.Blade.Location_Data_Processing_Service", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_LocalCertificateToInstall_WebService_Location_Web_Service {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.LocalCertificateToInstall.WebService.Location_Web_Service", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_ManagementServicesUserAccountValidation_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.ManagementServicesUserAccountValidation_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_RegisterMSServerConfigToAdamActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.RegisterMSServerConfigToAdamActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_RemoveRegistryEntries_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.RemoveRegistryEntries_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_RestoreDefaultCertificates_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.RestoreDefaultCertificates_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_SaveOriginalCertificateMgrConsoleAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.SaveOriginalCertificateMgrConsoleAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_UninstallCADirectory_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.UninstallCADirectory_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManagementServices_UpdateCertificateMgrConsoleAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.UpdateCertificateMgrConsoleAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ManageUnsupportedPlatform_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManageUnsupportedPlatform_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Mandates_Activate_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Mandates.Activate_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Mandates_InitMandatesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Mandates.InitMandatesActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Mandates_RegMain_InitMandatesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Mandates.RegMain.InitMandatesActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_MediaFileCopyForComponentActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.MediaFileCopyForComponentActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PlatformContent_MSIUnInstallActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PlatformContent.MSIUnInstallActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PlatformContent_MSIUnInstallActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.PlatformContent.MSIUnInstallActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_CleanUpCCS90WebPortalActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.CleanUpCCS90WebPortalActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_CleanUpCCS90WebServicesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.CleanUpCCS90WebServicesActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_CreateServiceAccount_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.CreateServiceAccount_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_CreateVirtualDirActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.CreateVirtualDirActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_CreateWebDBSchema_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.CreateWebDBSchema_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_DeleteVirtualDirectoryActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.DeleteVirtualDirectoryActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_DetermineIISVersion_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.DetermineIISVersion_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_DynamicDashboardPermissions_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.DynamicDashboardPermissions_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PrereqASPNET_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.PrereqASPNET_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PrereqASPNETEnable_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.PrereqASPNETEnable_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PrereqCheckForStaticContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.PrereqCheckForStaticContent_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PrereqCheckForWindowsAuthentication_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.PrereqCheckForWindowsAuthentication_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PrereqIIS_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.PrereqIIS_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_PublishSymConsoleConfig_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.PublishSymConsoleConfig_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_ReadWebSiteNameForUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.ReadWebSiteNameForUpgrade_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_RegisterWebPortalComponentURIToAdamActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.RegisterWebPortalComponentURIToAdamActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_SPCIntegration_CopyAppserverCertificateEntries_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.SPCIntegration.CopyAppserverCertificateEntries_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_UninstallCCS90WebPortal_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.UninstallCCS90WebPortal_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_UninstallWebPortalHelp_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.UninstallWebPortalHelp_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_UninstallWebPortalHelpFromC1SP1_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.UninstallWebPortalHelpFromC1SP1_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_UpdateCCS90WebPortalCachedMSI_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.UpdateCCS90WebPortalCachedMSI_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_UpgradeCCSWebApplicationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.UpgradeCCSWebApplicationActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_UpgradeValidation_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.UpgradeValidation_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_ValidateWebsiteSSLConfiguration_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.ValidateWebsiteSSLConfiguration_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_PortalInstall_ValidateWebsiteSSLConfigurationForUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.PortalInstall.ValidateWebsiteSSLConfigurationForUpgrade_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_QueriesContent_AppServer_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.QueriesContent.AppServer.CABActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_QueriesContent_AppServer_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.QueriesContent.AppServer.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_RegulationContent_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RegulationContent.CABActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RegulationContent_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.RegulationContent.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_RegulationContent_ImportingContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RegulationContent.ImportingContent_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RegulationContent_RemovingContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RegulationContent.RemovingContent_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RegulatoryContent_MSIUnInstallActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RegulatoryContent.MSIUnInstallActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RegulatoryContent_MSIUnInstallActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.RegulatoryContent.MSIUnInstallActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_RegulatoryContent_Standalone_GetCachedZENLELIXProperties_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RegulatoryContent.Standalone.GetCachedZENLELIXProperties_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReloadMetaDataActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReloadMetaDataActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemediationWebServices_CreateVirtualDirActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemediationWebServices.CreateVirtualDirActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemediationWebServices_DeleteVirtualDirectoryActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemediationWebServices.DeleteVirtualDirectoryActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemediationWebServices_SetFileAccess_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemediationWebServices.SetFileAccess_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemediationWebServices_SetWebServiceTagsActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemediationWebServices.SetWebServiceTagsActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemediationWebServices_UpgradeCCSWebApplicationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemediationWebServices.UpgradeCCSWebApplicationActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemoveMigrationSupportFiles_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemoveMigrationSupportFiles_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemoveOldDLPCredentials_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemoveOldDLPCredentials_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemoveOldDLPScheduledTasks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemoveOldDLPScheduledTasks_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RemoveRulesSDKWebHelp_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RemoveRulesSDKWebHelp_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Reporting_InstallContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Reporting.InstallContent_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Reporting_UpdateAdam_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Reporting.UpdateAdam_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Reporting_UpdateReportingContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Reporting.UpdateReportingContent_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_CheckForFreshReportingDatabase_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.CheckForFreshReportingDatabase_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_CreateReportingDatabase_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.CreateReportingDatabase_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_DatabaseParameterValidation_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.DatabaseParameterValidation_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_DropReportServerDatabase_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.DropReportServerDatabase_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_MSXML6_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.MSXML6.Install_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_PersistRDBConnInformation_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.PersistRDBConnInformation_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_PrereqMXSML6_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.PrereqMXSML6_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_ProductionDB_Create_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.ProductionDB.Create_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_UpdateOnBeginActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.UpdateOnBeginActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_UpdateReportingDatabasePurgeSettings_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.UpdateReportingDatabasePurgeSettings_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_ReportServer_UpgradeReportingDatabase_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ReportServer.UpgradeReportingDatabase_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_RulesSDKWebHelp_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.RulesSDKWebHelp_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetAgentOnlyUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetAgentOnlyUpgrade_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetCCSManagerRequired_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetCCSManagerRequired_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetCCSManagerRequiredOnUpgrade_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetCCSManagerRequiredOnUpgrade_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetZENLELIXInstallDir_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetZENLELIXInstallDir_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetVELMERIXSpecialFolderProperties_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetVELMERIXSpecialFolderProperties_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetESMInstallDir_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetESMInstallDir_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetInstallsetLanguage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetInstallsetLanguage_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetProbingPathInDPSWorkerProcessConfig_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetProbingPathInDPSWorkerProcessConfig_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SetSPNWarningMessage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SetSPNWarningMessage_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SMContent_AppServer_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SMContent.AppServer.CABActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SMContent_AppServer_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.SMContent.AppServer.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_SMContent_CCSManager_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SMContent.CCSManager_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SMContent_CCSManager_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.SMContent.CCSManager_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_SMContent_CommonPlatform_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SMContent.CommonPlatform_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SMContent_CommonPlatform_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.SMContent.CommonPlatform_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_SPCIntegrationWebServices_CreateVirtualDirActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SPCIntegrationWebServices.CreateVirtualDirActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SPCIntegrationWebServices_DeleteVirtualDirectoryActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SPCIntegrationWebServices.DeleteVirtualDirectoryActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SPCIntegrationWebServices_SetFileAccess_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SPCIntegrationWebServices.SetFileAccess_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SPCIntegrationWebServices_UpgradeCCSWebApplicationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SPCIntegrationWebServices.UpgradeCCSWebApplicationActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SQLCEBinariesFor32BitOS_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SQLCEBinariesFor32BitOS_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_StartAppServerActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.StartAppServerActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_StopOldDLPConnectorService_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.StopOldDLPConnectorService_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SymCert_MSIActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SymCert.MSIActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_SymCert_MSIActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.SymCert.MSIActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_SymHelp_InstallDir_Target_path_for_Alvovio_Help {
            get {
                return ResourceManager.GetString("VELMERIX.SymHelp.InstallDir_Target_path_for_Alvovio_Help", resourceCulture);
            }
        }
        public static string VELMERIX_SymHelp_SiteName_IIS_site_for_Alvovio_Help {
            get {
                return ResourceManager.GetString("VELMERIX.SymHelp.SiteName_IIS_site_for_Alvovio_Help", resourceCulture);
            }
        }
        public static string VELMERIX_SyncPermissionsForTasksActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.SyncPermissionsForTasksActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Tools_MSIActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Tools.MSIActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Tools_MSIActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.Tools.MSIActivity_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_UDM_ImportContentMetadataDefinitionToUDM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UDM.ImportContentMetadataDefinitionToUDM_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UDM_ImportContentUDMDisplayValueLookupMetadataToUDM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UDM.ImportContentUDMDisplayValueLookupMetadataToUDM_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UDM_ImportMetadataDefinitionToUDM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UDM.ImportMetadataDefinitionToUDM_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UDM_ImportMetricsMetadataToUDM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UDM.ImportMetricsMetadataToUDM_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UDM_ImportUDMDisplayValueLookupMetadataToUDM_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UDM.ImportUDMDisplayValueLookupMetadataToUDM_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UnInstallADAMInstanceActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UnInstallADAMInstanceActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UninstallOldDLPConnector_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UninstallOldDLPConnector_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdateADAMPortActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdateADAMPortActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdateDSSComponentRegistrationFile_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdateDSSComponentRegistrationFile_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdateDSSConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdateDSSConfigActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdateJobActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdateJobActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdateJobScheduleActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdateJobScheduleActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdateMigrationUtilConfig_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdateMigrationUtilConfig_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdatePMRollupWorkflow_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdatePMRollupWorkflow_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpdatePoliciesContainers_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpdatePoliciesContainers_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpgradeConfigurationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpgradeConfigurationActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpgradeFromC1SP1VersionCheckActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpgradeFromC1SP1VersionCheckActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_UpgradeFromObanVersionCheckActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.UpgradeFromObanVersionCheckActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_EnableDLPMsiActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.EnableDLPMsiActivity_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_EnableDLPMsiActivity_OnBegin_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.EnableDLPMsiActivity.OnBegin_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_EnableDLPMsiActivity_OnRemoveFeature_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.EnableDLPMsiActivity.OnRemoveFeature_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_Password_DLP_password {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.Password_DLP_password", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector_PropertyDescription", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_RemoveScheduledTasks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.RemoveScheduledTasks_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_RemoveVontuCredentials_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.RemoveVontuCredentials_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_ServiceCredentialsPage_Description {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.ServiceCredentialsPage_Description", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_ServiceCredentialsPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.ServiceCredentialsPage_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_UpdateVontuConfigFile_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.UpdateVontuConfigFile_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_VontuConnector_UserAccount_DLP_Connector_Service_user_name {
            get {
                return ResourceManager.GetString("VELMERIX.VontuConnector.UserAccount_DLP_Connector_Service_user_name", resourceCulture);
            }
        }
        public static string Datacollectors_UpdateCSVProviderDisplayName_DisplayName {
            get {
                return ResourceManager.GetString("Datacollectors.UpdateCSVProviderDisplayName_DisplayName", resourceCulture);
            }
        }
    }
}
