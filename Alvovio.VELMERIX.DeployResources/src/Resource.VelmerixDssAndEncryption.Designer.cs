namespace Alvovio.VELMERIX.DeployResources {
    using System;
    
    
    public partial class Resource {

        public static string VELMERIX_Console_COSetupInstallActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Console.COSetupInstallActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Console_CR2010_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Console.CR2010.Install_DisplayName", resourceCulture);
            }
        }
        public static string VELMERIX_Console_PrereqCRSP12008_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Console.PrereqCRSP12008_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_Console_PublishClickOncePackage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Console.PublishClickOncePackage_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_Console_PublishRedists_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Console.PublishRedists_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_Console_RemoveClickOncePackage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Console.RemoveClickOncePackage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CopyAgentContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CopyAgentContent_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CreateESMSpecificFolderAcivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateESMSpecificFolderAcivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CreateEvidencePartitionActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateEvidencePartitionActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_CreateGraphGroups_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateGraphGroups_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CreateGraphLinks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateGraphLinks_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_CreateInfraJobContainerActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateInfraJobContainerActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_CreateJobActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateJobActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_CreateSite_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.CreateSite_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DataCollector_MSIActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DataCollector.MSIActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DataCollector_MSIActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.DataCollector.MSIActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_DataCollector_ODBC_UpgradeODBCConfiguration_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DataCollector.ODBC.UpgradeODBCConfiguration_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_AppServer_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.AppServer.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_AppServer_ExchCABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.AppServer.ExchCABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_AppServer_VMWareCABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.AppServer.VMWareCABActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DCContent_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_CCSManager_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.CCSManager.CABActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DCContent_CCSManager_CABActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.CCSManager.CABActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_Common_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.Common.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_ESM_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.ESM.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_Exchange_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.Exchange.CABActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DCContent_NDS_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.NDS.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_NetWare_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.NetWare.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_Oracle_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.Oracle.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_SQL_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.SQL.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DCContent_Unix_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.Unix.CABActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DCContent_Windows_CABActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DCContent.Windows.CABActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DE_InstallLanguagePacks_Description {
            get {
                return ResourceManager.GetString("VELMERIX.DE.InstallLanguagePacks_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_DE_InstallLanguagePacks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DE.InstallLanguagePacks_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DE_InstallLanguagePacks_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.DE.InstallLanguagePacks_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_DeleteAgentContent_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DeleteAgentContent_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DeleteAgentContet_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DeleteAgentContet_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DeleteOldDLPConnectorService_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DeleteOldDLPConnectorService_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DeployMigrationSupportFiles_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DeployMigrationSupportFiles_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DetectandSetESMInstallMode_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DetectandSetESMInstallMode_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DetectOldDLPConnector_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DetectOldDLPConnector_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DirectorySS_ADAM_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DirectorySS.ADAM.Install_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DirectorySS_DotNet3_5_Install_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DirectorySS.DotNet3.5.Install_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DisabledCrystalReportCA_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DisabledCrystalReportCA_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DLPMigrationInitActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DLPMigrationInitActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DLPMigrationPCUInitActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DLPMigrationPCUInitActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Docs_ExtractPnDGuide_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Docs.ExtractPnDGuide_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_Dotnet3dot5Prerequisite_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.Dotnet3dot5Prerequisite_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DPS_PrereqMSAccessDBEngine2010_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DPS.PrereqMSAccessDBEngine2010_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DPS_PrereqOracleInstantClient_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DPS.PrereqOracleInstantClient_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DPS_PrereqSQLDMO_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DPS.PrereqSQLDMO_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DS_CreateEMAction_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DS.CreateEMAction_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DS_CreateRuleMetaDataInstance_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DS.CreateRuleMetaDataInstance_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_Activities_RemoveRegistries_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.Activities.RemoveRegistries_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_ADAMSchemaSetup_C1_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ADAMSchemaSetup.C1_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_ADAMSchemaSetup_C1SP1_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ADAMSchemaSetup.C1SP1_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_ADAMSchemaSetup_Chekov_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ADAMSchemaSetup.Chekov_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_ADAMSchemaSetup_Enzo_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ADAMSchemaSetup.Enzo_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_ADAMSchemaSetup_Oban_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ADAMSchemaSetup.Oban_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_ADAMSchemaSetup_Uhura_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ADAMSchemaSetup.Uhura_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_AddFeatureOnUpgradeValidationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.AddFeatureOnUpgradeValidationActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_DSSFeatureSelectValidationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.DSSFeatureSelectValidationActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_DSSUpgradeFeatureValidationActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.DSSUpgradeFeatureValidationActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_InitializeOnBeginActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.InitializeOnBeginActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_OnRemoveAllWithAppServerActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.OnRemoveAllWithAppServerActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_OnRemoveAllWithBladeActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.OnRemoveAllWithBladeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_OnRemoveAllWithNoneActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.OnRemoveAllWithNoneActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_OnRemoveFeatureWithAppServerActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.OnRemoveFeatureWithAppServerActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_OnRemoveFeatureWithBladeActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.OnRemoveFeatureWithBladeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_OnRemoveFeatureWithNoneActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.OnRemoveFeatureWithNoneActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_PortNum_Directory_Support_Service_port {
            get {
                return ResourceManager.GetString("VELMERIX_DSS_PortNum_Directory_Support_Service_port", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_RegisterDirectorySupportServiceConfigToAdamActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.RegisterDirectorySupportServiceConfigToAdamActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_RemoveADAMInstancePrompt_Description {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.RemoveADAMInstancePrompt_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_RemoveADAMInstancePrompt_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.RemoveADAMInstancePrompt_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_SaveOriginalAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.SaveOriginalAppConfigActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_SetDeletedObjectsContainerPermissionsActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.SetDeletedObjectsContainerPermissionsActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_UpdateServiceAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.UpdateServiceAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_UpdateServiceDependenciesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.UpdateServiceDependenciesActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_UpdateServiceImagePathActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.UpdateServiceImagePathActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_UpdateStandardsSchema_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.UpdateStandardsSchema_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_DSS_ValidateADAMDataFilesDirectoryActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ValidateADAMDataFilesDirectoryActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_DSS_ValidateADAMPortsActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.DSS.ValidateADAMPortsActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_EMSManagerInstall_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EMSManagerInstall_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_EMSManagerInstall_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.EMSManagerInstall_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_EnableLaunchApplication_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EnableLaunchApplication_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EnableThirdPartyConnectorsOnPatchTypeExpress_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EnableThirdPartyConnectorsOnPatchTypeExpress_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_EncryptionManagement_SaveOriginalAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagement.SaveOriginalAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagement_UpdateServiceAppConfigActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagement.UpdateServiceAppConfigActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_CreateConfigTempFolderActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.CreateConfigTempFolderActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_EncryptionManagementServiceUserAccountValidation_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.EncryptionManagementServiceUserAccountValidation_DisplayNa" +
                        "me", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_PassPhrasePromptPage_ActivityGroup {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.PassPhrasePromptPage_ActivityGroup", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_PassPhrasePromptPage_Description {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.PassPhrasePromptPage_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_PassPhrasePromptPage_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.PassPhrasePromptPage_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_RegisterEncryptionManagementServiceConfigToAdamActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.RegisterEncryptionManagementServiceConfigToAdamActivity_Disp" +
                        "layName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_StorePassPhraseActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.StorePassPhraseActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementService_UpdateServiceDependenciesActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.UpdateServiceDependenciesActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_EncryptionManagementService_UpgradeManagementServicesToEncryptionManagementServiceActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementService.UpgradeManagementServicesToEncryptionManagementServiceActi" +
                        "vity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementServices_EncryptionManagementUninstallRemoveRegistry_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementServices.EncryptionManagementUninstallRemoveRegistry_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_EncryptionManagementServices_StoreSecretPassphraseActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementServices.StoreSecretPassphraseActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EncryptionManagementServices_UninstallCleanupActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EncryptionManagementServices.UninstallCleanupActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ES_InstallLanguagePacks_Description {
            get {
                return ResourceManager.GetString("VELMERIX.ES.InstallLanguagePacks_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_ES_InstallLanguagePacks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ES.InstallLanguagePacks_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_ES_InstallLanguagePacks_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.ES.InstallLanguagePacks_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_ESMOnlyUpgradeWarningMsgActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ESMOnlyUpgradeWarningMsgActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_EvidenceMgmt_CheckSQLPermission_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EvidenceMgmt.CheckSQLPermission_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_EvidenceMgmt_DeleteEvidenceAgentJob_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.EvidenceMgmt.DeleteEvidenceAgentJob_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_ExecuteRiskMgmtWebSQLScripts_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ExecuteRiskMgmtWebSQLScripts_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ExternalDataIntegrationJob_UpdateJobXoml_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ExternalDataIntegrationJob.UpdateJobXoml_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_FR_InstallLanguagePacks_Description {
            get {
                return ResourceManager.GetString("VELMERIX.FR.InstallLanguagePacks_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_FR_InstallLanguagePacks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.FR.InstallLanguagePacks_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_FR_InstallLanguagePacks_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.FR.InstallLanguagePacks_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_GetInstalledSuiteFeatures_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.GetInstalledSuiteFeatures_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_InstallADAMInstanceActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallADAMInstanceActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_InstallAppServer_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallAppServer_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_InstallAppServer_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.InstallAppServer_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_InstallAppServer_UninstallAPIReferenceGuideHelp_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallAppServer.UninstallAPIReferenceGuideHelp_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_InstallDirectorySupportService_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallDirectorySupportService_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_InstallDirectorySupportService_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.InstallDirectorySupportService_PropertyDescription", resourceCulture);
            }
        }

        public static string VELMERIX_InstallEncryptionManagementService_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallEncryptionManagementService_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_InstallEncryptionManagementService_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.InstallEncryptionManagementService_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_InstallManagementServices_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallManagementServices_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_InstallManagementServices_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.InstallManagementServices_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_InstallThirdPartyConnectors_MSIActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.InstallThirdPartyConnectors.MSIActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_InstallThirdPartyConnectors_MSIActivity_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.InstallThirdPartyConnectors.MSIActivity_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_IsAgentAlreadyInstalledActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.IsAgentAlreadyInstalledActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ISSWebHelp_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ISSWebHelp_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_IT_InstallLanguagePacks_Description {
            get {
                return ResourceManager.GetString("VELMERIX.IT.InstallLanguagePacks_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_IT_InstallLanguagePacks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.IT.InstallLanguagePacks_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_IT_InstallLanguagePacks_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.IT.InstallLanguagePacks_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_JP_InstallLanguagePacks_Description {
            get {
                return ResourceManager.GetString("VELMERIX.JP.InstallLanguagePacks_Description", resourceCulture);
            }
        }
        
        public static string VELMERIX_JP_InstallLanguagePacks_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.JP.InstallLanguagePacks_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_JP_InstallLanguagePacks_PropertyDescription {
            get {
                return ResourceManager.GetString("VELMERIX.JP.InstallLanguagePacks_PropertyDescription", resourceCulture);
            }
        }
        
        public static string VELMERIX_LaunchCertificateMgmtConsoleActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.LaunchCertificateMgmtConsoleActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_LaunchConsoleActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.LaunchConsoleActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_ManageComponentSelectionOnRemoveFeature_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManageComponentSelectionOnRemoveFeature_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_ManageComponentVisibilityOnRemoveFeature_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManageComponentVisibilityOnRemoveFeature_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ManagementService_CAMaintenanceActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementService.CAMaintenanceActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ManagementService_CleanUpCertificatesInConfigStoreActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementService.CleanUpCertificatesInConfigStoreActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_ManagementService_SetCCSSuiteVersionActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementService.SetCCSSuiteVersionActivity_DisplayName", resourceCulture);
            }
        }

        public static string VELMERIX_ManagementService_UpgradeCertificateConfigUIActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementService.UpgradeCertificateConfigUIActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ManagementServices_BackUpDefaultCertificates_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.BackUpDefaultCertificates_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ManagementServices_DeleteManagementServiceFolderAfterUpgradeActivity_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.DeleteManagementServiceFolderAfterUpgradeActivity_DisplayName", resourceCulture);
            }
        }
        
        public static string VELMERIX_ManagementServices_DoValidationOnCertificateParameters_DisplayName {
            get {
                return ResourceManager.GetString("VELMERIX.ManagementServices.DoValidationOnCertificateParameters_DisplayName", resourceCulture);
            }
        }
    }
}
