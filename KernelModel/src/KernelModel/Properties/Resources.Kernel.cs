namespace KernelModel.Properties
{
	// The texts the kernel reads as properties and the generated part lacks.
	internal sealed partial class Resources
	{
		/// <summary>
		/// These getters read through ResourceManager with resourceCulture. A null culture means
		/// the current UI culture, and an unknown key returns null. A second property with the same
		/// name anywhere in this partial class fails the build, so a key that appears elsewhere
		/// must be removed here.
		/// </summary>
		internal static string ActivePlugins
		{
			get
			{
				return ResourceManager.GetString("ActivePlugins", resourceCulture);
			}
		}

		internal static string CallProcess
		{
			get
			{
				return ResourceManager.GetString("CallProcess", resourceCulture);
			}
		}

		internal static string CreateInstance
		{
			get
			{
				return ResourceManager.GetString("CreateInstance", resourceCulture);
			}
		}

		internal static string Diag_PluginModuleNotFound
		{
			get
			{
				return ResourceManager.GetString("Diag_PluginModuleNotFound", resourceCulture);
			}
		}

		internal static string DoneProcess
		{
			get
			{
				return ResourceManager.GetString("DoneProcess", resourceCulture);
			}
		}

		internal static string DumpPluginReturned
		{
			get
			{
				return ResourceManager.GetString("DumpPluginReturned", resourceCulture);
			}
		}

		internal static string JsonFormatType
		{
			get
			{
				return ResourceManager.GetString("JsonFormatType", resourceCulture);
			}
		}

		internal static string LoadPlugins
		{
			get
			{
				return ResourceManager.GetString("LoadPlugins", resourceCulture);
			}
		}

		/// <summary>
		/// MinerExec, MinerRetry, MinerSetData and MinerSetMap are keys separate from
		/// Miner_Execution, Miner_SetBuffer and Miner_SetMapFile. Each getter reads only its own
		/// entry, so renaming one does not affect the others.
		/// </summary>
		internal static string MinerExec
		{
			get
			{
				return ResourceManager.GetString("MinerExec", resourceCulture);
			}
		}

		internal static string MinerRetry
		{
			get
			{
				return ResourceManager.GetString("MinerRetry", resourceCulture);
			}
		}

		internal static string MinerSetData
		{
			get
			{
				return ResourceManager.GetString("MinerSetData", resourceCulture);
			}
		}

		internal static string MinerSetMap
		{
			get
			{
				return ResourceManager.GetString("MinerSetMap", resourceCulture);
			}
		}

		internal static string Miner_Execution
		{
			get
			{
				return ResourceManager.GetString("Miner_Execution", resourceCulture);
			}
		}

		internal static string Miner_SetBuffer
		{
			get
			{
				return ResourceManager.GetString("Miner_SetBuffer", resourceCulture);
			}
		}

		internal static string Miner_SetMapFile
		{
			get
			{
				return ResourceManager.GetString("Miner_SetMapFile", resourceCulture);
			}
		}

		internal static string ProcessInit_Error
		{
			get
			{
				return ResourceManager.GetString("ProcessInit_Error", resourceCulture);
			}
		}

		internal static string ProcessInit_OK
		{
			get
			{
				return ResourceManager.GetString("ProcessInit_OK", resourceCulture);
			}
		}

		internal static string ProcessStop
		{
			get
			{
				return ResourceManager.GetString("ProcessStop", resourceCulture);
			}
		}

		internal static string ProducerDone
		{
			get
			{
				return ResourceManager.GetString("ProducerDone", resourceCulture);
			}
		}

		internal static string ProducerSentBuffer
		{
			get
			{
				return ResourceManager.GetString("ProducerSentBuffer", resourceCulture);
			}
		}

		internal static string SentinelManager_AbortingOnException
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_AbortingOnException", resourceCulture);
			}
		}

		internal static string SentinelManager_ActivationWarning
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_ActivationWarning", resourceCulture);
			}
		}

		internal static string SentinelManager_InitStart
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_InitStart", resourceCulture);
			}
		}

		internal static string SentinelManager_Init_Load_Sentinel
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_Init_Load_Sentinel", resourceCulture);
			}
		}

		internal static string SentinelManager_ProcessPrepare
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_ProcessPrepare", resourceCulture);
			}
		}

		internal static string SentinelManager_StartPluginProcess
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_StartPluginProcess", resourceCulture);
			}
		}

		internal static string SentinelManager_StopOutput
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_StopOutput", resourceCulture);
			}
		}

		internal static string SentinelManager_StopOutputProcess
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_StopOutputProcess", resourceCulture);
			}
		}

		internal static string SentinelManager_StopPlugins
		{
			get
			{
				return ResourceManager.GetString("SentinelManager_StopPlugins", resourceCulture);
			}
		}

		internal static string SentinelPluginError
		{
			get
			{
				return ResourceManager.GetString("SentinelPluginError", resourceCulture);
			}
		}

		internal static string SentinelPluginSaveToCfgLog
		{
			get
			{
				return ResourceManager.GetString("SentinelPluginSaveToCfgLog", resourceCulture);
			}
		}

		internal static string SentinelPluginSaved
		{
			get
			{
				return ResourceManager.GetString("SentinelPluginSaved", resourceCulture);
			}
		}

		internal static string SentinelReportModuleType
		{
			get
			{
				return ResourceManager.GetString("SentinelReportModuleType", resourceCulture);
			}
		}

		internal static string SentinelSendReport
		{
			get
			{
				return ResourceManager.GetString("SentinelSendReport", resourceCulture);
			}
		}

		internal static string SentinelUnexpectedEx
		{
			get
			{
				return ResourceManager.GetString("SentinelUnexpectedEx", resourceCulture);
			}
		}

		internal static string StartSentinelSaveToCfgLog
		{
			get
			{
				return ResourceManager.GetString("StartSentinelSaveToCfgLog", resourceCulture);
			}
		}
	}
}
