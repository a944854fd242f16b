namespace Alvovio.VELMERIX.DeployResources {
    public partial class Resource {
        
        public static string ZENLELIX_VELMERIX_SetDeprecateUnSupportedFeatures_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetDeprecateUnSupportedFeatures_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetInstallationID_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetInstallationID_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetManagementServicesUserAccountProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetManagementServicesUserAccountProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetMSSQLProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetMSSQLProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetReportingServerDatabaseParametersProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetReportingServerDatabaseParametersProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetSuiteVersionForContentInstaller_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetSuiteVersionForContentInstaller_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetSymCertParametersProperties_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetSymCertParametersProperties_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SetTelemetryFlagInADAM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SetTelemetryFlagInADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ShortcutActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ShortcutActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_StoreTelemetryData_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.StoreTelemetryData_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SymHelp_Install_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SymHelp.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_SymHelp_UnInstall_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.SymHelp.UnInstall_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_UnbindCertificateFromComponent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.UnbindCertificateFromComponent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_UninstallCertificate_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.UninstallCertificate_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_UnRegisterComponent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.UnRegisterComponent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_UnRegisterProductWithLU_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.UnRegisterProductWithLU_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_UnRegisterProductWithLUActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.UnRegisterProductWithLUActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ValidateADAMCredentials_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ValidateADAMCredentials_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ValidateAppServerNotConfigured_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ValidateAppServerNotConfigured_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_ValidateCertificate_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.ValidateCertificate_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_WarnForISOLicenses_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.WarnForISOLicenses_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_WriteEndInstallStatus_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.WriteEndInstallStatus_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_WriteLiveUpdateRegistriesOnEnd_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.WriteLiveUpdateRegistriesOnEnd_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_WriteLiveUpdateRegistriesReset_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.WriteLiveUpdateRegistriesReset_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_WriteLiveUpdateRegistriesStart_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.WriteLiveUpdateRegistriesStart_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_VELMERIX_WriteStartInstallStatus_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.VELMERIX.WriteStartInstallStatus_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DB2_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DB2.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DBParams_CopySettingsToReportingDatabase_Use_the_same_configuration_for_Reporting_Database {
            get {
                return ResourceManager.GetString("ZENLELIX.DBParams.CopySettingsToReportingDatabase_Use_the_same_configuration_for_Reporting_" +
                        "Database", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Delete_BackupDirActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Delete.BackupDirActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Delete_PreviousMediaCacheActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Delete.PreviousMediaCacheActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DetectInstalldirPath_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DetectInstalldirPath_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DetectInstalledSuiteVersion_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DetectInstalledSuiteVersion_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DetectInstallMode_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DetectInstallMode_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DetectPendingDeletionServices_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DetectPendingDeletionServices_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DetectSpecialFolders_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DetectSpecialFolders_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DS_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DS.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DS_UpgradeCustomAssetTypeActivity_EvaluatedComplianceScores_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DS.UpgradeCustomAssetTypeActivity.EvaluatedComplianceScores_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DS_UpgradeCustomAssetTypeActivity_MaxRiskScores_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DS.UpgradeCustomAssetTypeActivity.MaxRiskScores_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DS_UpgradeCustomAssetTypeActivity_Source_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DS.UpgradeCustomAssetTypeActivity.Source_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DS_UpgradeCustomAssetTypeActivity_SourceID_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DS.UpgradeCustomAssetTypeActivity.SourceID_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DSSPortInformationPage_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.DSSPortInformationPage_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_DSSPortInformationPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.DSSPortInformationPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ESM_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ESM.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ESM_ModifyOCBCAssetActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ESM.ModifyOCBCAssetActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ESM_RegisterEMContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ESM.RegisterEMContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_EvalShowNextStepsPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.EvalShowNextStepsPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Exchange_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Exchange.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_FeatureSelectPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.FeatureSelectPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_FeatureSelectPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.FeatureSelectPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_FileCopyActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.FileCopyActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_FinishPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.FinishPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ImportSettingsActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ImportSettingsActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ImportWorkflow_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ImportWorkflow_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InformationPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.InformationPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InformationPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InformationPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InitializeCabInstallSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InitializeCabInstallSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InitializeInstallSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InitializeInstallSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InstallationFoldersPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InstallationFoldersPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InstallCab_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InstallCab_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InstallDir_Target_path {
            get {
                return ResourceManager.GetString("ZENLELIX.InstallDir_Target_path", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InstallMsi_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InstallMsi_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_InstallStatusPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.InstallStatusPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LaunchDBTuner_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LaunchDBTuner_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LaunchMigrationUtil_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LaunchMigrationUtil_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LaunchReadmeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LaunchReadmeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LicensingPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.LicensingPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LicensingPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LicensingPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LogBladeParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LogBladeParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LogDBParamsAfterADB_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LogDBParamsAfterADB_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LogDBParamsAfterRDB_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LogDBParamsAfterRDB_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LPFeatureSelectPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.LPFeatureSelectPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_LPFeatureSelectPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.LPFeatureSelectPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_MaintenancePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.MaintenancePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_MaintenancePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.MaintenancePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ManagementServicesUserAccountParametersPageActivity_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.ManagementServicesUserAccountParametersPageActivity_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ManagementServicesUserAccountParametersPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.ManagementServicesUserAccountParametersPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ManagementServicesUserAccountParametersPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ManagementServicesUserAccountParametersPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_MediaFileCopyActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.MediaFileCopyActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_MediaFileCopyUpgradeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.MediaFileCopyUpgradeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_MessagePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.MessagePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_MessagePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.MessagePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Msi_InitializeInstallSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Msi.InitializeInstallSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Msi_StartAfterFileCopySequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Msi.StartAfterFileCopySequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Msi_StartBeforeFileCopySequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Msi.StartBeforeFileCopySequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Msi_StartDoExtendedInstallOperationsSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Msi.StartDoExtendedInstallOperationsSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Msi_StartDoExtendedUninstallOperationsSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Msi.StartDoExtendedUninstallOperationsSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_NDS_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.NDS.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_NetWare_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.NetWare.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_NextStepPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.NextStepPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_NextStepPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.NextStepPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Oracle_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Oracle.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ORCL_RegisterEMContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ORCL.RegisterEMContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_OverrideInstallMode_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.OverrideInstallMode_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PatchingWelcomePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.PatchingWelcomePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PatchingWelcomePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PatchingWelcomePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PatchUpgradePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.PatchUpgradePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PatchUpgradePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PatchUpgradePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PopulateActivityEnableState_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PopulateActivityEnableState_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PopulateActivityInstalledState_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PopulateActivityInstalledState_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PostASInformation_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PostASInformation_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PostConnectorInformation_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PostConnectorInformation_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PostDSSInformation_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PostDSSInformation_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PostOtherSvcsInformation_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PostOtherSvcsInformation_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PrerequisitesActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PrerequisitesActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PrerequisitesPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.PrerequisitesPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_PrerequisitesPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.PrerequisitesPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ProductDescription {
            get {
                return ResourceManager.GetString("ZENLELIX.ProductDescription", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RegistriesAddActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.RegistriesAddActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RegistriesDeleteActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.RegistriesDeleteActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RemoveFeaturePageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.RemoveFeaturePageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RemoveFeaturePageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.RemoveFeaturePageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RemoveInputs_ADAM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.RemoveInputs.ADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_AuthenticationType_Authentication_Type {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.AuthenticationType_Authentication_Type", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_Instance_Instance_Name {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.Instance_Instance_Name", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_Port_Port_Number {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.Port_Port_Number", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_Server_SQL_Server {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.Server_SQL_Server", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_UseExistingDatabase_Use_existing_database {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.UseExistingDatabase_Use_existing_database", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_UserAccount_SQL_User_Account {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.UserAccount_SQL_User_Account", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServer_DBParams_UseSSL_Use_SSL {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServer.DBParams.UseSSL_Use_SSL", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServerDatabaseParameters_ActivityGroup {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServerDatabaseParameters_ActivityGroup", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServerDatabaseParameters_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServerDatabaseParameters_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReportingServerDatabaseParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ReportingServerDatabaseParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RestoreInputs_ADAM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.RestoreInputs.ADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ResultPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.ResultPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ResultPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ResultPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ReverseExecuteSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ReverseExecuteSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RoleSelectPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.RoleSelectPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_RoleSelectPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.RoleSelectPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_ServiceAccountAndPortsPage_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.ServiceAccountAndPortsPage_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SetFolderPermission_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SetFolderPermission_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SilentInstallationInitialization_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SilentInstallationInitialization_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SPCDatabaseParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SPCDatabaseParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SQL_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SQL.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SQL_RegisterEMContent_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SQL.RegisterEMContent_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SSISDatabaseParameters_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.SSISDatabaseParameters_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SSISDatabaseParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SSISDatabaseParameters_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartAfterFileCopySequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartAfterFileCopySequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartBeforeFileCopySequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartBeforeFileCopySequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartCabAfterFileCopySequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartCabAfterFileCopySequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartCabBeforeFileCopySequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartCabBeforeFileCopySequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartDoCabExtendedInstallOperationsSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartDoCabExtendedInstallOperationsSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartDoExtendedCabUninstallOperationsSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartDoExtendedCabUninstallOperationsSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartDoExtendedInstallOperationsSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartDoExtendedInstallOperationsSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartDoExtendedUninstallOperationsSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartDoExtendedUninstallOperationsSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartExecuteSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartExecuteSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartOnBeginSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartOnBeginSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartPostExecuteSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartPostExecuteSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StartPreExecuteSequence_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StartPreExecuteSequence_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_StoreInputs_ADAM_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.StoreInputs.ADAM_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SummaryPageActivity_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.SummaryPageActivity_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SummaryPageActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SummaryPageActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_Sybase_ImportAssetTypeActivity_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.Sybase.ImportAssetTypeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SymCertParameters_Description {
            get {
                return ResourceManager.GetString("ZENLELIX.SymCertParameters_Description", resourceCulture);
            }
        }
        
        public static string ZENLELIX_SymCertParameters_DisplayName {
            get {
                return ResourceManager.GetString("ZENLELIX.SymCertParameters_DisplayName", resourceCulture);
            }
        }
    }
}
